/*
 * Fills a TableLayoutPanel with one row per active device: position, hardware type, a port combo
 * box and an address combo box. BuildList stores the devices, callbacks, dialog mode and line
 * type, and _BuildList rebuilds every row below the header from them. Each row's controls carry
 * their Device in Tag, and deviceListIndex_ maps DeviceId to row so that the port and address
 * change handlers can find the matching controls and forward edits to the callbacks. Changing a
 * dynamic group's count first copies the rows back into the devices with DisplayToData, flips
 * IsActive flags and rebuilds the table.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Linq;
using WelviVik.Driver;
using WelviVik.Helper;
using WelviVik.Localization.Uicommand;
using WelviVik.Localization;
using WelviVik.Controls;
using WELVIVO.Common;
using ProductionLineGroupingPlugin;


namespace ProductionLineGroupingPlugin
{
    class ProductionLineConfigTableHelper
    {
        /// <summary>
        /// Column layout shared by row building and by every lookup through GetControlFromPosition;
        /// all of them must agree.
        /// </summary>
        private const int COLUMN_INDEX_POSITION = 0;
        private const int COLUMN_INDEX_DEVICE_TYPE = 1;
        private const int COLUMN_INDEX_PORT = 2;
        private const int COLUMN_INDEX_PORT_NUMBER = 3;
        private Dictionary<int, int> deviceListIndex_ = new Dictionary<int, int>();   // key: DeviceId, value: index in printerTable
        /// <summary>
        /// May be null; every use checks it first.
        /// </summary>
        private IProductionLineConfigCallbacks eventCallbacks_ = null;
        private string productionLineType_ = null;
        /// <summary>
        /// Kept by BuildList so that ChangeDynamicDeviceGroupCount can rebuild the table with the
        /// same inputs.
        /// </summary>
        private IList<Device> devices_ = null;
        private ProductionLineSetupDialog.DialogMode_t dialogMode_;
        private TableLayoutPanel tableLayoutPanel_;

        public ProductionLineConfigTableHelper(TableLayoutPanel tableLayoutPanel)
        {
            tableLayoutPanel_ = tableLayoutPanel;
        }

        public void BuildList(IList<Device> devices, IProductionLineConfigCallbacks eventCallbacks, ProductionLineSetupDialog.DialogMode_t dialogMode, string productionLineType, out Control focusControl)
        {
            devices_ = devices;
            eventCallbacks_ = eventCallbacks;
            dialogMode_ = dialogMode;
            productionLineType_ = productionLineType;
            // focusControl comes back as the address box of the first active device, or null if no
            // device is active.
            _BuildList(devices_, eventCallbacks_, dialogMode_, productionLineType_, out focusControl);
        }


        private void _BuildList(IList<Device> devices, IProductionLineConfigCallbacks eventCallbacks, ProductionLineSetupDialog.DialogMode_t dialogMode, string productionLineType, out Control focusControl)
        {
            // Layout is suspended while rows are removed and re-added, and resumed once at the
            // end.
            tableLayoutPanel_.SuspendLayout();
            TableLayoutPanelHelper.ClearButKeepHeader(tableLayoutPanel_);

            // Row 0 is the header kept by ClearButKeepHeader, so device rows start at 1.
            int rowIndex = 1;

            string labelBlank = Localizer.Instance.GetTranslation(Device.NATIVE_PORT_PRINTER);
            focusControl = null;
            // Row indexes from an earlier build are discarded, because every control is recreated.
            deviceListIndex_.Clear();
            bool drawingDynamicGroup = false;
            bool firstGroupCount = false;
            int activeDevicesInCurrentGroup = 0;
            DynamicDeviceGroupCountSelector dynamicDeviceGroupCountSelector = null;
            int devicePosition = 1;
            // Counts down once per device, active or not, from the group start's BeginGroupOf;
            // when it reaches 0 the group has ended.
            int beginGroupOf = 0;
            foreach (Device device in devices)
            {
                firstGroupCount = false;
                // beginGroupOf reached 0 on the previous device, so the group ended there. A
                // half-height spacer follows it only if it showed at least one row, also when
                // another dynamic group begins here. A group ending on the last device gets no
                // spacer.
                if (drawingDynamicGroup && beginGroupOf == 0)  // end of dynamic group
                {
                    if (activeDevicesInCurrentGroup > 0)
                    {
                        var blankLabel = new Label();
                        blankLabel.Size = new Size(blankLabel.Size.Width, blankLabel.Size.Height / 2);
                        tableLayoutPanel_.Controls.Add(blankLabel, 0, rowIndex);
                        tableLayoutPanel_.RowStyles.Add(new RowStyle());
                        ++rowIndex;
                    }
                    drawingDynamicGroup = false;
                }
                // A positive BeginGroupOf starts a dynamic group covering this device and the next
                // BeginGroupOf-1 devices, for example 3 covers this one and the following two.
                if (device.BeginGroupOf > 0)  // dynamic device
                {
                    firstGroupCount = true;
                    beginGroupOf = device.BeginGroupOf;
                    drawingDynamicGroup = true;
                    activeDevicesInCurrentGroup = 0;
                }



                if (drawingDynamicGroup)
                {
                    // Only in EditLine mode does the group's first device get a count selector row
                    // spanning all four columns, placed above its own row.
                    if (firstGroupCount && dialogMode == ProductionLineSetupDialog.DialogMode_t.EditLine)
                    {
                        dynamicDeviceGroupCountSelector = new DynamicDeviceGroupCountSelector(device.DeviceId, device.BeginGroupOf, device.HardwareType, eventCallbacks_);
                        tableLayoutPanel_.Controls.Add(dynamicDeviceGroupCountSelector, 0, rowIndex);
                        tableLayoutPanel_.RowStyles.Add(new RowStyle());
                        tableLayoutPanel_.SetColumnSpan(dynamicDeviceGroupCountSelector, 4);
                        ++rowIndex;
                    }
                }

                // Inactive devices get no row but still count down beginGroupOf further below, so
                // a group's length counts all of its devices.
                if (device.IsActive)
                {
                    if (drawingDynamicGroup)
                        ++activeDevicesInCurrentGroup;

                    var position = new Label();
                    var devType = new Label();
                    var port = new ComboBox();
                    port.DropDownStyle = ComboBoxStyle.DropDownList;
                    var portNr = new ComboBox();
                    // The first active row's address box becomes the focus control.
                    if (focusControl == null)
                        focusControl = portNr;

                    position.ForeColor = System.Drawing.Color.Black;
                    position.Dock = System.Windows.Forms.DockStyle.None;
                    position.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    position.TextAlign = ContentAlignment.MiddleLeft;
                    position.AutoSize = true;
                    position.Text = devicePosition.ToString();
                    // Each control of the row holds its Device in Tag; the handlers and
                    // DisplayToData rely on this.
                    position.Tag = device;
                    tableLayoutPanel_.Controls.Add(position, COLUMN_INDEX_POSITION, rowIndex);

                    devType.ForeColor = System.Drawing.Color.Black;
                    devType.Dock = System.Windows.Forms.DockStyle.None;
                    devType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    devType.AutoSize = true;
                    devType.TextAlign = ContentAlignment.MiddleLeft;
                    devType.Text = device.HardwareTypeDisplayName;
                    devType.Tag = device;
                    tableLayoutPanel_.Controls.Add(devType, COLUMN_INDEX_DEVICE_TYPE, rowIndex);

                    port.Dock = System.Windows.Forms.DockStyle.None;
                    port.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    port.AutoSize = true;
                    port.Tag = device;
                    // The handler and the deviceListIndex_ entry are set up before FillPorts, so
                    // if filling changes the selection, _OnPortChanged finds this row.
                    port.SelectedValueChanged += _OnPortChanged;
                    tableLayoutPanel_.Controls.Add(port, COLUMN_INDEX_PORT, rowIndex);

                    portNr.Dock = System.Windows.Forms.DockStyle.None;
                    portNr.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    portNr.AutoSize = true;
                    portNr.Tag = device;
                    portNr.Text = device.PortNumber;
                    portNr.FormattingEnabled = true;
                    portNr.MaxDropDownItems = 10;
                    portNr.MaxLength = 20;
                    portNr.TextChanged += _OnPortNumberChanged;
                    tableLayoutPanel_.Controls.Add(portNr, COLUMN_INDEX_PORT_NUMBER, rowIndex);

                    tableLayoutPanel_.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
                    // Adding the same DeviceId twice throws, so DeviceIds must be unique within
                    // the list.
                    deviceListIndex_.Add(device.DeviceId, rowIndex);
                    ++rowIndex;
                    if (rowIndex != tableLayoutPanel_.RowCount)
                        tableLayoutPanel_.RowCount = rowIndex;

                    // general ports
                    PortHelper.FillPorts(port, productionLineType, device.HardwareType, device.DeviceId, device.NativePort);
                    // Positions number only active devices, from 1 and without gaps.
                    ++devicePosition;
                }
                if (beginGroupOf > 0)
                {
                    --beginGroupOf;
                    // When the group ends, the selector shows how many of its devices are active.
                    // Example: in EditLine mode, with A (BeginGroupOf 3, active), B (inactive) and
                    // C (active), the selector takes row 1, A row 2 as "1", C row 3 as "2", and
                    // the selector is set to 2.
                    if (beginGroupOf == 0 && dynamicDeviceGroupCountSelector != null)
                        dynamicDeviceGroupCountSelector.SelectDynamicDeviceGroupCount(activeDevicesInCurrentGroup);
                }
            }
            tableLayoutPanel_.ResumeLayout();
        }

        private void _OnPortChanged(object sender, EventArgs e)
        {
            Control cbo = (Control)sender;
            Device device = (Device)cbo.Tag;
            // The row is found through the Tag's DeviceId; a device with no row would throw
            // KeyNotFoundException.
            int deviceListIndex = deviceListIndex_[device.DeviceId];
            string nativePortNew = PortHelper.ToNativePort(cbo.Text);
            Control portNrNew = tableLayoutPanel_.GetControlFromPosition(COLUMN_INDEX_PORT_NUMBER, deviceListIndex);
            ComboBox cblPortNrNew = portNrNew as ComboBox;
            // set portnumber combo
            bool hasPortNumber;
            // The branch depends on the return value of HasPortNumber for the hardware type and
            // the newly chosen port.
            if (Device.HasPortNumber(device.HardwareType, nativePortNew, out hasPortNumber))
            {
                cblPortNrNew.Enabled = true;
                // The device's stored port, which this handler leaves unchanged, is compared with
                // the new one to decide whether the current address still fits.
                string nativePort = PortHelper.ToNativePort(device.NativePort);
                List<string> serials;

                // Only USB offers serial numbers to choose from; other ports start with an empty
                // list.
                if (nativePortNew == "USB") serials = PortHelper.GetAllSerialNumbers(device.HardwareType);
                else serials = new List<string>();

                // A new device has no address yet (null), which a combo box list can't hold.
                if (device.PortNumber != null && (nativePortNew == "LAN" && nativePort == "LAN"
                    || nativePortNew == "USB" && nativePort == "USB" && !serials.Contains(device.PortNumber)))
                    serials.Add(device.PortNumber);
                // Setting DataSource, SelectedItem or Text can raise the address box's
                // TextChanged, so OnPortNumberChanged may reach the callbacks before OnPortChanged
                // does.
                cblPortNrNew.DataSource = serials;
                // The current address is kept if it is listed; otherwise the first serial is
                // chosen, and with an empty list the box is cleared.
                if (serials.Contains(device.PortNumber))
                    cblPortNrNew.SelectedItem = device.PortNumber;
                else if (serials.Count > 0)
                    cblPortNrNew.SelectedItem = serials[0];
                else
                    cblPortNrNew.Text = "";

                // The header label is searched for by name through nested controls; the last row
                // whose port changed sets its text for the whole column.
                Control[] ctrl = tableLayoutPanel_.Controls.Find("labelAddressHeader", true);
                if (ctrl.Length > 0)
                {
                    if (device.HardwareType == "FEM8000")
                        ctrl[0].Text = "FEM Id";
                    else
                        ctrl[0].Text = "Address/Id";
                }
            }
            else
            {
                // For a port without an address, the device is told it uses another device's port,
                // and the address box shows NO_PORT_NUMBER and stays disabled.
                cblPortNrNew.Enabled = false;
                device.UsesPortOfOtherDevice();
                cblPortNrNew.Text = Device.NO_PORT_NUMBER;
                cblPortNrNew.Enabled = false;
            }
            // The callback receives the native port form of the new selection.
            if (eventCallbacks_ != null)
                eventCallbacks_.OnPortChanged(device, nativePortNew);
        }

        private void _OnPortNumberChanged(object sender, EventArgs e)
        {
            Control cbo = (Control)sender;
            Device device = (Device)cbo.Tag;
            int deviceListIndex = deviceListIndex_[device.DeviceId];
            // The port is read from the row's port box; cbo is the address box.
            string nativePortNew = PortHelper.ToNativePort(tableLayoutPanel_.GetControlFromPosition(COLUMN_INDEX_PORT, deviceListIndex).Text);
            Control portNrNew = tableLayoutPanel_.GetControlFromPosition(COLUMN_INDEX_PORT_NUMBER, deviceListIndex);
            ComboBox cblPortNrNew = portNrNew as ComboBox;
            if (eventCallbacks_ != null)
                eventCallbacks_.OnPortNumberChanged(device, nativePortNew, cblPortNrNew.Text);
        }

        /// <summary>
        /// The group size is BeginGroupOf of the device with firstDeviceId. Edits are first copied
        /// back from the rows, because _BuildList recreates every control. A deviceCount larger
        /// than the group changes no IsActive flags. For a group of 4 starting at index s and a
        /// count of 2, devices_[s+3] and [s+2] become active and [s+1] and [s] inactive.
        /// </summary>
        public void ChangeDynamicDeviceGroupCount(int firstDeviceId, int deviceCount)
        {
            // The first device is added BeginGroupOf times, so only the list's Count is used, as
            // the group size.
            IList<Device> firstDevicesOfGroup = new List<Device>();
            int groupStart = 0;
            // save main addresses
            for (int index = 0; index < devices_.Count; ++index)
            {
                Device device = devices_[index];
                if (device.DeviceId == firstDeviceId)
                {
                    groupStart = index;
                    for (int i = 0; i < device.BeginGroupOf; ++i)
                        firstDevicesOfGroup.Add(device);
                }
            }
            // Edits in the current rows are written into the devices before flags change and the
            // rows are rebuilt.
            DisplayToData();
            // change counts
            if (deviceCount <= firstDevicesOfGroup.Count)
            {
                // Activation starts from the group's last device and walks backward, so the active
                // devices are always at the group's end.
                int deviceIndex = groupStart + firstDevicesOfGroup.Count - 1;
                for (int activated = 0; activated < deviceCount; ++activated)
                {                    
                    devices_[deviceIndex--].IsActive = true;
                }
                while (deviceIndex >= groupStart)
                {
                    devices_[deviceIndex--].IsActive = false;
                }
            }
            Control focusControl = null;
            // The rebuilt focus control is not used here.
            _BuildList(devices_, eventCallbacks_, dialogMode_, productionLineType_, out focusControl);
        }

        public int GetDeviceListIndex(int deviceId)
        {
            // Throws KeyNotFoundException for an inactive or unknown device, since only active
            // rows are registered.
            return deviceListIndex_[deviceId];
        }

        public IList<Device> DisplayToData()
        {
            // from rows to list
            for (int rowIndex = 0; rowIndex < tableLayoutPanel_.RowCount; ++rowIndex)
            {
                Control ctrl = tableLayoutPanel_.GetControlFromPosition(COLUMN_INDEX_POSITION, rowIndex);
                // Only device rows have a Device-tagged position label, so the header, selector
                // and spacer rows are skipped.
                if (ctrl != null && ctrl.Tag != null && ctrl.Tag is Device)
                {
                    Device device = (Device)ctrl.Tag;
                    Control portNew = tableLayoutPanel_.GetControlFromPosition(COLUMN_INDEX_PORT, rowIndex);
                    // The selected port item, not the typed text, is converted to the native port.
                    string nativePortNew = ((ComboBox)portNew).SelectedItem.ToString();
                    device.NativePort = PortHelper.ToNativePort(nativePortNew);
                    bool hasPortNumber;
                    // The address text is copied only when the port takes one; otherwise
                    // NO_PORT_NUMBER is stored.
                    if (Device.HasPortNumber(device.HardwareType, device.NativePort, out hasPortNumber))
                    {
                        Control portNumberNew = tableLayoutPanel_.GetControlFromPosition(COLUMN_INDEX_PORT_NUMBER, rowIndex);
                        device.PortNumber = portNumberNew.Text;
                    }
                    else
                        device.PortNumber = Device.NO_PORT_NUMBER;
                }
            }
            // The same list instance passed to BuildList is returned, with the devices changed in
            // place; inactive devices keep their earlier values.
            return devices_;
        }
    }
}
