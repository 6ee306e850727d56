/*
 * A WinForms wizard in which the user picks a single-device production line type from a list,
 * enters a printer name, and sets the device's port and port number. The chosen line seeds
 * newDevice_ with its hardware type and fills the name box and port choices. Port and number edits
 * pass through OnDeviceConfigurationChanged into deviceValidation_ and are copied into newDevice_
 * only when both are valid. Every handler recomputes whether OK is enabled. A confirmed summary
 * stores the name and line type, after which callers use GetDesiredGroup and then
 * GetDesiredProductionLine with its result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using WELVIVO;
using WELVIVO.Common;

using WelviVik;
using WelviVik.Driver;
using WelviVik.Helper;
using WelviVik.Logging;
using WelviVik.Vendor;

namespace ProductionLineGroupingPlugin
{
   public class AddPrinterWizardDialog : System.Windows.Forms.Form
   {
      /// <summary>
      /// Lines offered in the list box; item N is shown as its hardwareTypeDisplayName at list
      /// index N, and the display name is mapped back to a line type by name.
      /// </summary>
      private IList<ProductionLineTypes.SingleDeviceProductionLine_t> possibleSingleDeviceProductionLines_;
      private string                              newGroupName_;
      /// <summary>
      /// Set only after the summary dialog is confirmed, so GetDesiredGroup sees these values only
      /// after an OK result.
      /// </summary>
      private string                              newProductionLineType_;
      private string                              newRemoteIp_;
      private string newDeviceHardwareTypeDisplayName_;

      /// <summary>
      /// Tells OnDeviceConfigurationChanged whether the sender is the port combo box or the port
      /// number text box.
      /// </summary>
      private enum DeviceComponentType
      {
         eDeviceComponentTypePort,
         eDeviceComponentTypePortNumber,
      }

      /// <summary>
      /// Column positions in tableDeviceConfiguration; row 0 holds the designer's header labels and
      /// row 1 holds the editable controls added in the constructor.
      /// </summary>
      private const int COLUMN_INDEX_PORT = 0;
      private const int COLUMN_INDEX_PORT_NUMBER = 1;
      private const int COLUMN_INDEX_VALIDATION = 2;

      private ComboBox comboBoxPort_ = new ComboBox();
      private TextBox textPortNumber_ = new TextBox();

      /// <summary>
      /// Collects the port and port number as they are edited; its IsPortValid and
      /// IsPortNumberValid flags decide the row icon and the OK button.
      /// </summary>
      private DeviceValidation deviceValidation_ = new DeviceValidation();

      /// <summary>
      /// The device being built, stored as the Tag of all three row-1 controls; it receives port
      /// values only when both validate.
      /// </summary>
      private Device newDevice_ = new Device();
      private System.ComponentModel.IContainer components;
      private WelviVik.Controls.ACLabel labelDeviceType;
      private WelviVik.Controls.ACButton buttonOk;
      private WelviVik.Controls.ACButton buttonCancel;
      internal System.Windows.Forms.ListBox listBoxSingleDeviceProductionLines;
      private System.Windows.Forms.Panel panelDeviceConfiguration;
      private WelviVik.Controls.ACLabel labelDeviceConfiguration;
      private TableLayoutPanelDB tableDeviceConfiguration;
      private WelviVik.Controls.ACLabel labelPortHeader;
      private WelviVik.Controls.ACLabel labelAddressHeader;
      private WelviVik.Controls.ACLabel labelPrinterName;
      internal System.Windows.Forms.TextBox textGroupName;
      private System.Windows.Forms.PictureBox pictureBoxDisplayNameValidation;
      private System.Windows.Forms.Label labelIpmConflict;
      private System.Windows.Forms.PictureBox pictureBoxInfo;

      public AddPrinterWizardDialog()
      {  
         SvLog svLog = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
         svLog.svLogScope();

         InitializeComponent();

         // Clears the designer's placeholder warning text until UpdateIpmConflictWarning fills it.
         labelIpmConflict.Text = "";

         this.Text = VendorData.VendorProductName + " Device Configurator - Add Printer Wizard";
         // The vendor-prefixed title is set before the form is translated, so the translator sees
         // the final title.
         WelviVik.Localization.Localizer.Instance.TranslateComponent(this);

         possibleSingleDeviceProductionLines_ = ProductionLineTypes.Instance.GetPossibleSingleDeviceProductionLines();

         // Fills the list in the same order as possibleSingleDeviceProductionLines_, so an index
         // in one matches the other.
         listBoxSingleDeviceProductionLines.Items.Clear();
         foreach (ProductionLineTypes.SingleDeviceProductionLine_t item in possibleSingleDeviceProductionLines_)
         {
            listBoxSingleDeviceProductionLines.Items.Add(item.hardwareTypeDisplayName);
         }

         tableDeviceConfiguration.SuspendLayout();

         // Starts at row 1 because the designer puts the Port and Address headers and the info
         // icon in row 0.
         int rowIndex = 1;

         comboBoxPort_.DropDownStyle = ComboBoxStyle.DropDownList;
         comboBoxPort_.Dock = DockStyle.None;
         comboBoxPort_.Anchor = AnchorStyles.Left | AnchorStyles.Right;
         comboBoxPort_.AutoSize = true;
         comboBoxPort_.Text = PortHelper.ToTranslatedPort(newDevice_.NativePort);
         // Each row control carries newDevice_ as its Tag; OnDeviceConfigurationChanged reads the
         // hardware type back from it.
         comboBoxPort_.Tag = newDevice_;

         comboBoxPort_.SelectedValueChanged += new EventHandler(_OnComboBoxPort_SelectedValueChanged);

         tableDeviceConfiguration.Controls.Add(comboBoxPort_, COLUMN_INDEX_PORT, rowIndex);
            


         // -----------------------------

         // Port number...

            textPortNumber_.Dock = DockStyle.None;
            textPortNumber_.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textPortNumber_.AutoSize = true;
            textPortNumber_.Tag = newDevice_;
            textPortNumber_.Text = newDevice_.PortNumber;

            textPortNumber_.TextChanged += new EventHandler(_OnPortNumber_TextChanged);

            tableDeviceConfiguration.Controls.Add(textPortNumber_, COLUMN_INDEX_PORT_NUMBER, rowIndex);

            // With rowIndex fixed at 1 this always gives the port number box the initial focus.
            if (rowIndex == 1) { textPortNumber_.Select(); }


            // Validation...

            System.Windows.Forms.PictureBox newPictureBox = new System.Windows.Forms.PictureBox();

            // The row starts with the invalid icon; OnDeviceConfigurationChanged finds this
            // picture box by its cell (COLUMN_INDEX_VALIDATION, 1) and swaps the image.
            newPictureBox.Image = WelviVik.Properties.Resources.invalid;
            newPictureBox.Tag = newDevice_;

            tableDeviceConfiguration.Controls.Add(newPictureBox, COLUMN_INDEX_VALIDATION, rowIndex);

            tableDeviceConfiguration.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));

            rowIndex++;

            // After the increment rowIndex is 2 and the designer already set RowCount to 2, so the
            // count changes only if the designer layout changes.
            if (rowIndex != tableDeviceConfiguration.RowCount)
            {
               tableDeviceConfiguration.RowCount = rowIndex;
            }

         DeviceValidation validation = new DeviceValidation();
               validation.DeviceId = newDevice_.DeviceId;
               validation.HardwareType = DeviceInfos.Instance.GetHardwareTypeFromDisplayName(newDevice_.HardwareType);
               validation.NativePort = PortHelper.TranslatedPort(newDevice_);
               validation.PortNumber = newDevice_.PortNumber;


         tableDeviceConfiguration.ResumeLayout();
         
         tableDeviceConfiguration.PerformLayout();

         InitializeToolTips();
      }

      private void InitializeToolTips()
      {
         SvLog svLog = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
         svLog.svLogScope();

         WelviVik.ToolTip.ACToolTip toolTipInformation = new WelviVik.ToolTip.ACToolTip(this.components);
         toolTipInformation.SetToolTip(pictureBoxInfo, WelviVik.Localization.CommonTranslationTexts.Instance.ToolTipEnterNewPortAddress.Text);
      }

      /// <summary>
      /// Compares the trimmed name with each installed Windows printer, ignoring case, e.g. "label1
      /// " matches "LABEL1". If the printer list cannot be read, the exception is swallowed and the
      /// result is false. It also disables OK as a side effect, which each caller then resets.
      /// </summary>
      private bool IsWindowsPrinterExisting()
      {
         bool result = false;

         buttonOk.Enabled = false;

         System.Drawing.Printing.PrinterSettings.StringCollection installedPrinters = null;
         try
         {
             installedPrinters = System.Drawing.Printing.PrinterSettings.InstalledPrinters;
         }
         catch (Exception)
         {
         }

         string newWindowsPrinter = textGroupName.Text.ToUpper().Trim();

         if (installedPrinters != null)
         {
            foreach (string printer in installedPrinters)
            {
               // Uses |= instead of breaking out, so the result is true if any installed printer
               // matches.
               result |= (printer.ToUpper() == newWindowsPrinter);
            }
         }

         return result;
      }

      /// <summary>
      /// The only check that rejects an empty or blank name; a valid name enables OK only if the
      /// port and number are valid and a line type is selected.
      /// </summary>
      private void _OnGroupName_TextChanged(object sender, EventArgs e)
      {
         if (string.IsNullOrEmpty(textGroupName.Text.Trim()))
         {
            pictureBoxDisplayNameValidation.Image = WelviVik.Properties.Resources.invalid;
            buttonOk.Enabled = false;
         }
         else if (IsWindowsPrinterExisting())
         {
            // If the new group name exists as windows printer besides this application,
            // then the group name is invalid.
            pictureBoxDisplayNameValidation.Image = WelviVik.Properties.Resources.invalid;
            buttonOk.Enabled = false;
         }
         else
         {
            pictureBoxDisplayNameValidation.Image = WelviVik.Properties.Resources.valid;

            if (deviceValidation_.IsPortValid &&
                deviceValidation_.IsPortNumberValid &&
                listBoxSingleDeviceProductionLines.SelectedIndex >= 0)
            {
               buttonOk.Enabled = true;
            }
            else
            {
               buttonOk.Enabled = false;
            }
         }
      }

      /// <summary>
      /// Handles a new line type selection. It sets newDevice_'s hardware type and DeviceId, copies
      /// the display name into the name box, refills the ports, and then resets the port number
      /// according to whether the device has one.
      /// </summary>
      private void _OnDeviceTypesBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         SvLog svLog = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
         svLog.svLogScope();

         ListBox listBoxDeviceTypes = (ListBox)sender;

         newDeviceHardwareTypeDisplayName_        = listBoxDeviceTypes.SelectedItem.ToString();
         newDevice_.HardwareType = DeviceInfos.Instance.GetHardwareTypeFromDisplayName(newDeviceHardwareTypeDisplayName_);
         newDevice_.DeviceId     = 1;

         // Runs against the old name text; setting textGroupName.Text just below fires
         // _OnGroupName_TextChanged, which checks the new name again.
         CheckGroupDisplayName();


         textGroupName.Text = newDeviceHardwareTypeDisplayName_;
         textGroupName.Select();

         FillPorts();

         bool hasPortNumber;
         // When HasPortNumber returns true the number is cleared for user entry. Otherwise
         // NO_PORT_NUMBER is filled in and the box is locked; setting the text fires
         // _OnPortNumber_TextChanged, which passes the value into deviceValidation_.
         if (Device.HasPortNumber(newDevice_.HardwareType, newDevice_.NativePort, out hasPortNumber))
         {
            if (newDevice_.PortNumber != null)
            {
               newDevice_.PortNumber = "";
            }
            if (textPortNumber_.Text.Length > 0)
            {
               textPortNumber_.Text = "";
            }
            textPortNumber_.Enabled = true;
         }
         else
         {
            newDevice_.PortNumber = Device.NO_PORT_NUMBER;
            textPortNumber_.Text = Device.NO_PORT_NUMBER;
            textPortNumber_.Enabled = false;
         }

         UpdateIpmConflictWarning();
      }

      /// <summary>
      /// Checks the name only against installed Windows printers. Unlike _OnGroupName_TextChanged
      /// it does not test for a blank name or a list selection before enabling OK.
      /// </summary>
      private void CheckGroupDisplayName()
      {
         if (IsWindowsPrinterExisting())
         {
            // If the new group name exists as windows printer besides this application,
            // then the group name is invalid.
            pictureBoxDisplayNameValidation.Image = WelviVik.Properties.Resources.invalid;
            buttonOk.Enabled = false;
         }
         else
         {
            pictureBoxDisplayNameValidation.Image = WelviVik.Properties.Resources.valid;

            if (deviceValidation_.IsPortValid &&
                deviceValidation_.IsPortNumberValid)
            {
               buttonOk.Enabled = true;
            }
            else
            {
               buttonOk.Enabled = false;
            }
         }
      }

      /// <summary>
      /// Finds the hardware type and production line type from the selected display name and lets
      /// PortHelper repopulate comboBoxPort_ for them.
      /// </summary>
      private void FillPorts()
      {
         string selectedSingleDeviceProductionLineName = listBoxSingleDeviceProductionLines.SelectedItem.ToString();
         string selectedHardwareType = DeviceInfos.Instance.GetHardwareTypeFromDisplayName(selectedSingleDeviceProductionLineName);
         string productionLineType = GetProductionLineTypeFromHardwareTypeDisplayName(selectedSingleDeviceProductionLineName);

         PortHelper.FillPorts(comboBoxPort_, productionLineType, selectedHardwareType, 1, "");
      }

      /// <summary>
      /// Shared by both row-1 editors. It stores the changed value in deviceValidation_, converting
      /// the port's display text to the native port. When both fields validate it copies them into
      /// newDevice_, sets the row icon, and enables OK if a line is selected and the name is
      /// non-empty and not an installed printer.
      /// </summary>
      private void OnDeviceConfigurationChanged(object sender, DeviceComponentType deviceComponentType)
      {
         SvLog svLog = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
         svLog.svLogScope();

         Control control = (Control)sender;
         Device tagDevice = (control.Tag as Device);

         if (deviceComponentType == DeviceComponentType.eDeviceComponentTypePort)
         {
            string portAsDisplayText = control.Text;
            deviceValidation_.NativePort = PortHelper.ToNativePort(portAsDisplayText);

            bool portHasReadonlyPortNumber;
            // A port change can switch the port number box between editable and fixed; the fixed
            // case writes NO_PORT_NUMBER, which re-enters this method through TextChanged.
            if (Device.HasPortNumber(tagDevice.HardwareType,
                                     deviceValidation_.NativePort,
                                     out portHasReadonlyPortNumber))
            {
               textPortNumber_.Enabled = true;
            }
            else
            {
               textPortNumber_.Text = Device.NO_PORT_NUMBER;
               textPortNumber_.Enabled = false;
            }
         }
         else
         {
            deviceValidation_.PortNumber = control.Text;
         }

         // The editable row is always row 1, so the validation picture is taken from that cell.
         Control controlFromPosition = tableDeviceConfiguration.GetControlFromPosition(COLUMN_INDEX_VALIDATION, 1);
         System.Windows.Forms.PictureBox picture = (controlFromPosition as System.Windows.Forms.PictureBox);

         if (deviceValidation_.IsPortValid &&
             deviceValidation_.IsPortNumberValid)
         {
            // newDevice_ keeps the last pair of port and number that both validated; an invalid
            // edit leaves it unchanged.
            newDevice_.NativePort = deviceValidation_.NativePort;
            newDevice_.PortNumber = deviceValidation_.PortNumber;

            picture.Image = WelviVik.Properties.Resources.valid;

            if (listBoxSingleDeviceProductionLines.SelectedIndex >= 0 &&
                !IsWindowsPrinterExisting() &&
                textGroupName.Text.Trim().Length > 0)
            {
               buttonOk.Enabled = true;
            }
            else
            {
               buttonOk.Enabled = false;
            }
         }
         else
         {
            picture.Image = WelviVik.Properties.Resources.invalid;
            buttonOk.Enabled = false;
         }

         UpdateIpmConflictWarning();
      }

      private void _OnComboBoxPort_SelectedValueChanged(object sender, EventArgs e)
      {
         SvLog svLog = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
         svLog.svLogScope();

         OnDeviceConfigurationChanged(sender, DeviceComponentType.eDeviceComponentTypePort);
      }

      private void _OnPortNumber_TextChanged(object sender, EventArgs e)
      {
         SvLog svLog = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
         svLog.svLogScope();

         OnDeviceConfigurationChanged(sender, DeviceComponentType.eDeviceComponentTypePortNumber);
      }

      private void _OnButtonOk_Click(object sender, EventArgs e)
      {
         SvLog svLog = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
         svLog.svLogScope();

         DialogResult answer;

         // The summary shows the trimmed name and the port of newDevice_, which is the last valid
         // port pair and not necessarily the current text.
         using (AddPrinterSummaryDialog summaryDialog = new AddPrinterSummaryDialog(textGroupName.Text.Trim(), PortHelper.FormattedTranslatedPortNameAndNumber(newDevice_)))
         {
            answer = summaryDialog.ShowDialog();
         }

         // buttonOk has no DialogResult of its own, so only a confirmed summary closes the form;
         // setting None keeps the wizard open when the summary is declined.
         if (answer == DialogResult.OK)
         {
            newGroupName_ = textGroupName.Text.Trim();

            // Finds the line type by the device's hardware type display name; if no offered line
            // matches, the type is an empty string.
            newProductionLineType_ = GetProductionLineTypeFromHardwareTypeDisplayName(newDevice_.HardwareTypeDisplayName);

            this.DialogResult = DialogResult.OK;
         }
         else
         {
            this.DialogResult = DialogResult.None;
         }
      }

      /// <summary>
      /// Only logs; the designer sets this button's DialogResult to Cancel, and that result closes
      /// the form.
      /// </summary>
      private void _OnButtonCancel_Click(object sender, EventArgs e)
      {
         SvLog svLog = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
         svLog.svLogScope();
      }

      /// <summary>
      /// Does a case-insensitive linear search and returns the first matching line's type, or ""
      /// when nothing matches.
      /// </summary>
      private string GetProductionLineTypeFromHardwareTypeDisplayName(string hardwareTypeDisplayName)
      {
         string productionLineType = "";

         foreach (ProductionLineTypes.SingleDeviceProductionLine_t item in possibleSingleDeviceProductionLines_)
         {
            if (StringTools.IsEqualNoCase(item.hardwareTypeDisplayName, hardwareTypeDisplayName))
            {
               productionLineType = item.productionLineType;
               break;
            }
         }

         return productionLineType;
      }

      /// <summary>
      /// Builds a group from the confirmed name and line type and adds a shallow clone of
      /// newDevice_ as its device type; meant for use after the dialog returns OK.
      /// </summary>
      public ProductionLineGroup GetDesiredGroup()
      {
         ProductionLineGroup desiredGroup = ProductionLineGroupFactory.CreateGroup(newGroupName_, "", false, newProductionLineType_, newRemoteIp_, null);
         desiredGroup.DeviceTypes.Add(newDevice_.Clone(Device.CloneType.eCloneTypeShallow));

         return desiredGroup;
      }


      /// <summary>
      /// Creates a line for the given group and deep-copies newDevice_ into its first device, so
      /// later changes to the wizard's device are not shared.
      /// </summary>
      public ProductionLine GetDesiredProductionLine(ProductionLineGroup group)
      {
         ProductionLine desiredProductionLine = ProductionLineFactory.GetNewProductionLine(group);

         desiredProductionLine.Devices[0].CopyFrom(newDevice_, Device.CloneType.eCloneTypeDeep);

         // Remember displayname before trying to find line by configuration
         string displayName = desiredProductionLine.DisplayName;

         // When no line with the same configuration supplies a name and id, the display name saved
         // beforehand is written back.
         if (!desiredProductionLine.TrySetLineNameAndIdFromLineWithSameConfiguration())
         {
            // If not found, set displayname to id and name
            desiredProductionLine.DisplayName = displayName;
         }

         return desiredProductionLine;
      }

      /// <summary>
      /// Reads the hardware type and the current port and number text straight from the controls,
      /// not from newDevice_, so the warning follows unvalidated edits too. It checks them as a
      /// single new device and shows the resulting conflict text.
      /// </summary>
      private void UpdateIpmConflictWarning()
      {
         Upn_t newUpn = new Upn_t();
         newUpn.nativePort = PortHelper.ToNativePort(comboBoxPort_.Text);
         newUpn.portNumber = textPortNumber_.Text;
         newUpn.hardwareType = DeviceInfos.Instance.GetHardwareTypeFromDisplayName(newDeviceHardwareTypeDisplayName_);

         IList<Upn_t> newUpns = new List<Upn_t>();
         newUpns.Add(newUpn);

         IList<IpmCheckResult_t> ipmCheckResults = WelviVik.Driver.IpmCheck.IsNewDeviceWithHardwareTypesAllowed(newUpns); 

         labelIpmConflict.Text = WelviVik.Driver.IpmCheck.GetIpmConflictDisplayText(ipmCheckResults);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Disposes the designer container, which also holds the tooltip created in
         // InitializeToolTips and the labels built with it.
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }


      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.labelDeviceType = new WelviVik.Controls.ACLabel(this.components);
         this.listBoxSingleDeviceProductionLines = new System.Windows.Forms.ListBox();
         this.buttonOk = new WelviVik.Controls.ACButton();
         this.buttonCancel = new WelviVik.Controls.ACButton();
         this.panelDeviceConfiguration = new System.Windows.Forms.Panel();
         this.labelDeviceConfiguration = new WelviVik.Controls.ACLabel(this.components);
         this.tableDeviceConfiguration = new WELVIVO.Common.TableLayoutPanelDB(this.components);
         this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
         this.labelPortHeader = new WelviVik.Controls.ACLabel(this.components);
         this.labelAddressHeader = new WelviVik.Controls.ACLabel(this.components);
         this.labelPrinterName = new WelviVik.Controls.ACLabel(this.components);
         this.textGroupName = new System.Windows.Forms.TextBox();
         this.pictureBoxDisplayNameValidation = new System.Windows.Forms.PictureBox();
         this.labelIpmConflict = new System.Windows.Forms.Label();
         this.panelDeviceConfiguration.SuspendLayout();
         this.tableDeviceConfiguration.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisplayNameValidation)).BeginInit();
         this.SuspendLayout();
         // 
         // labelDeviceType
         // 
         this.labelDeviceType.AutoSize = true;
         this.labelDeviceType.Location = new System.Drawing.Point(9, 9);
         this.labelDeviceType.Name = "labelDeviceType";
         this.labelDeviceType.Size = new System.Drawing.Size(64, 13);
         this.labelDeviceType.TabIndex = 0;
         this.labelDeviceType.Text = "&Printer Type";
         // 
         // listBoxSingleDeviceProductionLines
         // 
         this.listBoxSingleDeviceProductionLines.FormattingEnabled = true;
         this.listBoxSingleDeviceProductionLines.HorizontalScrollbar = true;
         this.listBoxSingleDeviceProductionLines.Location = new System.Drawing.Point(12, 25);
         this.listBoxSingleDeviceProductionLines.Name = "listBoxSingleDeviceProductionLines";
         this.listBoxSingleDeviceProductionLines.Size = new System.Drawing.Size(360, 173);
         this.listBoxSingleDeviceProductionLines.TabIndex = 1;
         this.listBoxSingleDeviceProductionLines.SelectedIndexChanged += new System.EventHandler(this._OnDeviceTypesBox_SelectedIndexChanged);
         // 
         // buttonOk
         // 
         this.buttonOk.Enabled = false;
         this.buttonOk.Location = new System.Drawing.Point(228, 398);
         this.buttonOk.Name = "buttonOk";
         this.buttonOk.Size = new System.Drawing.Size(68, 23);
         this.buttonOk.TabIndex = 2;
         this.buttonOk.Text = "OK";
         this.buttonOk.UseVisualStyleBackColor = true;
         this.buttonOk.Click += new System.EventHandler(this._OnButtonOk_Click);
         // 
         // buttonCancel
         // 
         this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.buttonCancel.Location = new System.Drawing.Point(304, 398);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.Size = new System.Drawing.Size(68, 23);
         this.buttonCancel.TabIndex = 3;
         this.buttonCancel.Text = "Cancel";
         this.buttonCancel.UseVisualStyleBackColor = true;
         this.buttonCancel.Click += new System.EventHandler(this._OnButtonCancel_Click);
         // 
         // panelDeviceConfiguration
         // 
         this.panelDeviceConfiguration.AutoSize = true;
         this.panelDeviceConfiguration.Controls.Add(this.labelDeviceConfiguration);
         this.panelDeviceConfiguration.Controls.Add(this.tableDeviceConfiguration);
         this.panelDeviceConfiguration.Location = new System.Drawing.Point(12, 262);
         this.panelDeviceConfiguration.Name = "panelDeviceConfiguration";
         this.panelDeviceConfiguration.Size = new System.Drawing.Size(360, 93);
         this.panelDeviceConfiguration.TabIndex = 11;
         // 
         // labelDeviceConfiguration
         // 
         this.labelDeviceConfiguration.BackColor = System.Drawing.SystemColors.ActiveCaption;
         this.labelDeviceConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
         this.labelDeviceConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelDeviceConfiguration.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
         this.labelDeviceConfiguration.Location = new System.Drawing.Point(0, 0);
         this.labelDeviceConfiguration.Name = "labelDeviceConfiguration";
         this.labelDeviceConfiguration.Size = new System.Drawing.Size(360, 20);
         this.labelDeviceConfiguration.TabIndex = 0;
         this.labelDeviceConfiguration.Text = "Device Configuration";
         this.labelDeviceConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // tableDeviceConfiguration
         // 
         this.tableDeviceConfiguration.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         this.tableDeviceConfiguration.AutoSize = true;
         this.tableDeviceConfiguration.ColumnCount = 3;
         this.tableDeviceConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tableDeviceConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tableDeviceConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
         this.tableDeviceConfiguration.Controls.Add(this.pictureBoxInfo, 2, 0);
         this.tableDeviceConfiguration.Controls.Add(this.labelPortHeader, 0, 0);
         this.tableDeviceConfiguration.Controls.Add(this.labelAddressHeader, 1, 0);
         this.tableDeviceConfiguration.Location = new System.Drawing.Point(0, 20);
         this.tableDeviceConfiguration.Name = "tableDeviceConfiguration";
         this.tableDeviceConfiguration.RowCount = 2;
         this.tableDeviceConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
         this.tableDeviceConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
         this.tableDeviceConfiguration.Size = new System.Drawing.Size(360, 50);
         this.tableDeviceConfiguration.TabIndex = 0;
         // 
         // pictureBoxInfo
         // 
         this.pictureBoxInfo.ErrorImage = global::ProductionLineGroupingPlugin.Properties.Resources.info;
         this.pictureBoxInfo.Image = global::ProductionLineGroupingPlugin.Properties.Resources.info;
         this.pictureBoxInfo.InitialImage = global::ProductionLineGroupingPlugin.Properties.Resources.info;
         this.pictureBoxInfo.Location = new System.Drawing.Point(325, 3);
         this.pictureBoxInfo.Name = "pictureBoxInfo";
         this.pictureBoxInfo.Size = new System.Drawing.Size(20, 19);
         this.pictureBoxInfo.TabIndex = 16;
         this.pictureBoxInfo.TabStop = false;
         // 
         // labelPortHeader
         // 
         this.labelPortHeader.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         this.labelPortHeader.AutoSize = true;
         this.labelPortHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelPortHeader.Location = new System.Drawing.Point(3, 6);
         this.labelPortHeader.Name = "labelPortHeader";
         this.labelPortHeader.Size = new System.Drawing.Size(155, 13);
         this.labelPortHeader.TabIndex = 2;
         this.labelPortHeader.Text = "Port";
         this.labelPortHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // labelAddressHeader
         // 
         this.labelAddressHeader.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         this.labelAddressHeader.AutoSize = true;
         this.labelAddressHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelAddressHeader.Location = new System.Drawing.Point(164, 6);
         this.labelAddressHeader.Name = "labelAddressHeader";
         this.labelAddressHeader.Size = new System.Drawing.Size(155, 13);
         this.labelAddressHeader.TabIndex = 3;
         this.labelAddressHeader.Text = "Address/Id";
         this.labelAddressHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // labelPrinterName
         // 
         this.labelPrinterName.AutoSize = true;
         this.labelPrinterName.Location = new System.Drawing.Point(9, 220);
         this.labelPrinterName.Name = "labelPrinterName";
         this.labelPrinterName.Size = new System.Drawing.Size(68, 13);
         this.labelPrinterName.TabIndex = 12;
         this.labelPrinterName.Text = "Printer &Name";
         // 
         // textGroupName
         // 
         this.textGroupName.Location = new System.Drawing.Point(12, 236);
         this.textGroupName.Name = "textGroupName";
         this.textGroupName.Size = new System.Drawing.Size(333, 20);
         this.textGroupName.TabIndex = 13;
         this.textGroupName.TextChanged += new System.EventHandler(this._OnGroupName_TextChanged);
         // 
         // pictureBoxDisplayNameValidation
         // 
         this.pictureBoxDisplayNameValidation.Location = new System.Drawing.Point(352, 236);
         this.pictureBoxDisplayNameValidation.Name = "pictureBoxDisplayNameValidation";
         this.pictureBoxDisplayNameValidation.Size = new System.Drawing.Size(20, 20);
         this.pictureBoxDisplayNameValidation.TabIndex = 14;
         this.pictureBoxDisplayNameValidation.TabStop = false;
         // 
         // labelIpmConflict
         // 
         this.labelIpmConflict.ForeColor = System.Drawing.Color.Red;
         this.labelIpmConflict.Location = new System.Drawing.Point(12, 362);
         this.labelIpmConflict.Name = "labelIpmConflict";
         this.labelIpmConflict.Size = new System.Drawing.Size(358, 33);
         this.labelIpmConflict.TabIndex = 16;
         this.labelIpmConflict.Text = "IPM Conflict Warning";
         // 
         // AddPrinterWizardDialog
         // 
         this.AcceptButton = this.buttonOk;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.buttonCancel;
         this.ClientSize = new System.Drawing.Size(384, 433);
         this.Controls.Add(this.labelIpmConflict);
         this.Controls.Add(this.pictureBoxDisplayNameValidation);
         this.Controls.Add(this.textGroupName);
         this.Controls.Add(this.labelPrinterName);
         this.Controls.Add(this.panelDeviceConfiguration);
         this.Controls.Add(this.buttonCancel);
         this.Controls.Add(this.buttonOk);
         this.Controls.Add(this.listBoxSingleDeviceProductionLines);
         this.Controls.Add(this.labelDeviceType);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "AddPrinterWizardDialog";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Device Configurator - Add Printer Wizard";
         this.panelDeviceConfiguration.ResumeLayout(false);
         this.panelDeviceConfiguration.PerformLayout();
         this.tableDeviceConfiguration.ResumeLayout(false);
         this.tableDeviceConfiguration.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisplayNameValidation)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion
   }
}
