/*
 * Builds a setup page that shows device lines with their printers and assigned encoders, lets the
 * user load an installed encoding plugin, manage its format templates and assign an encoder port
 * to a device on a line. ShowPageCallback fills the lines table from the XML returned by
 * PrinterDriver.GetAllLines, asking remote hosts for lines that carry a remote_ip attribute, and
 * fills the plugin list on the first show. Selecting a plugin loads and initializes it through
 * nativeEncodingPlugin_, which sets currentPluginName_, currentPluginDir_ and pluginInfoOut_ and
 * then fills the template and port lists. Selecting a table row fills the device panel, and a
 * device click stores selectedDevice_. The assign and clear buttons read the line name and remote
 * IP back out of the row's label text, call PrinterDriver and rebuild the table on success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

using WelviVik;
using WelviVik.Controls;
using WelviVik.Driver;
using WelviVik.Helper;
using WelviVik.Localization;
using WelviVik.Logging;
using WelviVik.Settings;
using CalbeTix;

namespace EncodingSetupPlugin
{
    /// <summary>
    /// A user control whose state is held in fields that the event handlers set one after another,
    /// so each handler relies on the fields left behind by earlier selections.
    /// </summary>
    public class EncodingSetupPage : PluginPageBaseV2
    {
        /// <summary>
        /// Caption text for this page's message boxes. Most calls pass it through
        /// Localizer.Instance.GetTranslation.
        /// </summary>
        const string ENCODING_PLUGIN = "Encoding Plugin";
        /// <summary>
        /// The same separator is used to build the line label in AddProductionLineToTable and to
        /// split it again in GetProductionLineDisplayName and GetProductionLineRemoteIp. Changing
        /// it changes both sides. A display name that itself contains this text would be split at
        /// that point.
        /// </summary>
        const string IP_ADDRESS_PREFIX = "  --  at ";

        enum StringFormat {
            esfAnsi = 1,
            esfUnicode = 2
        };

        /// <summary>
        /// Static helpers that convert between a template name and a file name. They keep no state.
        /// </summary>
        class FormatTemplateConversion {
            public static string NameToFile(string formatTemplateName) {
                // For example, "Badge" becomes "pi_Badge.dll".
                return "pi_" + formatTemplateName + ".dll";
            }

            public static string FileToName(string formatTemplatePath) {
                // Strips a fixed three-character prefix from the bare file name, so "ft_Badge.xml"
                // becomes "Badge". Names shorter than three characters make Substring throw
                // ArgumentOutOfRangeException.
                return Path.GetFileNameWithoutExtension(formatTemplatePath).Substring(3);
            }
        }

        /// <summary>
        /// One encoder of a printer: its type, converted from the XML type attribute, and its raw
        /// port string. CreateEncoderConfig fills it and AddDeviceToTable turns it into a label.
        /// </summary>
        class EncoderConfig_t {
            public EncoderType_t type;
            public string port;
        };

        /// <summary>
        /// The {0} placeholder is filled with the line's remote_ip value. The result goes in column
        /// 4 of every printer row of a remote line whose host did not answer with exactly one line.
        /// </summary>
        const string DEVICE_NOT_AVAILABLE = "( {0}  not available )";

        /// <summary>
        /// Name of the last plugin whose library loaded, or null. FillEncodingPluginsList resets
        /// it, the add-template handler uses it as its "plugin selected" test, and the selection
        /// handler compares against it so it does not reload the same plugin.
        /// </summary>
        string currentPluginName_ = null;
        /// <summary>
        /// Directory of the plugin that loaded and initialized successfully, or null.
        /// GetFormatTemplatePath builds every template path from it.
        /// </summary>
        string currentPluginDir_ = null;
        /// <summary>
        /// Set once after the first ShowPageCallback, so the plugin list is not refilled when the
        /// page is shown again.
        /// </summary>
        bool isInitialized_ = false;
        /// <summary>
        /// Starts true and nothing in this class clears it, so ShowPageCallback rebuilds the table
        /// on each show.
        /// </summary>
        bool isProductionLineRefreshRequired_ = true;
        /// <summary>
        /// Filled through the out parameter of InitializePlugin. Its description decides whether
        /// Info is enabled, and its EncoderPosition is read when a port is assigned.
        /// </summary>
        PluginInfoOut pluginInfoOut_;
        /// <summary>
        /// Wraps the lines table. It creates the row labels, tracks the selected row, stores and
        /// restores it around a rebuild, and raises NotifySelectedRowChanged.
        /// </summary>
        private HoverTableLayoutPanelHelper hoverTableProductionLines_;
        /// <summary>
        /// The local lines document from the last table fill. _FillDeviceTypes looks devices up in
        /// it, so the device panel is filled from local XML even for lines whose rows were built
        /// from a remote host's answer.
        /// </summary>
        private XmlDocument docAllLines_;
        /// <summary>
        /// Puts Device buttons into panelDevices and selects one by position.
        /// </summary>
        private DevicePanelHelper devicePanelHelper_;
        /// <summary>
        /// Device chosen through the device panel. The assign handler refuses to run while it is
        /// null.
        /// </summary>
        private Device selectedDevice_ = null;
        /// <summary>
        /// A single instance is reused. LoadPlugin is called on it again each time a different
        /// plugin is selected.
        /// </summary>
        private NativeEncodingPlugin nativeEncodingPlugin_ = new NativeEncodingPlugin();
        /// <summary>
        /// Built once with this page and handed out by GetPluginMenuCallback.
        /// </summary>
        private EncodingSetupActionMenu pluginActionMenu_;

        public EncodingSetupPage()
        {
            // Must run first: the helpers created below wrap tableProductionLines and
            // panelDevices, which exist only after this call.
            InitializeComponent();

            hoverTableProductionLines_ = new HoverTableLayoutPanelHelper(tableProductionLines);
            // A change of row selection drives _OnSelectedRowChanged, which refills the device
            // panel for that line.
            hoverTableProductionLines_.NotifySelectedRowChanged += _OnSelectedRowChanged;

            devicePanelHelper_ = new DevicePanelHelper(panelDevices);
            // Device button clicks reach _OnDeviceButtonClicked, which stores the chosen device in
            // selectedDevice_.
            panelDevices.NotifyDeviceButtonClicked += _OnDeviceButtonClicked;

            // Ensure a custom looking scrollbar for the table.
            tableProductionLines.RowCount = 0;
            // The designer's single fixed row is removed so that the first added row gets index 0.
            tableProductionLines.RowStyles.Clear();
            tableProductionLines.AutoScroll = true;
            // The right padding reserves the width of a vertical scrollbar, so the scrollbar does
            // not cover the last column when it appears.
            tableProductionLines.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);

            // The menu is created after InitializeComponent so it gets a fully built page.
            pluginActionMenu_ = new EncodingSetupActionMenu(this);

            // Translate this control
            Localizer.Instance.TranslateComponent(this);
        }

        /// <summary>
        /// Called by the host each time this page is shown.
        /// </summary>
        public override void ShowPageCallback()
        {
            // NAME is not defined in this class, so it comes from the base class.
            WorkflowTracker.Instance.Log(NAME + ": ShowCallback");

            // The plugin list is filled only on the first show. The table is rebuilt on every show
            // while a refresh is flagged.
            if (!isInitialized_ || isProductionLineRefreshRequired_) {
                FillProductionLinesAndEncodersTable();
                if (!isInitialized_) {
                    FillEncodingPluginsList();
                    isInitialized_ = true;
                }
            }
        }

        /// <summary>
        /// Returns the same menu instance on every call.
        /// </summary>
        public override Control GetPluginMenuCallback()
        {
            return pluginActionMenu_;
        }

        // 
        // Implementation
        //

        private void FillProductionLinesAndEncodersTable()
        {
            // The selection is stored before the row controls are disposed. It is restored only if
            // at least one line was added; otherwise the device panel is emptied so no device from
            // a vanished line stays shown.
            hoverTableProductionLines_.StoreSelection();

            // Layout is held while the old rows are disposed and the new ones are added.
            tableProductionLines.SuspendLayout();
            // The old rows are removed and their styles cleared before rebuilding, so row indices
            // start again at 0.
            tableProductionLines.Controls.ClearAndDispose();
            tableProductionLines.RowStyles.Clear();

            // Get all lines
            docAllLines_ = PrinterDriver.GetAllLines(null);
            // Only line elements that are direct children of the root lines element are read. With
            // none, the loop does not run, entries stays 0 and the device panel is emptied.
            XmlNodeList nodeLineList = docAllLines_.SelectNodes("/lines/line");

            // We need to have a device object to be able to create a label
            // describing the printer type and port. Create the bare bone
            // object once and reuse it by only changing what is actually used.
            Device device = new Device();

            // Counts lines, not printers. A line whose printers are all skipped still counts, so
            // the selection is restored.
            int entries = 0;
            foreach (XmlNode nodeLine in nodeLineList) {
                // Stays null when the attribute is absent. An empty remote_ip leaves "" here: the
                // local node is used, but AddProductionLineToTable still appends the separator,
                // and GetProductionLineRemoteIp later returns "".
                string remoteIp = null;
                // GetNamedItem returns null for a missing attribute, so the null check below
                // separates local lines from possibly remote ones.
                XmlAttribute nodeRemoteIp = (XmlAttribute)nodeLine.Attributes.GetNamedItem("remote_ip");
                XmlNode remoteDeviceLine = null;

                string deviceNotAvailable = null;
                if (nodeRemoteIp != null) {
                    remoteIp = nodeRemoteIp.Value;
                    // A non-empty remote_ip means the line lives on another host. Its printers are
                    // read from that host's answer, which must contain exactly one line. Any other
                    // count leaves the local node in use and marks each printer row as not
                    // available.
                    if (remoteIp.Length > 0) {
                        XmlDocument xmlRemoteLines = null;
                        // The remote answer is read with the same XPath as the local document.
                        xmlRemoteLines = PrinterDriver.GetAllLines(remoteIp);

                        XmlNodeList nodeList = xmlRemoteLines.SelectNodes("/lines/line");
                        if (nodeList != null && nodeList.Count == 1) {
                            remoteDeviceLine = nodeList[0];
                        } else {
                            deviceNotAvailable = string.Format(DEVICE_NOT_AVAILABLE, remoteIp);
                        }
                    }
                }

                // The remote node supplies the name and printers. The remote IP is still appended
                // to the label so later actions can address that host.
                XmlNode displayedLine = remoteDeviceLine != null ? remoteDeviceLine : nodeLine;
                // Counted before the row is added, so a line whose label throws has already been
                // counted.
                entries++;

                // display_name is required on the shown line node; a missing attribute throws
                // NullReferenceException.
                AddProductionLineToTable(displayedLine.Attributes["display_name"].Value, remoteIp);

                // Looks only for a direct child named printers; its child nodes are iterated as
                // printer nodes.
                XmlNode printers = displayedLine.SelectSingleNode("printers");
                // A line without a printers element makes this foreach throw.
                foreach (XmlNode nodePrinter in printers) {
                    // The encoders can be assigned to a device.  That's the whole point here.
                    List<EncoderConfig_t> encoders = new List<EncoderConfig_t>();

                    int device_id;
                    // device_id must exist on every printer node. Without it, Value is read from
                    // null and throws NullReferenceException.
                    string id_attribute = nodePrinter.Attributes.GetNamedItem("device_id").Value;
                    // A non-numeric device_id becomes INVALID_DEVICE_ID and the printer gets no
                    // row.
                    int deviceId = Int32.TryParse(id_attribute, out device_id) ? device_id : Device.INVALID_DEVICE_ID;
                    if (deviceId != Device.INVALID_DEVICE_ID) {
                        // The contact encoder is added before the contactless one. This puts it in
                        // column 4 and contactless in column 5, or contactless in column 4 when it
                        // is the only one.
                        XmlNode nodeEncoderContact = nodePrinter.SelectSingleNode("encoders/encoder[@type='contact']");
                        if (nodeEncoderContact != null) {
                            encoders.Add(CreateEncoderConfig(nodeEncoderContact));
                        }
                        XmlNode nodeEncoderContactless = nodePrinter.SelectSingleNode("encoders/encoder[@type='contactless']");
                        if (nodeEncoderContactless != null) {
                            encoders.Add(CreateEncoderConfig(nodeEncoderContactless));
                        }

                        // Just for the table label.
                        XmlNode hardware_type = nodePrinter.Attributes.GetNamedItem("hardware_type");
                        if (hardware_type != null) {
                            device.HardwareType = hardware_type.Value;
                        }

                        // The port attribute is required. Its value decides below whether
                        // port_number is also required.
                        device.NativePort = nodePrinter.Attributes["port"].Value;
                        // port_number is read only for non-printer ports. For printer ports it is
                        // left empty, and the attribute need not exist.
                        device.PortNumber = !PortHelper.IsPrinterPort(device.NativePort) ? nodePrinter.Attributes["port_number"].Value : "";

                        // The parsed number is shown, not the raw attribute. For example "007"
                        // parses to 7 and the label reads "7".
                        AddDeviceToTable(deviceId.ToString(), device, encoders, deviceNotAvailable);
                    }
                }
            }

            // Layout resumes once after all rows are added, instead of after each control.
            tableProductionLines.ResumeLayout();

            if (entries > 0) {
                hoverTableProductionLines_.RestoreSelection();
            } else {
                // An empty list clears any buttons left from the previous line.
                List<Device> nothing = new List<Device>();
                devicePanelHelper_.SetDevices(nothing, DeviceButton.DisplayMode.Selectable);
            }
        }

        private void AddProductionLineToTable(string productionLineDisplayName, string remoteIp)
        {
            // The new row index equals the RowStyles count before the add, and RowCount is kept
            // equal to that count. This relies on RowStyles having been cleared first, which the
            // constructor and the refresh both do.
            int row = tableProductionLines.RowStyles.Count;
            tableProductionLines.RowStyles.Add(new RowStyle());
            tableProductionLines.RowCount = tableProductionLines.RowStyles.Count;

            // Without a remote IP the label is the bare name. With one, "Line A" and host "h" give
            // "Line A  --  at h", which the two readers split again at the separator.
            string productionLineDisplayNameAndIp = productionLineDisplayName;
            if (remoteIp != null) {
                productionLineDisplayNameAndIp = productionLineDisplayName + IP_ADDRESS_PREFIX + remoteIp;
            }

            // The line label keeps the hover helper's hyperlink look, which sets it apart from the
            // plain device-row labels.
            Label label = CreateHyperlinkTableLabel(productionLineDisplayNameAndIp);
            // The extra top padding visually separates each line label from the device rows above
            // it.
            label.Padding = new Padding(5, 10, 5, 0);
            // Spans all six table columns. Column 0 holds this label, and
            // GetProductionLineDisplayName reads its text back by row.
            tableProductionLines.SetColumnSpan(label, 6);
            tableProductionLines.Controls.Add(label, 0, row);
        }

        /// <summary>
        /// Fills one device row. Column 0 stays empty in these rows; only line rows have a control
        /// there.
        /// </summary>
        private void AddDeviceToTable(string deviceId, Device device, List<EncoderConfig_t> encoders, string deviceNotAvailable)
        {
            // Same row-index rule as AddProductionLineToTable: the new index is the style count
            // before the add.
            int row = tableProductionLines.RowStyles.Count;
            tableProductionLines.RowStyles.Add(new RowStyle());
            tableProductionLines.RowCount = tableProductionLines.RowStyles.Count;

            // Column 1 holds the device ID as text.
            Label labelDeviceId = CreateTableLabel(deviceId);
            tableProductionLines.Controls.Add(labelDeviceId, 1, row);

            // The hardware type label is taken from the shared Device object set up by the caller.
            Label labelHardwareType = CreateTableLabel(device.HardwareTypeDisplayName);
            tableProductionLines.Controls.Add(labelHardwareType, 2, row);

            // The port label is built from NativePort and PortNumber of the same shared Device.
            Label labelPort = CreateTableLabel(PortHelper.FormattedTranslatedPortNameAndNumber(device));
            tableProductionLines.Controls.Add(labelPort, 3, row);

            // Encoders fill columns 4 and 5, the last two of the six. At most two encoders,
            // contact and contactless, are collected per printer.
            int columnEncoder = 4;
            // The not-available text replaces all encoder labels, even when encoders were read
            // from the local node.
            if (deviceNotAvailable != null) {
                Label labelText = CreateTableLabel(deviceNotAvailable);
                tableProductionLines.Controls.Add(labelText, columnEncoder, row);
            } else {
                // An empty encoder list leaves columns 4 and 5 blank.
                foreach (EncoderConfig_t encoder in encoders) {
                    StringBuilder encoderLabel = new StringBuilder();

                    // The label reads as the encoder type name, then " encoder port: ", then the
                    // port string.
                    encoderLabel.Append(PrinterDriver.GetNameFromEncoderType(encoder.type));
                    encoderLabel.Append(" encoder port: ");
                    encoderLabel.Append(encoder.port);

                    Label labelTemp = CreateTableLabel(encoderLabel.ToString());
                    // Post-increment places the first encoder in column 4 and the second in column
                    // 5.
                    tableProductionLines.Controls.Add(labelTemp, columnEncoder++, row);
                }
            }
        }

        /// <summary>
        /// All table labels, linked or plain, are created by the hover helper.
        /// </summary>
        private Label CreateHyperlinkTableLabel(string text)
        {
            return hoverTableProductionLines_.CreateTableLabel(text);
        }

        private Label CreateTableLabel(string text)
        {
            // Table labels come from the hover helper as hyperlink labels and are recolored to
            // plain text here. Only line labels keep the link look.
            Label label = CreateHyperlinkTableLabel(text);

            label.ForeColor = System.Drawing.SystemColors.ControlText;

            return label;
        }
            
        private void _FillDeviceTypes(string productionLineDisplayName)
        {
            // Devices are found by display name, so two lines with the same name resolve to the
            // first match.
            IList<Device> deviceProfiles = DeviceProfileHelper.GetDevicesFromProductionLineDisplayName(
                docAllLines_.SelectSingleNode("lines"),
                productionLineDisplayName);
            // Selectable mode lets the user pick one of these devices, which ends up in
            // selectedDevice_.
            devicePanelHelper_.SetDevices(deviceProfiles, DeviceButton.DisplayMode.Selectable);
        }

        private void FillEncodingPluginsList()
        {
            // The plugin root comes from the shared preferences. Each installed plugin is a
            // subdirectory of it.
            string plugins_dir = Preferences.Instance.CommonEncodingDir;
            DirectoryInfo di = new DirectoryInfo(plugins_dir);

            // Get all directories that contain a plugin with the same name as the directory.
            DirectoryInfo[] pluginDirs = null;
            // A missing or unreadable encoding directory yields an empty plugin list rather than
            // an error.
            try {
                pluginDirs = di.GetDirectories();
            } catch (Exception) {
            }

            // Read before Clear, since clearing the items drops the selection.
            string preSelectedItem = null;
            if (listBoxInstalledPlugins.SelectedItem != null) {
                preSelectedItem = listBoxInstalledPlugins.SelectedItem.ToString();
            }

            listBoxInstalledPlugins.Items.Clear();

            if (pluginDirs != null) {
                foreach (DirectoryInfo pluginDir in pluginDirs) {
                    // The expected plugin file path is derived from the directory name alone.
                    string pluginPath = EncodingPluginHelper.GetPluginPath(pluginDir.Name);
                    // Only subdirectories that contain the plugin file named after them are
                    // listed.
                    if (File.Exists(pluginPath)) {
                        listBoxInstalledPlugins.Items.Add(pluginDir.Name);
                    }
                }
            }

            // Clean up states

            currentPluginName_ = null;

            // Clear dropped the selection, so setting SelectedIndex below always changes it and
            // raises SelectedIndexChanged. Because currentPluginName_ was just reset to null, the
            // handler reloads the plugin even when it is the one chosen before.
            if (listBoxInstalledPlugins.Items.Count > 0) {
                int itemIdx = 0;
                if (!String.IsNullOrEmpty(preSelectedItem)) {
                    // ListBox.FindString matches the first item that starts with the text,
                    // ignoring case, so a previous "Foo" can land on "FooBar". When nothing
                    // matches, the first plugin is selected.
                    itemIdx = listBoxInstalledPlugins.FindString(preSelectedItem);
                    if (itemIdx == -1) {
                        itemIdx = 0;
                    }
                }

                // Setting the index here is what loads the chosen plugin, through the
                // SelectedIndexChanged handler.
                listBoxInstalledPlugins.SelectedIndex = itemIdx;
            }
        }

        private void ClearFormatTemplateList()
        {
            listBoxFormatTemplates.Items.Clear();
        }

        private void ClearPortList()
        {
            listBoxPorts.Items.Clear();
        }

        /// <summary>
        /// Appends to the list without clearing it first. Callers clear the list before calling.
        /// The directory is built from the name, not from currentPluginDir_.
        /// </summary>
        private void FillFormatTemplateList(string pluginName)
        {
            string plugins_dir = Preferences.Instance.CommonEncodingDir;
            DirectoryInfo di = new DirectoryInfo(Path.Combine(plugins_dir, pluginName));

            // Get all format templates.
            FileInfo[] formatTemplates = di.GetFiles("ft_*.xml");

            foreach (FileInfo formatTemplate in formatTemplates) {
                // The list box is sorted, so entries appear in name order, not file order.
                listBoxFormatTemplates.Items.Add(
                    FormatTemplateConversion.FileToName(formatTemplate.Name));
            }
        }

        private void FillPortList()
        {
            // Ports come from the currently loaded plugin. The list is appended to, so callers
            // clear it first.
            string[] ports = nativeEncodingPlugin_.PI_getPorts_wrapper();
            // A null port array from the plugin leaves the list empty.
            if (ports != null) {
                foreach (string port in ports) {
                    listBoxPorts.Items.Add(port);
                }
            }
        }

        private void _OnSelectedRowChanged(int row)
        {
            // The scope object logs entry into this handler under the method's reflected name.
            SvLog logScope = new SvLog(MethodBase.GetCurrentMethod());
            logScope.svLogScope();

            Control nameControl = tableProductionLines.GetControlFromPosition(0, row);

            // Fill the device type list with all devices that can be attached to a device line.
            string selectedDisplayName = GetProductionLineDisplayName(row);
            // After this the handler calls _OnDeviceButtonClicked(1), which replaces
            // selectedDevice_ with whatever the panel holds at that position, so a device from the
            // previously selected line is not kept.
            _FillDeviceTypes(selectedDisplayName);

            // Make the user select a device.
            _OnDeviceButtonClicked(1);
        }

        private void _OnListBoxInstalledPlugins_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null when the list has no selection.
            string selectedPluginName = GetSelectedPluginName();

            // Cleanup button states.
            buttonSettings.Enabled = false;
            // All three buttons start disabled, and only a successful load and initialization
            // enables them again.
            buttonEncodeTest.Enabled = false;
            buttonInfo.Enabled = false;

            // The directory is set again only after a successful load and initialization. While it
            // is null, GetFormatTemplatePath returns "" and the copy, delete and overwrite checks
            // work on that empty path.
            currentPluginDir_ = null;

            if (!string.IsNullOrEmpty(selectedPluginName)) {
                // Reduces to "the names differ": a null or empty current name never equals a
                // non-empty selected name. Reselecting the loaded plugin does nothing, and even
                // currentPluginDir_ stays null.
                if (String.IsNullOrEmpty(currentPluginName_) || currentPluginName_ != selectedPluginName) {
                    // Load the plugin.
                    try {
                        // Default to false so that a failed load or initialization leaves every
                        // button disabled.
                        bool hasSettingsDialog = false;
                        bool hasTestDialog = false;
                        bool isInfoButtonEnabled = false;

                        // The lists are cleared before loading, so a failed load leaves them empty
                        // rather than showing the previous plugin's entries.
                        ClearFormatTemplateList();
                        ClearPortList();

                        if (nativeEncodingPlugin_.LoadPlugin(EncodingPluginHelper.GetPluginPath(selectedPluginName))) {
                            // The name is recorded as soon as the library loads, before
                            // initialization. If initialization then fails, selecting the same
                            // plugin again does not retry until the list is refilled.
                            currentPluginName_ = selectedPluginName;
                            // Fills pluginInfoOut_. On failure the previous contents may remain,
                            // and the assign handler reads them.
                            if (nativeEncodingPlugin_.InitializePlugin(out pluginInfoOut_)) {
                                hasSettingsDialog = nativeEncodingPlugin_.HasSettingsDialog();
                                hasTestDialog = nativeEncodingPlugin_.HasTestDialog();
                                // Info is enabled only when the plugin returns a non-empty
                                // description.
                                isInfoButtonEnabled = !String.IsNullOrEmpty(pluginInfoOut_.pszDescription);

                                // Remember the name of the plugin directory.
                                currentPluginDir_ = EncodingPluginHelper.GetPluginDir(selectedPluginName);

                                // Load the format templates.
                                FillFormatTemplateList(selectedPluginName);

                                // Load the ports.
                                FillPortList();
                            }
                        }

                        // Setup button states.
                        buttonSettings.Enabled = hasSettingsDialog;
                        buttonEncodeTest.Enabled = hasTestDialog;
                        buttonInfo.Enabled = isInfoButtonEnabled;
                    } catch (Exception ex) {
                        // Failures that map to this one HRESULT are dropped silently. Every other
                        // exception shows the generic dependency message. Either way the buttons
                        // stay disabled as set at the top of the handler.
                        int result = Marshal.GetHRForException(ex);
                        // unchecked is needed because the hexadecimal literal is larger than
                        // int.MaxValue, while GetHRForException returns a signed int.
                        if (result != unchecked((int)0x800703E6)) {
                            MessageBox.Show("Check if all runtimes and dependencies are installed and if the dongle is connected",
                                "Error loading the plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores whatever device the panel helper returns for that position. The assign handler
        /// checks it for null.
        /// </summary>
        private void _OnDeviceButtonClicked(int position)
        {
            selectedDevice_ = devicePanelHelper_.SelectDeviceAtPosition(position);
        }

        /// <summary>
        /// Refilling resets currentPluginName_, so the plugin chosen after reloading is loaded
        /// again.
        /// </summary>
        public void _OnButtonReloadPlugins_Click(object sender, EventArgs e)
        {
            FillEncodingPluginsList();
        }

        private void _OnButtonSettings_Click(object sender, EventArgs e)
        {
            // IntPtr.Zero is passed as the owner window handle for the plugin's dialog.
            nativeEncodingPlugin_.PI_showSettingsDlg_wrapper(IntPtr.Zero);
        }

        private void _OnButtonEncodeTest_Click(object sender, EventArgs e)
        {
            // The port argument is the literal "com1". The selection in listBoxPorts is not
            // passed.
            nativeEncodingPlugin_.PI_showTestDlg_wrapper(IntPtr.Zero, "com1");
        }

        /// <summary>
        /// currentPluginName_ is set once the library loads, even if initialization then failed, so
        /// this check can pass while currentPluginDir_ is still null.
        /// </summary>
        public void _OnButtonAddFormatTemplate_Click(object sender, EventArgs e)
        {
            // Make sure a plugin is selected.
            if (currentPluginName_ != null)
            {
                // An empty name asks the plugin to create a new template. The list is cleared and
                // refilled afterwards because the dialog may have written a file.
                nativeEncodingPlugin_.PI_cfgFormatTemplateDlg_wrapper(IntPtr.Zero, "");

                // Refresh the format template list...
                ClearFormatTemplateList();
                // Refilled from the plugin name, so new files written by the dialog appear in the
                // list.
                FillFormatTemplateList(currentPluginName_);
            } else {
                // This message is usually translated in the translations file
                string noPluginSelectedMessage = CommonTranslationTexts.Instance.MsgNoAcefPluginSelected.Text;

                MessageBox.Show(noPluginSelectedMessage, ENCODING_PLUGIN, 
                    MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        /// <summary>
        /// Does nothing beyond the "select first" message when no template is selected. The plugin
        /// receives only the template file name, not a full path.
        /// </summary>
        public void _OnButtonEditFormatTemplate_Click(object sender, EventArgs e)
        {
            string formatTemplateName = GetSelectedFormatTemplateName(true);
            if (!string.IsNullOrEmpty(formatTemplateName))
            {
                // The list is not refreshed afterwards, so a template renamed by the dialog keeps
                // its old entry until the next refill.
                nativeEncodingPlugin_.PI_cfgFormatTemplateDlg_wrapper(IntPtr.Zero,
                    EncodingPluginHelper.GetFormatTemplateFileName(formatTemplateName));
            }
        }

        public void _OnButtonCopyFormatTemplate_Click(object sender, EventArgs e)
        {
            string formatTemplateName = GetSelectedFormatTemplateName(true);
            if (!string.IsNullOrEmpty(formatTemplateName))
            {
                // Null means the user cancelled, and nothing is copied.
                string newFormatTemplateName = InputNewFormatTemplateName(formatTemplateName);
                if (!string.IsNullOrEmpty(newFormatTemplateName))
                {
                    // Empty when no plugin directory is known.
                    string newFormatTemplatePath = GetFormatTemplatePath(newFormatTemplateName);

                    try
                    {
                        // The list entry is added only after the copy succeeds. The list box is
                        // sorted, so the new name is placed in order. Only IOException is reported
                        // here. An existing template is overwritten: InputNewFormatTemplateName
                        // has asked for that, and its entry is already listed.
                        File.Copy(GetFormatTemplatePath(formatTemplateName), newFormatTemplatePath, true);

                        // Refresh the format template list...
                        if (!listBoxFormatTemplates.Items.Contains(newFormatTemplateName))
                        {
                            // Skipped when the name is already listed, which is the overwrite
                            // case.
                            listBoxFormatTemplates.Items.Add(newFormatTemplateName);
                        }
                    }
                    catch (IOException ioException)
                    {
                        MessageBox.Show(Localizer.Instance.GetTranslation("Could not copy the format template.") + "\r" +
                                        ioException.Message, Localizer.Instance.GetTranslation(ENCODING_PLUGIN),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before deleting the selected template's file.
        /// </summary>
        public void _OnButtonDeleteFormatTemplate_Click(object sender, EventArgs e)
        {
            string formatTemplateName = GetSelectedFormatTemplateName(true);
            if (!string.IsNullOrEmpty(formatTemplateName))
            {
                // The question is translated first and then formatted, so the translated text must
                // keep the {0} placeholder.
                if (MessageBox.Show(string.Format(Localizer.Instance.GetTranslation("Delete the format template '{0}'?"), formatTemplateName),
                    Localizer.Instance.GetTranslation(ENCODING_PLUGIN), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        // Built from currentPluginDir_ and the file name derived from the
                        // template's name.
                        string formatTemplatePath = GetFormatTemplatePath(formatTemplateName);
                        // File.Delete does not throw when the file is already gone, so the entry
                        // is then removed from the list as well.
                        File.Delete(formatTemplatePath);

                        // Refresh the format template list...
                        listBoxFormatTemplates.Items.Remove(formatTemplateName);
                    }
                    catch (IOException ioException)
                    {
                        MessageBox.Show(Localizer.Instance.GetTranslation("Could not delete the format template.") + "\r" +
                                        ioException.Message, Localizer.Instance.GetTranslation(ENCODING_PLUGIN),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the selected port to the selected device on the selected line, for the encoder
        /// position reported by the loaded plugin.
        /// </summary>
        public void _OnButtonAssignPortToDevice_Click(object sender, EventArgs e)
        {
            // An unselected or out-of-range row yields null, which the first check below reports
            // as "select a device line".
            string productionLineDisplayName = GetProductionLineDisplayName(hoverTableProductionLines_.SelectedRow);
            string remoteIp = GetProductionLineRemoteIp(hoverTableProductionLines_.SelectedRow);

            // Null when no port is selected.
            string encoderPort = GetSelectedEncoderPort();
            bool requirementsFulfilled = false;
            // The checks run in this order (line, then port, then device), and only the first
            // missing item is reported.
            if (string.IsNullOrEmpty(productionLineDisplayName)) {
                MessageBox.Show(Localizer.Instance.GetTranslation("Please select a device line."),
                    Localizer.Instance.GetTranslation(ENCODING_PLUGIN), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            } else if (string.IsNullOrEmpty(encoderPort)) {
                MessageBox.Show(Localizer.Instance.GetTranslation("Please select an encoder port."),
                    Localizer.Instance.GetTranslation(ENCODING_PLUGIN), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            } else if (selectedDevice_ == null) {
                MessageBox.Show(Localizer.Instance.GetTranslation("Please select a device."),
                    Localizer.Instance.GetTranslation(ENCODING_PLUGIN), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            } else {
                requirementsFulfilled = true;
            }

            if (!requirementsFulfilled) {
                // Something went wrong. We have already shown an error message for it.
                return;
            }

            // The encoder position comes from the last successful InitializePlugin, so the
            // assignment is made for whichever plugin was most recently initialized.
            EncoderType_t encoderPosition = (EncoderType_t)pluginInfoOut_.EncoderPosition;
            // The remote IP is null for a local line, so the driver call targets either the local
            // or the remote configuration.
            if (PrinterDriver.SetEncoderToLine(productionLineDisplayName, remoteIp, selectedDevice_.DeviceId, encoderPosition, encoderPort)) {
                // The table is rebuilt so the new port shows in the device's row.
                FillProductionLinesAndEncodersTable();
            } else {
                MessageBox.Show( Localizer.Instance.GetTranslation("Failed to set the encoder port."), 
                    Localizer.Instance.GetTranslation(ENCODING_PLUGIN), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes every encoder assignment from the selected line in one call.
        /// </summary>
        public void _OnButtonClearAllPorts_Click(object sender, EventArgs e)
        {
            string productionLineDisplayName = GetProductionLineDisplayName(hoverTableProductionLines_.SelectedRow);
            // Null for local lines, the same as in the assign handler.
            string remoteIp = GetProductionLineRemoteIp(hoverTableProductionLines_.SelectedRow);

            bool requirementsFulfilled = false;
            if (string.IsNullOrEmpty(productionLineDisplayName)) {
                MessageBox.Show(Localizer.Instance.GetTranslation("Please select a device line."),
                    Localizer.Instance.GetTranslation(ENCODING_PLUGIN), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            } else {
                requirementsFulfilled = true;
            }

            if (!requirementsFulfilled) {
                // Something went wrong. We have already shown an error message for it.
                return;
            }

            // Works on the whole line, so no device or port selection is needed.
            if (PrinterDriver.ClearEncodersInLine(productionLineDisplayName, remoteIp)) {
                // A rebuild is done only on success; on failure the table keeps showing the old
                // assignment.
                FillProductionLinesAndEncodersTable();
            } else {
                MessageBox.Show( Localizer.Instance.GetTranslation("Failed to clear the encoder port."), 
                    Localizer.Instance.GetTranslation(ENCODING_PLUGIN), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears first because FillPortList only appends. The ports come again from the currently
        /// loaded plugin.
        /// </summary>
        public void _OnButtonRescanPorts_Click(object sender, EventArgs e)
        {
            ClearPortList();
            FillPortList();
        }

        /// <summary>
        /// Wired to the table's MouseEnter event in InitializeComponent.
        /// </summary>
        private void _OnTableProductionLines_MouseEnter(object sender, EventArgs e)
        {
            // Focus is moved to the table when the mouse enters, so the mouse wheel scrolls it.
            tableProductionLines.Focus();
        }

        // 
        // Helper functions.
        // 

        private string GetSelectedPluginName()
        {
            // Stays null when nothing is selected. Callers test it with IsNullOrEmpty.
            string selectedPluginName = null;
            int itemIdx = listBoxInstalledPlugins.SelectedIndex;
            if (itemIdx != -1) {
                selectedPluginName = listBoxInstalledPlugins.Items[itemIdx].ToString();
            }
            return selectedPluginName;
        }

        /// <summary>
        /// Returns the port text of the selected entry, or null when none is selected.
        /// </summary>
        private string GetSelectedEncoderPort()
        {
            string selectedEncoderPort = null;
            int itemIdx = listBoxPorts.SelectedIndex;
            if (itemIdx != -1) {
                selectedEncoderPort = listBoxPorts.Items[itemIdx].ToString();
            }
            return selectedEncoderPort;
        }

        /// <summary>
        /// Returns a validated new template name, or null if the user cancels.
        /// </summary>
        private string InputNewFormatTemplateName(string formatTemplateName)
        {
            string newFormatTemplateName = null;

            // The using block disposes the dialog after the loop ends, and the same dialog is
            // shown again on each retry.
            using (InputDialog inputDialog = new InputDialog(
                Localizer.Instance.GetTranslation("Enter a name for the new format template"),
                formatTemplateName))
            {
                // Keeps asking until a usable name is entered or the dialog is cancelled. Cancel
                // returns null. Declining to overwrite shows the dialog again.
                while (string.IsNullOrEmpty(newFormatTemplateName))
                {
                    if (inputDialog.ShowDialog() == DialogResult.Cancel)
                    {
                        break;
                    }

                    // Read only after OK, so an empty string here means the user confirmed an
                    // empty field.
                    string inputString = inputDialog.GetInputString();
                    if (string.IsNullOrEmpty(inputString))
                    {
                        MessageBox.Show(Localizer.Instance.GetTranslation("Invalid name."),
                            Localizer.Instance.GetTranslation(ENCODING_PLUGIN), MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else if (inputString == formatTemplateName)
                    {
                        MessageBox.Show(Localizer.Instance.GetTranslation("The new name must be different."),
                            Localizer.Instance.GetTranslation(ENCODING_PLUGIN), MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else if (File.Exists(GetFormatTemplatePath(inputString)))
                    {
                        // Choosing No leaves the name null, so the loop shows the input dialog
                        // again.
                        if (MessageBox.Show(Localizer.Instance.GetTranslation("The format template already exists. Overwrite?"),
                            Localizer.Instance.GetTranslation(ENCODING_PLUGIN), MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            newFormatTemplateName = inputString;
                        }
                    }
                    else
                    {
                        newFormatTemplateName = inputString;
                    }
                }
            }

            return newFormatTemplateName;
        }

        /// <summary>
        /// Returns the selected template name or null. Every caller in this class passes true, so a
        /// missing selection is always reported.
        /// </summary>
        private string GetSelectedFormatTemplateName(bool showMessageIfNoneIsSelected)
        {
            string formatTemplateName = null;

            if (listBoxFormatTemplates.SelectedIndex != -1) 
            {
                formatTemplateName = listBoxFormatTemplates.Items[listBoxFormatTemplates.SelectedIndex].ToString();
            }
            else if (showMessageIfNoneIsSelected)
            {
                // No buttons are given, so the box shows only OK.
                MessageBox.Show(Localizer.Instance.GetTranslation("Please select a format template first."),
                    Localizer.Instance.GetTranslation(ENCODING_PLUGIN));
            }

            return formatTemplateName;
        }


        /// <summary>
        /// Joins the plugin directory with the file name that EncodingPluginHelper derives from the
        /// template name.
        /// </summary>
        private string GetFormatTemplatePath(string formatTemplateName)
        {
            // Returns "" when no plugin directory is known or the name is empty. File.Exists("")
            // is false, so the overwrite prompt does not appear in that case.
            string formatTemplatePath = !string.IsNullOrEmpty(currentPluginDir_) && !string.IsNullOrEmpty(formatTemplateName) ?
                Path.Combine(currentPluginDir_, EncodingPluginHelper.GetFormatTemplateFileName(formatTemplateName)) : "";
            return formatTemplatePath;
        }

        /// <summary>
        /// Reads the line name from the column-0 label of the given row.
        /// </summary>
        private string GetProductionLineDisplayName(int row)
        {
            string productionLineDisplayName = null;
            // Rows outside the table give null. Callers treat null or empty as "no line selected".
            string displayNameWithIp = (row >= 0 && row < tableProductionLines.RowCount) ? 
                tableProductionLines.GetControlFromPosition(0, row).Text : null;
            if (displayNameWithIp != null)
            {
                int ipIdx = displayNameWithIp.IndexOf(IP_ADDRESS_PREFIX);
                // The check is "> 0", not ">= 0", so a label that begins with the separator is
                // taken whole as the display name and yields no remote IP.
                if (ipIdx > 0)
                {
                    // Remove cuts at the separator. For "Line A  --  at h", IndexOf returns 6 and
                    // the name is "Line A".
                    productionLineDisplayName = displayNameWithIp.Remove(ipIdx);
                }
                else
                {
                    productionLineDisplayName = displayNameWithIp;
                }
            }
            return productionLineDisplayName;
        }

        /// <summary>
        /// Returns the text after the separator in the row's column-0 label, or null when the row
        /// is out of range or has no separator.
        /// </summary>
        private string GetProductionLineRemoteIp(int row)
        {
            string productionLineRemoteIp = null;
            string displayNameWithIp = (row >= 0 && row < tableProductionLines.RowCount) ?
                tableProductionLines.GetControlFromPosition(0, row).Text : null;
            if (displayNameWithIp != null)
            {
                int ipIdx = displayNameWithIp.IndexOf(IP_ADDRESS_PREFIX);
                if (ipIdx > 0)
                {
                    // The separator is 9 characters long. For "Line A  --  at h" it starts at 6,
                    // so Substring(15) returns "h".
                    productionLineRemoteIp = displayNameWithIp.Substring(ipIdx + IP_ADDRESS_PREFIX.Length);
                }
            }
            return productionLineRemoteIp;
        }

        /// <summary>
        /// The type name is converted through PrinterDriver, and the port is kept as it appears in
        /// the XML.
        /// </summary>
        private EncoderConfig_t CreateEncoderConfig(XmlNode nodeEncoder)
        {
            EncoderConfig_t encoderConfig = new EncoderConfig_t();
            // Both type and port attributes are required. A missing one throws
            // NullReferenceException while the table is being filled.
            encoderConfig.type = PrinterDriver.GetEncoderTypeFromName(nodeEncoder.Attributes["type"].Value);
            encoderConfig.port = nodeEncoder.Attributes["port"].Value;
            return encoderConfig;
        }

        // 
        // Designer
        // 

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The designer fields below are created and laid out in InitializeComponent.
        /// </summary>
        private ListBox listBoxTemplates;
        private RaisedPanel raisedPanelContent;
        /// <summary>
        /// Six columns: 0 holds the line label, which spans all of them, 1 the device ID, 2 the
        /// hardware type, 3 the port, and 4 and 5 the encoders.
        /// </summary>
        private WELVIVO.Common.TableLayoutPanelDB tableProductionLines;
        private ACLabel labelProductionLines;
        private RaisedPanel raisedPanelDevices;
        private ACLabel labelDevices;
        /// <summary>
        /// Raises NotifyDeviceButtonClicked, which the constructor subscribes to.
        /// </summary>
        private DevicePanel panelDevices;
        private ACLabel labelEncodingTest;
        private ACLabel labelPortAssignment;
        private ACLabel labelInstalledPlugins;
        private ACLabel labelFormatTemplates;
        private ACButton buttonAssignPortToDevice;
        private ACButton buttonEjectCard;
        private ACButton buttonEncodeTest;
        private ACButton buttonLoadCard;
        private ListBox listBoxFormatTemplates;
        /// <summary>
        /// Sorted, so FindString in FillEncodingPluginsList searches the sorted order.
        /// </summary>
        private ListBox listBoxInstalledPlugins;
        private ListBox listBoxPorts;
        /// <summary>
        /// Fixed splitter with width 1, dividing the plugin and template side from the port side.
        /// </summary>
        private SplitContainer splitContainerEncodingConfig;
        private WELVIVO.Common.TableLayoutPanelDB tableLayoutPanel2;
        private ACButton buttonDeleteFormatTemplate;
        private ACButton buttonEditFormatTemplate;
        private ACButton buttonCopyFormatTemplate;
        private ACButton buttonAddFormatTemplate;
        private WELVIVO.Common.TableLayoutPanelDB tableLayoutPanel1;
        private ACButton buttonInfo;
        private ACButton buttonSettings;
        private ACButton buttonReloadPlugins;
        private WELVIVO.Common.TableLayoutPanelDB tableLayoutPanel3;
        private WELVIVO.Common.TableLayoutPanelDB tableLayoutPanel4;
        private ACButton buttonClearAllPorts;
        private ACButton buttonRescanPorts;

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, then the base class
        /// disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the table panels and labels that were created with it as their
            // container.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout and wires the click and selection handlers. The lines table
        /// starts with one 71-pixel row, which the constructor removes. buttonInfo, the load, test
        /// and eject row and its label are created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            listBoxTemplates = new ListBox();
            raisedPanelContent = new RaisedPanel();
            splitContainerEncodingConfig = new SplitContainer();
            tableLayoutPanel2 = new WELVIVO.Common.TableLayoutPanelDB(components);
            buttonAddFormatTemplate = new ACButton();
            buttonCopyFormatTemplate = new ACButton();
            buttonEditFormatTemplate = new ACButton();
            buttonDeleteFormatTemplate = new ACButton();
            tableLayoutPanel1 = new WELVIVO.Common.TableLayoutPanelDB(components);
            buttonInfo = new ACButton();
            buttonSettings = new ACButton();
            buttonReloadPlugins = new ACButton();
            listBoxFormatTemplates = new ListBox();
            listBoxInstalledPlugins = new ListBox();
            labelInstalledPlugins = new ACLabel(components);
            labelFormatTemplates = new ACLabel(components);
            tableLayoutPanel4 = new WELVIVO.Common.TableLayoutPanelDB(components);
            buttonRescanPorts = new ACButton();
            buttonAssignPortToDevice = new ACButton();
            buttonClearAllPorts = new ACButton();
            tableLayoutPanel3 = new WELVIVO.Common.TableLayoutPanelDB(components);
            buttonLoadCard = new ACButton();
            buttonEncodeTest = new ACButton();
            buttonEjectCard = new ACButton();
            listBoxPorts = new ListBox();
            labelPortAssignment = new ACLabel(components);
            labelEncodingTest = new ACLabel(components);
            raisedPanelDevices = new RaisedPanel();
            labelDevices = new ACLabel(components);
            panelDevices = new DevicePanel();
            labelProductionLines = new ACLabel(components);
            tableProductionLines = new WELVIVO.Common.TableLayoutPanelDB(components);
            raisedPanelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerEncodingConfig)).BeginInit();
            splitContainerEncodingConfig.Panel1.SuspendLayout();
            splitContainerEncodingConfig.Panel2.SuspendLayout();
            splitContainerEncodingConfig.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            raisedPanelDevices.SuspendLayout();
            SuspendLayout();
            // 
            // listBoxTemplates
            // 
            listBoxTemplates.Dock = DockStyle.Fill;
            listBoxTemplates.FormattingEnabled = true;
            listBoxTemplates.Location = new Point(0, 18);
            listBoxTemplates.Name = "listBoxTemplates";
            listBoxTemplates.Size = new Size(305, 82);
            listBoxTemplates.TabIndex = 1;
            // 
            // raisedPanelContent
            // 
            raisedPanelContent.Controls.Add(splitContainerEncodingConfig);
            raisedPanelContent.Controls.Add(raisedPanelDevices);
            raisedPanelContent.Controls.Add(labelProductionLines);
            raisedPanelContent.Controls.Add(tableProductionLines);
            raisedPanelContent.Dock = DockStyle.Fill;
            raisedPanelContent.Location = new Point(0, 0);
            raisedPanelContent.Name = "raisedPanelContent";
            raisedPanelContent.Padding = new Padding(5);
            raisedPanelContent.Size = new Size(784, 511);
            raisedPanelContent.TabIndex = 0;
            // 
            // splitContainerEncodingConfig
            // 
            splitContainerEncodingConfig.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainerEncodingConfig.IsSplitterFixed = true;
            splitContainerEncodingConfig.Location = new Point(5, 228);
            splitContainerEncodingConfig.Name = "splitContainerEncodingConfig";
            splitContainerEncodingConfig.Panel1.Controls.Add(tableLayoutPanel2);
            splitContainerEncodingConfig.Panel1.Controls.Add(tableLayoutPanel1);
            splitContainerEncodingConfig.Panel1.Controls.Add(listBoxFormatTemplates);
            splitContainerEncodingConfig.Panel1.Controls.Add(listBoxInstalledPlugins);
            splitContainerEncodingConfig.Panel1.Controls.Add(labelInstalledPlugins);
            splitContainerEncodingConfig.Panel1.Controls.Add(labelFormatTemplates);
            splitContainerEncodingConfig.Panel2.Controls.Add(tableLayoutPanel4);
            splitContainerEncodingConfig.Panel2.Controls.Add(tableLayoutPanel3);
            splitContainerEncodingConfig.Panel2.Controls.Add(listBoxPorts);
            splitContainerEncodingConfig.Panel2.Controls.Add(labelPortAssignment);
            splitContainerEncodingConfig.Panel2.Controls.Add(labelEncodingTest);
            splitContainerEncodingConfig.Size = new Size(776, 280);
            splitContainerEncodingConfig.SplitterDistance = 388;
            splitContainerEncodingConfig.SplitterWidth = 1;
            splitContainerEncodingConfig.TabIndex = 12;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.Controls.Add(buttonAddFormatTemplate, 0, 0);
            tableLayoutPanel2.Controls.Add(buttonCopyFormatTemplate, 1, 0);
            tableLayoutPanel2.Controls.Add(buttonEditFormatTemplate, 2, 0);
            tableLayoutPanel2.Controls.Add(buttonDeleteFormatTemplate, 3, 0);
            tableLayoutPanel2.Location = new Point(5, 236);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(377, 34);
            tableLayoutPanel2.TabIndex = 24;
            // 
            // buttonAddFormatTemplate
            // 
            buttonAddFormatTemplate.Anchor = AnchorStyles.None;
            buttonAddFormatTemplate.Location = new Point(3, 5);
            buttonAddFormatTemplate.Name = "buttonAddFormatTemplate";
            buttonAddFormatTemplate.Size = new Size(88, 23);
            buttonAddFormatTemplate.TabIndex = 23;
            buttonAddFormatTemplate.Text = "Add";
            buttonAddFormatTemplate.UseVisualStyleBackColor = true;
            buttonAddFormatTemplate.Click += new EventHandler(_OnButtonAddFormatTemplate_Click);
            // 
            // buttonCopyFormatTemplate
            // 
            buttonCopyFormatTemplate.Anchor = AnchorStyles.None;
            buttonCopyFormatTemplate.Location = new Point(97, 5);
            buttonCopyFormatTemplate.Name = "buttonCopyFormatTemplate";
            buttonCopyFormatTemplate.Size = new Size(88, 23);
            buttonCopyFormatTemplate.TabIndex = 24;
            buttonCopyFormatTemplate.Text = "Copy";
            buttonCopyFormatTemplate.UseVisualStyleBackColor = true;
            buttonCopyFormatTemplate.Click += new EventHandler(_OnButtonCopyFormatTemplate_Click);
            // 
            // buttonEditFormatTemplate
            // 
            buttonEditFormatTemplate.Anchor = AnchorStyles.None;
            buttonEditFormatTemplate.Location = new Point(191, 5);
            buttonEditFormatTemplate.Name = "buttonEditFormatTemplate";
            buttonEditFormatTemplate.Size = new Size(88, 23);
            buttonEditFormatTemplate.TabIndex = 25;
            buttonEditFormatTemplate.Text = "Edit";
            buttonEditFormatTemplate.UseVisualStyleBackColor = true;
            buttonEditFormatTemplate.Click += new EventHandler(_OnButtonEditFormatTemplate_Click);
            // 
            // buttonDeleteFormatTemplate
            // 
            buttonDeleteFormatTemplate.Anchor = AnchorStyles.None;
            buttonDeleteFormatTemplate.Location = new Point(288, 5);
            buttonDeleteFormatTemplate.Name = "buttonDeleteFormatTemplate";
            buttonDeleteFormatTemplate.Size = new Size(82, 23);
            buttonDeleteFormatTemplate.TabIndex = 26;
            buttonDeleteFormatTemplate.Text = "Delete";
            buttonDeleteFormatTemplate.UseVisualStyleBackColor = true;
            buttonDeleteFormatTemplate.Click += new EventHandler(_OnButtonDeleteFormatTemplate_Click);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.Controls.Add(buttonInfo, 0, 0);
            tableLayoutPanel1.Controls.Add(buttonSettings, 0, 0);
            tableLayoutPanel1.Controls.Add(buttonReloadPlugins, 0, 0);
            tableLayoutPanel1.Location = new Point(5, 106);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(377, 29);
            tableLayoutPanel1.TabIndex = 23;
            // 
            // buttonInfo
            // 
            buttonInfo.Anchor = AnchorStyles.Right;
            buttonInfo.Location = new Point(253, 3);
            buttonInfo.Name = "buttonInfo";
            buttonInfo.Size = new Size(121, 23);
            buttonInfo.TabIndex = 21;
            buttonInfo.Text = "Info";
            buttonInfo.UseVisualStyleBackColor = true;
            buttonInfo.Visible = false;
            // 
            // buttonSettings
            // 
            buttonSettings.Anchor = AnchorStyles.None;
            buttonSettings.Location = new Point(130, 3);
            buttonSettings.Name = "buttonSettings";
            buttonSettings.Size = new Size(115, 23);
            buttonSettings.TabIndex = 20;
            buttonSettings.Text = "Settings";
            buttonSettings.UseVisualStyleBackColor = true;
            buttonSettings.Click += new EventHandler(_OnButtonSettings_Click);
            // 
            // buttonReloadPlugins
            // 
            buttonReloadPlugins.Anchor = AnchorStyles.Left;
            buttonReloadPlugins.Location = new Point(3, 3);
            buttonReloadPlugins.Name = "buttonReloadPlugins";
            buttonReloadPlugins.Size = new Size(119, 23);
            buttonReloadPlugins.TabIndex = 19;
            buttonReloadPlugins.Text = "Reload";
            buttonReloadPlugins.UseVisualStyleBackColor = true;
            buttonReloadPlugins.Click += new EventHandler(_OnButtonReloadPlugins_Click);
            // 
            // listBoxFormatTemplates
            // 
            listBoxFormatTemplates.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            listBoxFormatTemplates.FormattingEnabled = true;
            listBoxFormatTemplates.Location = new Point(5, 165);
            listBoxFormatTemplates.Name = "listBoxFormatTemplates";
            listBoxFormatTemplates.Size = new Size(377, 69);
            listBoxFormatTemplates.Sorted = true;
            listBoxFormatTemplates.TabIndex = 15;
            // 
            // listBoxInstalledPlugins
            // 
            listBoxInstalledPlugins.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            listBoxInstalledPlugins.FormattingEnabled = true;
            listBoxInstalledPlugins.Location = new Point(5, 35);
            listBoxInstalledPlugins.Name = "listBoxInstalledPlugins";
            listBoxInstalledPlugins.Size = new Size(377, 69);
            listBoxInstalledPlugins.Sorted = true;
            listBoxInstalledPlugins.TabIndex = 14;
            listBoxInstalledPlugins.SelectedIndexChanged += new EventHandler(_OnListBoxInstalledPlugins_SelectedIndexChanged);
            // 
            // labelInstalledPlugins
            // 
            labelInstalledPlugins.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelInstalledPlugins.BackColor = SystemColors.ActiveCaption;
            labelInstalledPlugins.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            labelInstalledPlugins.ForeColor = SystemColors.ActiveCaptionText;
            labelInstalledPlugins.Location = new Point(5, 12);
            labelInstalledPlugins.Margin = new Padding(0);
            labelInstalledPlugins.Name = "labelInstalledPlugins";
            labelInstalledPlugins.Size = new Size(377, 20);
            labelInstalledPlugins.TabIndex = 5;
            labelInstalledPlugins.Text = "Installed Plugins";
            labelInstalledPlugins.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelFormatTemplates
            // 
            labelFormatTemplates.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelFormatTemplates.BackColor = SystemColors.ActiveCaption;
            labelFormatTemplates.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            labelFormatTemplates.ForeColor = SystemColors.ActiveCaptionText;
            labelFormatTemplates.Location = new Point(5, 142);
            labelFormatTemplates.Margin = new Padding(0);
            labelFormatTemplates.Name = "labelFormatTemplates";
            labelFormatTemplates.Size = new Size(377, 20);
            labelFormatTemplates.TabIndex = 10;
            labelFormatTemplates.Text = "Format Templates";
            labelFormatTemplates.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel4.ColumnCount = 3;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel4.Controls.Add(buttonRescanPorts, 0, 0);
            tableLayoutPanel4.Controls.Add(buttonAssignPortToDevice, 1, 0);
            tableLayoutPanel4.Controls.Add(buttonClearAllPorts, 2, 0);
            tableLayoutPanel4.Location = new Point(5, 132);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new Size(377, 29);
            tableLayoutPanel4.TabIndex = 27;
            // 
            // buttonRescanPorts
            // 
            buttonRescanPorts.Anchor = AnchorStyles.Top;
            buttonRescanPorts.Location = new Point(4, 3);
            buttonRescanPorts.Name = "buttonRescanPorts";
            buttonRescanPorts.Size = new Size(117, 23);
            buttonRescanPorts.TabIndex = 14;
            buttonRescanPorts.Text = "Rescan";
            buttonRescanPorts.UseVisualStyleBackColor = true;
            buttonRescanPorts.Click += new EventHandler(_OnButtonRescanPorts_Click);
            // 
            // buttonAssignPortToDevice
            // 
            buttonAssignPortToDevice.Anchor = AnchorStyles.Top;
            buttonAssignPortToDevice.Location = new Point(129, 3);
            buttonAssignPortToDevice.Name = "buttonAssignPortToDevice";
            buttonAssignPortToDevice.Size = new Size(117, 23);
            buttonAssignPortToDevice.TabIndex = 12;
            buttonAssignPortToDevice.Text = "Assign";
            buttonAssignPortToDevice.UseVisualStyleBackColor = true;
            buttonAssignPortToDevice.Click += new EventHandler(_OnButtonAssignPortToDevice_Click);
            // 
            // buttonClearAllPorts
            // 
            buttonClearAllPorts.Anchor = AnchorStyles.Top;
            buttonClearAllPorts.Location = new Point(254, 3);
            buttonClearAllPorts.Name = "buttonClearAllPorts";
            buttonClearAllPorts.Size = new Size(119, 23);
            buttonClearAllPorts.TabIndex = 13;
            buttonClearAllPorts.Text = "ClearPortAssignment";
            buttonClearAllPorts.UseVisualStyleBackColor = true;
            buttonClearAllPorts.Click += new EventHandler(_OnButtonClearAllPorts_Click);
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel3.ColumnCount = 3;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.Controls.Add(buttonLoadCard, 0, 0);
            tableLayoutPanel3.Controls.Add(buttonEncodeTest, 1, 0);
            tableLayoutPanel3.Controls.Add(buttonEjectCard, 2, 0);
            tableLayoutPanel3.Location = new Point(5, 189);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new Size(377, 29);
            tableLayoutPanel3.TabIndex = 26;
            tableLayoutPanel3.Visible = false;
            // 
            // buttonLoadCard
            // 
            buttonLoadCard.Anchor = AnchorStyles.Left;
            buttonLoadCard.Location = new Point(3, 3);
            buttonLoadCard.Name = "buttonLoadCard";
            buttonLoadCard.Size = new Size(119, 23);
            buttonLoadCard.TabIndex = 23;
            buttonLoadCard.Text = "Load";
            buttonLoadCard.UseVisualStyleBackColor = true;
            // 
            // buttonEncodeTest
            // 
            buttonEncodeTest.Anchor = AnchorStyles.None;
            buttonEncodeTest.Location = new Point(129, 3);
            buttonEncodeTest.Name = "buttonEncodeTest";
            buttonEncodeTest.Size = new Size(116, 23);
            buttonEncodeTest.TabIndex = 24;
            buttonEncodeTest.Text = "Test...";
            buttonEncodeTest.UseVisualStyleBackColor = true;
            buttonEncodeTest.Click += new EventHandler(_OnButtonEncodeTest_Click);
            // 
            // buttonEjectCard
            // 
            buttonEjectCard.Anchor = AnchorStyles.Right;
            buttonEjectCard.Location = new Point(254, 3);
            buttonEjectCard.Name = "buttonEjectCard";
            buttonEjectCard.Size = new Size(120, 23);
            buttonEjectCard.TabIndex = 25;
            buttonEjectCard.Text = "Eject";
            buttonEjectCard.UseVisualStyleBackColor = true;
            // 
            // listBoxPorts
            // 
            listBoxPorts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            listBoxPorts.FormattingEnabled = true;
            listBoxPorts.Location = new Point(5, 35);
            listBoxPorts.Name = "listBoxPorts";
            listBoxPorts.Size = new Size(377, 95);
            listBoxPorts.Sorted = true;
            listBoxPorts.TabIndex = 13;
            // 
            // labelPortAssignment
            // 
            labelPortAssignment.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelPortAssignment.BackColor = SystemColors.ActiveCaption;
            labelPortAssignment.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            labelPortAssignment.ForeColor = SystemColors.ActiveCaptionText;
            labelPortAssignment.Location = new Point(5, 12);
            labelPortAssignment.Margin = new Padding(0);
            labelPortAssignment.Name = "labelPortAssignment";
            labelPortAssignment.Size = new Size(377, 20);
            labelPortAssignment.TabIndex = 6;
            labelPortAssignment.Text = "Port Assignment";
            labelPortAssignment.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelEncodingTest
            // 
            labelEncodingTest.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelEncodingTest.BackColor = SystemColors.ActiveCaption;
            labelEncodingTest.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            labelEncodingTest.ForeColor = SystemColors.ActiveCaptionText;
            labelEncodingTest.Location = new Point(5, 167);
            labelEncodingTest.Margin = new Padding(0);
            labelEncodingTest.Name = "labelEncodingTest";
            labelEncodingTest.Size = new Size(380, 20);
            labelEncodingTest.TabIndex = 9;
            labelEncodingTest.Text = "Encoding Test";
            labelEncodingTest.TextAlign = ContentAlignment.MiddleCenter;
            labelEncodingTest.Visible = false;
            // 
            // raisedPanelDevices
            // 
            raisedPanelDevices.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            raisedPanelDevices.BackColor = SystemColors.Control;
            raisedPanelDevices.Controls.Add(labelDevices);
            raisedPanelDevices.Controls.Add(panelDevices);
            raisedPanelDevices.Location = new Point(5, 109);
            raisedPanelDevices.Margin = new Padding(0);
            raisedPanelDevices.Name = "raisedPanelDevices";
            raisedPanelDevices.Padding = new Padding(1);
            raisedPanelDevices.Size = new Size(774, 117);
            raisedPanelDevices.TabIndex = 4;
            // 
            // labelDevices
            // 
            labelDevices.Dock = DockStyle.Left;
            labelDevices.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            labelDevices.ImageAlign = ContentAlignment.MiddleRight;
            labelDevices.Location = new Point(1, 1);
            labelDevices.Name = "labelDevices";
            labelDevices.Padding = new Padding(5);
            labelDevices.Size = new Size(114, 115);
            labelDevices.TabIndex = 2;
            labelDevices.Text = "Device\r\nLine\r\nDevices";
            labelDevices.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelDevices
            // 
            panelDevices.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelDevices.AutoScroll = true;
            panelDevices.BackColor = SystemColors.Window;
            panelDevices.BorderStyle = BorderStyle.Fixed3D;
            panelDevices.BrandingImage = null;
            panelDevices.Location = new Point(115, 1);
            panelDevices.Margin = new Padding(0);
            panelDevices.Name = "panelDevices";
            panelDevices.Size = new Size(659, 115);
            panelDevices.TabIndex = 3;
            // 
            // labelProductionLines
            // 
            labelProductionLines.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelProductionLines.BackColor = SystemColors.ActiveCaption;
            labelProductionLines.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            labelProductionLines.ForeColor = SystemColors.ActiveCaptionText;
            labelProductionLines.Location = new Point(5, 5);
            labelProductionLines.Margin = new Padding(0);
            labelProductionLines.Name = "labelProductionLines";
            labelProductionLines.Size = new Size(774, 20);
            labelProductionLines.TabIndex = 2;
            labelProductionLines.Text = "Device Lines / Encoder Setup";
            labelProductionLines.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableProductionLines
            // 
            tableProductionLines.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableProductionLines.AutoScroll = true;
            tableProductionLines.ColumnCount = 6;
            tableProductionLines.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            tableProductionLines.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 39F));
            tableProductionLines.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableProductionLines.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tableProductionLines.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableProductionLines.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableProductionLines.Location = new Point(5, 28);
            tableProductionLines.Name = "tableProductionLines";
            tableProductionLines.RowCount = 1;
            tableProductionLines.RowStyles.Add(new RowStyle(SizeType.Absolute, 71F));
            tableProductionLines.Size = new Size(774, 71);
            tableProductionLines.TabIndex = 1;
            tableProductionLines.MouseEnter += new EventHandler(_OnTableProductionLines_MouseEnter);
            // 
            // EncodingSetupPage
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(raisedPanelContent);
            Name = "EncodingSetupPage";
            Size = new Size(784, 511);
            raisedPanelContent.ResumeLayout(false);
            splitContainerEncodingConfig.Panel1.ResumeLayout(false);
            splitContainerEncodingConfig.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerEncodingConfig)).EndInit();
            splitContainerEncodingConfig.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            raisedPanelDevices.ResumeLayout(false);
            ResumeLayout(false);
        }
    } // endof public class EncodingSetupPage.
} // endof namespace EncodingSetupPlugin
