/*
 * Lays out a four-column device table and OK and Cancel buttons, then has
 * ProductionLineConfigTableHelper fill the table's rows from the line's devices, passing this form
 * as the IProductionLineConfigCallbacks target. Count-selector changes come back through
 * OnDynamicDeviceGroupCountChanged, which asks the same helper to resize that dynamic group. A
 * flag shared by the constructor and that callback keeps the helper's own selection changes from
 * being handled again. On OK the helper turns the displayed rows back into devices, and the dialog
 * closes only when each of them passes the connection check.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ProductionLineGroupingPlugin.AddPrinterWizard;
using WELVIVO.Common;
using WelviVik.Controls;
using WelviVik.Driver;
using WelviVik.Localization;
using WelviVik.Logging;

namespace ProductionLineGroupingPlugin
{
    /// <summary>
    /// Edits the ports, addresses and number of dynamic devices of one line. The devices of the
    /// line given to the constructor are edited in place; OK is taken only when they pass validation.
    /// </summary>
    public class ProductionLineSetupDialog : Form, IProductionLineConfigCallbacks
    {
        public enum DialogMode_t
        {
            EditLine
        }

        private TableLayoutPanelDB tableDevices_ = new TableLayoutPanelDB();
        private ProductionLineConfigTableHelper tableHelper_;
        private ProductionLine productionLine_;
        /// <summary>
        /// False while the table is built, so the count selectors' initial selection is not handled.
        /// </summary>
        private bool handleDynamicDeviceGroupCountChangedEvent_;

        public ProductionLineSetupDialog(ProductionLine productionLine)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            productionLine_ = productionLine;
            Text = Localizer.Instance.GetTranslation("Edit Device Line") + " - " + productionLine.DisplayName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(560, 360);

            tableDevices_.Location = new Point(12, 12);
            tableDevices_.Size = new Size(536, 300);
            tableDevices_.AutoSize = true;
            tableDevices_.ColumnCount = 4;
            // The Position column is fixed at 60 pixels, and the other three share the remaining
            // width 40, 25 and 35 percent; row 0 is the 25-pixel header row.
            tableDevices_.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableDevices_.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            tableDevices_.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableDevices_.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            tableDevices_.RowCount = 1;
            tableDevices_.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            string[] headers = { "Position", "Device Type", "Port", "Address/Id" };
            for (int column = 0; column < headers.Length; ++column)
            {
                ACLabel header = new ACLabel();
                header.Font = new Font(Font, FontStyle.Bold);
                header.Text = headers[column];
                header.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                // Index 3 is the Address/Id entry of headers, so only that header gets a Name.
                if (column == 3)
                {
                    header.Name = "labelAddressHeader";
                }
                tableDevices_.Controls.Add(header, column, 0);
            }

            ACButton buttonOk = new ACButton();
            buttonOk.Text = "OK";
            buttonOk.Location = new Point(400, 325);
            buttonOk.Click += _OnButtonOk_Click;
            ACButton buttonCancel = new ACButton();
            buttonCancel.Text = "Cancel";
            // Cancel closes through its DialogResult, but OK has none, so the form stays open
            // until _OnButtonOk_Click sets the result after validation.
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(480, 325);
            buttonOk.Size = buttonCancel.Size = new Size(68, 23);
            Controls.AddRange(new Control[] { tableDevices_, buttonOk, buttonCancel });
            // Enter and Escape go to these buttons, so pressing Enter also runs the validation.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;

            tableHelper_ = new ProductionLineConfigTableHelper(tableDevices_);
            Control focusControl;
            // If the flag were set here, the initial selection of each count selector would call
            // ChangeDynamicDeviceGroupCount while BuildList is still building the table.
            handleDynamicDeviceGroupCountChangedEvent_ = false;
            tableHelper_.BuildList(productionLine.Devices, this, DialogMode_t.EditLine, productionLine.ProductionLineType, out focusControl);
            handleDynamicDeviceGroupCountChangedEvent_ = true;
            // BuildList may give no control to focus, and then the default focus stays.
            if (focusControl != null)
            {
                ActiveControl = focusControl;
            }
        }

        public void OnDynamicDeviceGroupCountChanged(int firstDeviceId, int numberOfDevices)
        {
            if (handleDynamicDeviceGroupCountChangedEvent_)
            {
                SvLog log = new SvLog(MethodBase.GetCurrentMethod());
                log.svLogScope();
                // Clearing the flag makes selection changes that the helper raises while resizing
                // the group return without doing anything; it is set again afterwards.
                handleDynamicDeviceGroupCountChangedEvent_ = false;
                tableHelper_.ChangeDynamicDeviceGroupCount(firstDeviceId, numberOfDevices);
                handleDynamicDeviceGroupCountChangedEvent_ = true;
            }
        }

        /// <summary>
        /// Port and port-number changes need no reaction when a line is edited, so both handlers
        /// are empty.
        /// </summary>
        public void OnPortChanged(Device device, string nativePort)
        {
        }

        public void OnPortNumberChanged(Device device, string nativePort, string portNumber)
        {
        }

        /// <summary>
        /// Closes with OK only when every active device that needs an address has a valid one.
        /// </summary>
        private void _OnButtonOk_Click(object sender, System.EventArgs e)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            IList<Device> devices = tableHelper_.DisplayToData();
            foreach (Device device in devices)
            {
                bool isInternalId;
                // Devices on a port without address (the printer port) keep NO_PORT_NUMBER.
                bool hasAddress = device.IsActive && Device.HasPortNumber(device.HardwareType, device.NativePort, out isInternalId);
                // A device that is inactive, or whose port has no address, skips
                // ValidateConnection and gets a new ValidationResult instead.
                ValidationResult result = hasAddress ? Validators.ValidateConnection(device) : new ValidationResult();
                if (result.errorCode != ValidationResult.ErrorCode.NO_ERROR)
                {
                    ValidationError.ShowError(result, Text);
                    return;
                }
            }
            // Setting DialogResult on a modal form closes it with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
