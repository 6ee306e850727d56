/*
 * Edits the hardware settings held under one node of the shared device profile XML, building its
 * controls at run time from a layout chosen by the selected device's hardware type.
 * _RefreshProfileInfo rebuilds the controls only when that type changes, and _RefreshUi loads
 * values from a given document into the shared DataItems set that all generated controls and the
 * check box are bound to. Any edit raises a DeviceProfile change and locks material selection
 * until InvalidateDataCallback writes the set back into the shared document. The
 * send-with-print-job check box governs the To/From Device buttons, which move values through
 * PrinterDriver. ShowPageCallback builds the controls before its first load, because the DataItems
 * set only exists once the controls are built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using WELVIVO;
using WELVIVO.Common;

using WelviVik.Settings;
using CalbeTix;
using WelviVik.Logging;
using WelviVik.Localization;
using WelviVik.Driver;
using WelviVik.Controls;
using WelviVik.ToolTip;

namespace HardwareSettingsILUPlugin
{
    /// <summary>
    /// Plugin page for the settings under /device_profile/ilu_settings. The controls are built from
    /// the layout for the selected device's hardware type. The page also holds a "send with print
    /// job" flag, and its To/From Device buttons move the values to or from the selected device.
    /// </summary>
    public class HardwareSettingsIluPage : PluginPageBaseV2
    {
        
        #region Localized Texts

        /// <summary>
        /// Static, so one binding is shared by every page instance; the constructor puts its text
        /// on the info picture box next to the device buttons.
        /// </summary>
        private static LocalizationBinding toolTipToFromDevice = Localizer.Instance.CreateStaticTextBinding(
            "\"To Device\": The values are stored in the device and in the configuration.\n\"From Device\": The values are retrieved from the device.");

        private static LocalizationBinding msgSetHwSettingToDeviceCanceled = Localizer.Instance.CreateStaticTextBinding("Set Hardwares Settings to Device canceled");
        /// <summary>
        /// Shown by _SetHardwareSettingsToDevice when the driver reports that the write did not
        /// succeed.
        /// </summary>
        private static LocalizationBinding msgSetHwSettingToDeviceFailed = Localizer.Instance.CreateStaticTextBinding("Set Hardwares Settings to Device failed");
        #endregion        

        #region Constants

        /// <summary>
        /// After a layout rebuild this is the only entry added to the material list.
        /// </summary>
        private const string MATERIAL_NAME_NONE = "none";
        /// <summary>
        /// Assigned as the material box's selected value at the end of a layout rebuild.
        /// </summary>
        private const string MATERIAL_SELECT = "Select";
        /// <summary>
        /// XPath of the settings element, used on the layout template, the profile and the device
        /// documents alike, and as the path of every data item created here.
        /// </summary>
        private const string SETTINGS_NODE = "/device_profile/ilu_settings";
        
        /// <summary>
        /// Attribute on the settings element that stores the send-with-print-job flag as a string.
        /// </summary>
        private const string ATTRIBUTE_ENABLED = "enabled";
        
        #endregion

        #region Private Members
        
        /// <summary>
        /// Replaced on every layout build, so items from an earlier hardware type are not carried
        /// over; stays null until the first build.
        /// </summary>
        private DataItems settingDataItems_;
        /// <summary>
        /// Registered in the set with a null default, so XmlToData and DataToXml move the
        /// material_template attribute along with the other values.
        /// </summary>
        private DataItem material;

        /// <summary>
        /// Set only while building controls, and only when the profile document contains the
        /// settings element; otherwise it keeps its last value.
        /// </summary>
        private bool defaultSendWithPrintJob_;
        private bool queryHardwareSettingFromDevice = false;
        /// <summary>
        /// Read by _HandleSendWithPrintJobDisabled to decide whether To Device is enabled; it
        /// starts as false.
        /// </summary>
        private bool receivedHardwareSettingFromDevice = false;
        private bool receivedPredefinedHardwareSetting = false;
        /// <summary>
        /// Hardware type of the device the current controls were built for, compared on each
        /// profile refresh.
        /// </summary>
        private string currentActiveHardwareType_;
        /// <summary>
        /// Fetched again on every rebuild and passed to PrinterDriver.LoadLayout.
        /// </summary>
        private ProductionLineProfileCache profileCache_;
        /// <summary>
        /// Becomes true after the first ShowPageCallback, so later shows skip the initial build.
        /// </summary>
        private bool isInitialized_ = false;

        #endregion

        #region Construction / Initialization

        /// <summary>
        /// The get-settings drop-down opens above and to the left, since its menu strip is docked
        /// at the bottom of the page.
        /// </summary>
        public HardwareSettingsIluPage()
        {            
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            using (log.svLogScope())
            {
                InitializeComponent();
                Localizer.Instance.TranslateComponents(this.dropDownButtonGetCurrentPrinterSettings, this.menuStripGet);
                dropDownButtonGetCurrentPrinterSettings.DropDownDirection = ToolStripDropDownDirection.AboveLeft;
                InitializeToolTips();
            }
        }

        /// <summary>
        /// Only the info icon gets a tooltip; it explains both device buttons.
        /// </summary>
        private void InitializeToolTips()
        {            
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            using (log.svLogScope())
            {
                this.toolTip.SetToolTip(this.pictureBoxInfo, toolTipToFromDevice.Text);               
            }

        }

        /// <summary>
        /// Creates a fresh DataItems set and the controls bound to it. Any exception is logged and
        /// swallowed, which can leave the page with only part of its controls.
        /// </summary>
        private void _InitSettingsControls(XmlDocument docTemplate, XmlDocument docProfile, Control parent)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            using (log.svLogScope())
            {
                settingDataItems_ = new DataItems();
                // Every value change marks the print template as changed and locks material
                // selection. InvalidateDataCallback or _RefreshUi unlocks it again.
                settingDataItems_.NotifyValueChanged += _OnSettings_ValueChanged;

                try
                {
                    // The material item is created before the layout, so it is in the set even if
                    // building the layout throws.
                    material = new DataItem(settingDataItems_, SETTINGS_NODE, "material_template", null);

                    XmlNode nodeTemplateSettings = docTemplate.SelectSingleNode(SETTINGS_NODE);

                    ProductionLine sdsLine = this.pluginData_.Get<ProductionLine>(SharedDataStoreKey.SelectedProductionLine);
                    Device sdsDevice = this.pluginData_.Get<Device>(SharedDataStoreKey.SelectedDevice);

                    // When the profile has no settings element, the check box stays unbound and
                    // keeps its designer state of checked.
                    XmlNode nodeProfileSettings = docProfile.SelectSingleNode(SETTINGS_NODE);
                    if (nodeProfileSettings != null)
                    {
                        XmlAttribute enabled = (XmlAttribute)nodeTemplateSettings.Attributes.GetNamedItem(ATTRIBUTE_ENABLED);
                        // The default is read from the template node, not the profile. Only a
                        // case-insensitive "true" enables it; a missing or empty attribute means
                        // false.
                        defaultSendWithPrintJob_ = (enabled != null) && !string.IsNullOrEmpty(enabled.Value) && StringTools.IsEqualNoCase(enabled.Value, "true");

                        // bool.ToString gives "True"/"False", so it is lowercased to match the
                        // check box's CheckedString of "true".
                        DataItem di = new DataItem(settingDataItems_, SETTINGS_NODE, ATTRIBUTE_ENABLED, defaultSendWithPrintJob_.ToString().ToLower());

                        checkBoxSendWithJob.Tag = di;
                        checkBoxSendWithJob.DataBindings.Clear();
                        // Binds the box's CheckedString to the item's Value3, so the flag travels
                        // through the data item as a string.
                        checkBoxSendWithJob.DataBindings.Add("CheckedString", di, "Value3");
                        // OnPropertyChanged writes each click into the data item at once, instead
                        // of waiting for validation.
                        checkBoxSendWithJob.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;                        
                    }

                    // Builds the generated controls into the given parent from the template
                    // element, with the profile element supplying values; the new data items join
                    // settingDataItems_ under SETTINGS_NODE.
                    LayoutManager.CreateLayout(nodeTemplateSettings, nodeProfileSettings, settingDataItems_, SETTINGS_NODE, parent, null);

                    // Pulls the current data item values into the controls that CreateLayout
                    // added. Only direct children of the flow panel are read here.
                    foreach (Control c in this.panelFlowLayout.Controls)
                    {


                        foreach (System.Windows.Forms.Binding b in c.DataBindings)
                        {
                            // ReadValue copies the bound data source value into the control
                            // property, so each control shows the value stored in the data item.
                            b.ReadValue();
                        }
                    }

                    // The initial button state follows the template default, not the check box.
                    if (defaultSendWithPrintJob_)
                    {
                        _HandleSendWithPrintJobEnabled();
                    }
                    else
                    {
                        _HandleSendWithPrintJobDisabled();
                    }

                    
                }
                catch (System.Exception ex)
                {
                    // The exception is only logged, so the caller continues as if the build
                    // succeeded.
                    Logger.LogException(ex);
                }
            }
        }        

        /// <summary>
        /// Raised for every changed item; the DeviceProfile notification tells the other plugins
        /// that the shared template has pending edits.
        /// </summary>
        void _OnSettings_ValueChanged(DataItem dataItem)
        {
            _NotifyDataChanged(SharedDataStoreKey.DeviceProfile);
            selectionBoxMaterial.Enabled = false;
        }

        #endregion        
        
        #region Plugin functions

        /// <summary>
        /// Writes the edited values into the shared print template document in place and unlocks
        /// material selection. It always returns true.
        /// </summary>
        public override bool InvalidateDataCallback()
        {            
            WorkflowTracker.Instance.Log(NAME + ": InvalidateDataCallback");
            
            // This is the shared document itself, unlike To Device, which writes into a clone.
            XmlDocument docProfile = this.pluginData_.Get<XmlDocument>(SharedDataStoreKey.DeviceProfile);

            settingDataItems_.DataToXml(docProfile);

            selectionBoxMaterial.Enabled = true;

            return true;
        }

        /// <summary>
        /// The layout is built on the first show only; later rebuilds come through
        /// OnDataChangedCallback. Values are reloaded from the template on every show.
        /// </summary>
        public override void ShowPageCallback()
        {
            // Fetched before the first build, so the values loaded below come from the same
            // document the controls were built from.
            XmlDocument docProfile = this.pluginData_.Get<XmlDocument>(SharedDataStoreKey.DeviceProfile);

            if (!isInitialized_)
            {
                _RefreshProfileInfo();
                isInitialized_ = true;
            }

            _RefreshUi(docProfile);

            
        }

        /// <summary>
        /// Nothing is written back on hide; edits reach the shared document only through
        /// InvalidateDataCallback.
        /// </summary>
        public override void HidePageCallback()
        {   
            WorkflowTracker.Instance.Log(NAME + ": HideCallback");
        }

        /// <summary>
        /// Indeterminate is treated like unchecked.
        /// </summary>
        private void _CheckSendWithPrintJob()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            using (log.svLogScope())
            {
                if (checkBoxSendWithJob.CheckState == CheckState.Checked)
                {
                    _HandleSendWithPrintJobEnabled();
                }
                else
                {
                    _HandleSendWithPrintJobDisabled();
                }
            }
        }

        /// <summary>
        /// The button handlers run first and _UpdateDeviceButtons second, so From Device ends up
        /// enabled exactly when the box is not checked. For example, unchecking leaves From Device
        /// as it was, then the update enables it.
        /// </summary>
        private void _OnCheckBoxSendWithJob_CheckedChanged(object sender, EventArgs e)
        {
            _CheckSendWithPrintJob();
            _UpdateDeviceButtons();
        }

        /// <summary>
        /// Re-evaluates the device buttons from the current check box state and then refreshes the
        /// restore buttons.
        /// </summary>
        private void _OnPluginStatusChanged()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            using (log.svLogScope())
            {
                _CheckSendWithPrintJob();
                _UpdateRestoreButtons();
            }
        }

        /// <summary>
        /// For the "all production lines" entry both device buttons are disabled. Otherwise To
        /// Device follows receivedHardwareSettingFromDevice and From Device keeps its state. Any
        /// exception here is ignored.
        /// </summary>
        private void _HandleSendWithPrintJobDisabled()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            using (log.svLogScope())
            {
                try
                {
                    ProductionLine productionLine = this.pluginData_.Get<ProductionLine>(SharedDataStoreKey.SelectedProductionLine);

                    // The name comparison ignores case; this entry has no single device to
                    // transfer settings to or from.
                    if (StringTools.IsEqualNoCase(productionLine.DisplayName, PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME))
                    {
                        buttonToDevice.Enabled = false;
                        buttonFromDevice.Enabled = false;
                    }
                    else
                    {
                        // To Device is only re-enabled here after device settings have been
                        // received; From Device is left for _UpdateDeviceButtons to set.
                        buttonToDevice.Enabled = receivedHardwareSettingFromDevice;
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// While the settings travel with the print job, direct transfers to or from the device are
        /// disabled.
        /// </summary>
        private void _HandleSendWithPrintJobEnabled()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            using (log.svLogScope())
            {
                buttonToDevice.Enabled = false;
                buttonFromDevice.Enabled = false;
            }
        }

        /// <summary>
        /// ErrorCode 0 is success. On failure the error is shown and the output document is null.
        /// </summary>
        private bool _GetHardwareSettingsFromDevice(out XmlDocument docHardwareSettings)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            using (log.svLogScope())
            {
                // get the group name
                string groupName = this.pluginData_.Get<string>(SharedDataStoreKey.SelectedGroupName);
                // get the current production line
                ProductionLine productionLine = this.pluginData_.Get<ProductionLine>(SharedDataStoreKey.SelectedProductionLine);
                // get the current device
                Device device = this.pluginData_.Get<Device>(SharedDataStoreKey.SelectedDevice);

                // Group name, production line and device identify the target; the result carries
                // an error code, an error message and the returned document.
                SdkCallResult result = PrinterDriver.GetHardwareSettingsFromDevice(groupName, productionLine, device);
                bool retVal = (result.ErrorCode == 0);
                if (retVal)
                {
                    docHardwareSettings = result.DocResult;
                }
                else
                {
                    docHardwareSettings = null;
                    // The driver's own message is shown, with a translated "Error" caption.
                    MessageBox.Show(result.ErrorMessage, Localizer.Instance.GetTranslation("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return retVal;
            }
        }

        /// <summary>
        /// The shared template is cloned, so writing the edited values for the device leaves the
        /// shared document unchanged.
        /// </summary>
        private void _OnButtonToDevice_Click(object sender, EventArgs e)
        {
            // Clone gives a deep copy of the whole document, so DataToXml below changes only the
            // copy sent to the device.
            XmlDocument docProfile = (XmlDocument)this.pluginData_.Get<XmlDocument>(SharedDataStoreKey.DeviceProfile).Clone();
            settingDataItems_.DataToXml(docProfile);
            _SetHardwareSettingsToDevice(docProfile);
        }

        

        private void _SetHardwareSettingsToDevice(XmlDocument docProfile)
        {
            string groupName = this.pluginData_.Get<string>(SharedDataStoreKey.SelectedGroupName);
            // get the current production line
            ProductionLine productionLine = this.pluginData_.Get<ProductionLine>(SharedDataStoreKey.SelectedProductionLine);
            Device device = this.pluginData_.Get<Device>(SharedDataStoreKey.SelectedDevice);
            // The driver reports only success or failure, so the message below cannot say why the
            // write failed.
            bool retValue = PrinterDriver.SetHardwareSettingsToDevice(groupName, productionLine, device, docProfile);

            // A failed write is reported with an information icon, and nothing is rolled back.
            if (!retValue)
            {
                string message = msgSetHwSettingToDeviceFailed.Text;
                string caption = CommonTranslationTexts.Instance.MsgCaptionProfileNotification.Text;
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// On a successful read the device values replace those shown, To Device is enabled, and
        /// the print template is flagged as changed.
        /// </summary>
        private void _OnButtonFromDevice_Click(object sender, EventArgs e)
        {
            XmlDocument docHardwareSettings;
            // On failure the error dialog has already been shown by the helper, so nothing more is
            // done here.
            if (_GetHardwareSettingsFromDevice(out docHardwareSettings))
            {
                _RefreshUi(docHardwareSettings);
                // The values just read came from the device, so writing them back is allowed at
                // once.
                buttonToDevice.Enabled = true;
                _NotifyDataChanged(SharedDataStoreKey.DeviceProfile);
            }
        }

        private void _UpdateRestoreButtons()
        {

        }

        /// <summary>
        /// Requires both the settings node and its "enabled" attribute to exist. Anything other
        /// than a case-insensitive "false" counts as enabled. This is the opposite default to the
        /// one used when the controls are initialised.
        /// </summary>
        private bool _SendWithPrintJobEnabled(XmlDocument docSettings)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            using (log.svLogScope())
            {
                XmlNode printerSetting = docSettings.SelectSingleNode(SETTINGS_NODE);
                string enabled = printerSetting.Attributes.GetNamedItem(ATTRIBUTE_ENABLED).Value;
                bool retVal = true;
                // Worked cases: "FALSE" gives false, while "true", "no" or an empty value all give
                // true.
                if (StringTools.IsEqualNoCase(enabled, "false"))
                {
                    retVal = false;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Deep-copies the document's first child into a new document. It adds the selected
        /// device's id and hardware type display name as attributes.
        /// </summary>
        private XmlDocument _CreateHardwareSettingsPrinterProfile(XmlDocument profile)
        {
            XmlDocument doc = new XmlDocument();
            // ImportNode with deep set to true copies the node and its whole subtree into the new
            // document, since a node owned by another document cannot be appended directly.
            XmlNode newPrintSettings = doc.ImportNode(profile.FirstChild, true);
            XmlAttribute attribute = newPrintSettings.Attributes.Append(doc.CreateAttribute("device_id"));
            Device device = this.pluginData_.Get<Device>(SharedDataStoreKey.SelectedDevice);
            // Example: for a device whose id is 42, the copied root element gets device_id="42"
            // and a hardware_type attribute holding the display name.
            attribute.Value = device.DeviceId.ToString();
            XmlAttribute attributeHardwareType = newPrintSettings.Attributes.Append(doc.CreateAttribute("hardware_type"));
            attributeHardwareType.Value = device.HardwareTypeDisplayName;
            doc.AppendChild(newPrintSettings);
            return doc;
        }

        /// <summary>
        /// Only DeviceProfile changes are handled. A hardware type change rebuilds the
        /// layout before the values are reloaded.
        /// </summary>
        public override void OnDataChangedCallback(IPluginV2 sender, object what)
        {                
            // Non-key payloads and every other key are ignored.
            if (what is SharedDataStoreKey)
            {
                SharedDataStoreKey key = (SharedDataStoreKey)what;

                if (key == SharedDataStoreKey.DeviceProfile)
                {
                    XmlDocument docProfile = this.pluginData_.Get<XmlDocument>(SharedDataStoreKey.DeviceProfile);
                    // Rebuilds the controls first if the selected device's hardware type changed,
                    // so the reload below fills the new controls.
                    _RefreshProfileInfo();
                    _RefreshUi(docProfile);
                }
            }
        }

        /// <summary>
        /// Data is loaded before the buttons are updated, so the button state reflects the freshly
        /// loaded profile.
        /// </summary>
        private void _RefreshUi(XmlDocument docProfile)
        {
            // Overwrites every item in the set with the document's values; each change raises
            // _OnSettings_ValueChanged, which is why the material box is re-enabled right after.
            settingDataItems_.XmlToData(docProfile);
            selectionBoxMaterial.Enabled = true;
            _UpdateDeviceButtons();
        }

        #endregion

        #region Properties

        #endregion

        #region Handlers

        /// <summary>
        /// This method enables From Device only while the settings do not travel with the print
        /// job; To Device is enabled elsewhere.
        /// </summary>
        private void _UpdateDeviceButtons()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            using (log.svLogScope())
            {
                ProductionLine productionLine = this.pluginData_.Get<ProductionLine>(SharedDataStoreKey.SelectedProductionLine);
                // Same case-insensitive check as in _HandleSendWithPrintJobDisabled, disabling
                // both buttons for the all-lines entry.
                if (StringTools.IsEqualNoCase(productionLine.DisplayName, PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME))
                {
                    buttonToDevice.Enabled = false;
                    buttonFromDevice.Enabled = false;
                }
                else
                {
                    // An indeterminate state counts as not checked, so From Device is enabled
                    // then.
                    buttonFromDevice.Enabled = checkBoxSendWithJob.CheckState != CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Rebuilds the layout only when the selected device's hardware type changes. The cached
        /// type starts as null, so the first device with a non-null type always triggers a build.
        /// </summary>
        private void _RefreshProfileInfo()
        {   
            Device sdsDevice = this.pluginData_.Get<Device>(SharedDataStoreKey.SelectedDevice);
            XmlDocument docSettings = this.pluginData_.Get<XmlDocument>(SharedDataStoreKey.DeviceProfile);

            // Plain string inequality is case-sensitive, so a type differing only in case still
            // rebuilds.
            if (currentActiveHardwareType_ != sdsDevice.HardwareType)
            {
                currentActiveHardwareType_ = sdsDevice.HardwareType;
                WorkflowTracker.Instance.Log(NAME + ": ShowCallback");
                // The cache is fetched only when a rebuild happens.
                profileCache_ = this.pluginData_.Get<ProductionLineProfileCache>(SharedDataStoreKey.ProductionLineProfileCache);

                // The material list is reset to the single "none" entry before the controls for
                // the new hardware type are created.
                this.selectionBoxMaterial.ClearItems();
                this.selectionBoxMaterial.AddItem(MATERIAL_NAME_NONE);

                Device device = this.pluginData_.Get<Device>(SharedDataStoreKey.SelectedDevice);
                // The layout template comes from the production-line profile cache, keyed by the
                // device's hardware type. The current print template supplies the profile values.
                _InitSettingsControls(PrinterDriver.LoadLayout(profileCache_, pluginData_.Get<string>(SharedDataStoreKey.SelectedGroupName), device.HardwareType), docSettings, panelFlowLayout);

                

                // Applied after the controls are built, so the selection is made against the
                // freshly reset list.
                this.selectionBoxMaterial.SelectedValue = MATERIAL_SELECT;
                this._UpdateRestoreButtons();
            }
        }

        #endregion

        /// <summary>
        /// The components container owns the parts constructed with it, such as the tooltip, the
        /// material table and the context menu, and disposes them before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code from Windows Form Designer

        /// <summary>
        /// Parts passed this container in InitializeComponent are disposed together with it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private WelviVik.ToolTip.ACToolTip toolTip;
        private FlowLayoutPanel panelFlowLayout;
        private Panel panelBottom;
        private ACLabel labelMaterialCustomized;
        private ACSettingsPicklistBox selectionBoxMaterial;        
        private ContextMenuStrip menuPrintersSelect;
        private TableLayoutPanelDB tableLayoutPanelMaterial;
        private MenuStrip menuStripGet;
        private ToolStripDropDownButton dropDownButtonGetCurrentPrinterSettings;
        private ACLabel labelMaterialSelection;
        private Panel panelRuler;
        private ACCheckBox checkBoxSendWithJob;
        private ACButton buttonToDevice;
        private ACButton buttonFromDevice;
        private Panel panelToFromDevice;
        private PictureBox pictureBoxInfo;

        

        /// <summary>
        /// Designer layout. Docking runs from the back of the z-order, so panelBottom docks first
        /// at the bottom, then the ruler above it, the check box at the top, and the flow panel
        /// fills the rest; panelToFromDevice is anchored, not docked, so it sits over the lower
        /// edge of the flow panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonToDevice = new WelviVik.Controls.ACButton();
            this.buttonFromDevice = new WelviVik.Controls.ACButton();
            this.toolTip = new WelviVik.ToolTip.ACToolTip(this.components);
            this.panelBottom = new System.Windows.Forms.Panel();
            this.tableLayoutPanelMaterial = new WELVIVO.Common.TableLayoutPanelDB(this.components);
            this.labelMaterialSelection = new WelviVik.Controls.ACLabel(this.components);
            this.selectionBoxMaterial = new WelviVik.Controls.ACSettingsPicklistBox();
            this.labelMaterialCustomized = new WelviVik.Controls.ACLabel(this.components);
            this.menuStripGet = new System.Windows.Forms.MenuStrip();
            this.dropDownButtonGetCurrentPrinterSettings = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuPrintersSelect = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panelRuler = new System.Windows.Forms.Panel();
            this.checkBoxSendWithJob = new WelviVik.Controls.ACCheckBox();
            this.panelToFromDevice = new System.Windows.Forms.Panel();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanelMaterial.SuspendLayout();
            this.menuStripGet.SuspendLayout();
            this.panelToFromDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFlowLayout
            // 
            this.panelFlowLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFlowLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelFlowLayout.Location = new System.Drawing.Point(0, 27);
            this.panelFlowLayout.Name = "panelFlowLayout";
            this.panelFlowLayout.Size = new System.Drawing.Size(544, 366);
            this.panelFlowLayout.TabIndex = 0;
            // 
            // buttonToDevice
            // 
            this.buttonToDevice.Location = new System.Drawing.Point(120, 3);
            this.buttonToDevice.Name = "buttonToDevice";
            this.buttonToDevice.Size = new System.Drawing.Size(85, 23);
            this.buttonToDevice.TabIndex = 7;
            this.buttonToDevice.Text = "To Device";
            this.buttonToDevice.UseVisualStyleBackColor = true;
            this.buttonToDevice.Click += new System.EventHandler(this._OnButtonToDevice_Click);
            // 
            // buttonFromDevice
            // 
            this.buttonFromDevice.Location = new System.Drawing.Point(3, 3);
            this.buttonFromDevice.Name = "buttonFromDevice";
            this.buttonFromDevice.Size = new System.Drawing.Size(85, 23);
            this.buttonFromDevice.TabIndex = 8;
            this.buttonFromDevice.Text = "From Device";
            this.buttonFromDevice.UseVisualStyleBackColor = true;
            this.buttonFromDevice.Click += new System.EventHandler(this._OnButtonFromDevice_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.OwnerDraw = true;
            this.toolTip.ReshowDelay = 100;
            // 
            // panelBottom
            // 
            this.panelBottom.AutoSize = true;
            this.panelBottom.Controls.Add(this.tableLayoutPanelMaterial);
            this.panelBottom.Controls.Add(this.menuStripGet);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 397);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(544, 27);
            this.panelBottom.TabIndex = 0;
            // 
            // tableLayoutPanelMaterial
            // 
            this.tableLayoutPanelMaterial.ColumnCount = 3;
            this.tableLayoutPanelMaterial.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMaterial.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMaterial.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMaterial.Controls.Add(this.labelMaterialSelection, 0, 0);
            this.tableLayoutPanelMaterial.Controls.Add(this.selectionBoxMaterial, 1, 0);
            this.tableLayoutPanelMaterial.Controls.Add(this.labelMaterialCustomized, 2, 0);
            this.tableLayoutPanelMaterial.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanelMaterial.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMaterial.Name = "tableLayoutPanelMaterial";
            this.tableLayoutPanelMaterial.RowCount = 1;
            this.tableLayoutPanelMaterial.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMaterial.Size = new System.Drawing.Size(544, 27);
            this.tableLayoutPanelMaterial.TabIndex = 4;
            // 
            // labelMaterialSelection
            // 
            this.labelMaterialSelection.AutoSize = true;
            this.labelMaterialSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMaterialSelection.Location = new System.Drawing.Point(3, 0);
            this.labelMaterialSelection.Name = "labelMaterialSelection";
            this.labelMaterialSelection.Size = new System.Drawing.Size(142, 27);
            this.labelMaterialSelection.TabIndex = 0;
            this.labelMaterialSelection.Text = "Pre-defined material settings:";
            this.labelMaterialSelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // selectionBoxMaterial
            // 
            this.selectionBoxMaterial.AutoSize = true;
            this.selectionBoxMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectionBoxMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectionBoxMaterial.ForeColor = System.Drawing.Color.Blue;
            this.selectionBoxMaterial.Location = new System.Drawing.Point(148, 0);
            this.selectionBoxMaterial.Margin = new System.Windows.Forms.Padding(0);
            this.selectionBoxMaterial.Name = "selectionBoxMaterial";
            this.selectionBoxMaterial.Setting = null;
            this.selectionBoxMaterial.Size = new System.Drawing.Size(1, 27);
            this.selectionBoxMaterial.TabIndex = 0;
            this.selectionBoxMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selectionBoxMaterial.SelectedValue = null;
            // 
            // labelMaterialCustomized
            // 
            this.labelMaterialCustomized.AutoSize = true;
            this.labelMaterialCustomized.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelMaterialCustomized.Location = new System.Drawing.Point(151, 0);
            this.labelMaterialCustomized.Name = "labelMaterialCustomized";
            this.labelMaterialCustomized.Size = new System.Drawing.Size(0, 27);
            this.labelMaterialCustomized.TabIndex = 2;
            this.labelMaterialCustomized.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMaterialCustomized.Visible = false;
            // 
            // menuStripGet
            // 
            this.menuStripGet.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.menuStripGet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dropDownButtonGetCurrentPrinterSettings});
            this.menuStripGet.Location = new System.Drawing.Point(0, 27);
            this.menuStripGet.Name = "menuStripGet";
            this.menuStripGet.Size = new System.Drawing.Size(544, 26);
            this.menuStripGet.TabIndex = 5;
            this.menuStripGet.Text = "Get current device settings";
            this.menuStripGet.Visible = false;
            // 
            // dropDownButtonGetCurrentPrinterSettings
            // 
            this.dropDownButtonGetCurrentPrinterSettings.Name = "dropDownButtonGetCurrentPrinterSettings";
            this.dropDownButtonGetCurrentPrinterSettings.Size = new System.Drawing.Size(164, 19);
            this.dropDownButtonGetCurrentPrinterSettings.Text = "Get Current Printer Settings";
            // 
            // menuPrintersSelect
            // 
            this.menuPrintersSelect.Name = "menuPrintersSelect";
            this.menuPrintersSelect.Size = new System.Drawing.Size(61, 4);
            // 
            // panelRuler
            // 
            this.panelRuler.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelRuler.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelRuler.Location = new System.Drawing.Point(0, 393);
            this.panelRuler.Name = "panelRuler";
            this.panelRuler.Size = new System.Drawing.Size(544, 4);
            this.panelRuler.TabIndex = 3;
            // 
            // checkBoxSendWithJob
            // 
            this.checkBoxSendWithJob.AutoSize = true;
            this.checkBoxSendWithJob.Checked = true;
            this.checkBoxSendWithJob.CheckedString = "true";
            this.checkBoxSendWithJob.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSendWithJob.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxSendWithJob.Location = new System.Drawing.Point(0, 0);
            this.checkBoxSendWithJob.Name = "checkBoxSendWithJob";
            this.checkBoxSendWithJob.Padding = new System.Windows.Forms.Padding(5);
            this.checkBoxSendWithJob.Size = new System.Drawing.Size(544, 27);
            this.checkBoxSendWithJob.TabIndex = 2;
            this.checkBoxSendWithJob.Text = "Send with Print Job";
            this.checkBoxSendWithJob.UseVisualStyleBackColor = true;
            this.checkBoxSendWithJob.CheckedChanged += new System.EventHandler(this._OnCheckBoxSendWithJob_CheckedChanged);
            // 
            // panelToFromDevice
            // 
            this.panelToFromDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelToFromDevice.Controls.Add(this.pictureBoxInfo);
            this.panelToFromDevice.Controls.Add(this.buttonFromDevice);
            this.panelToFromDevice.Controls.Add(this.buttonToDevice);
            this.panelToFromDevice.Location = new System.Drawing.Point(0, 364);
            this.panelToFromDevice.Name = "panelToFromDevice";
            this.panelToFromDevice.Size = new System.Drawing.Size(544, 27);
            this.panelToFromDevice.TabIndex = 9;
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.Image = global::HardwareSettingsILUPlugin.Properties.Resources.info;
            this.pictureBoxInfo.InitialImage = global::HardwareSettingsILUPlugin.Properties.Resources.info;
            this.pictureBoxInfo.Location = new System.Drawing.Point(94, 6);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxInfo.TabIndex = 10;
            this.pictureBoxInfo.TabStop = false;
            // 
            // HardwareSettingsIluPage
            // 
            this.Controls.Add(this.panelToFromDevice);
            this.Controls.Add(this.panelFlowLayout);
            this.Controls.Add(this.checkBoxSendWithJob);
            this.Controls.Add(this.panelRuler);
            this.Controls.Add(this.panelBottom);
            this.Name = "HardwareSettingsIluPage";
            this.Size = new System.Drawing.Size(544, 424);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.tableLayoutPanelMaterial.ResumeLayout(false);
            this.tableLayoutPanelMaterial.PerformLayout();
            this.menuStripGet.ResumeLayout(false);
            this.menuStripGet.PerformLayout();
            this.panelToFromDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
