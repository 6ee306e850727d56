/*
 * Panel that shows and edits one device group's devices as a table, leaving row building and
 * reading back to a helper bound to the designer's table. ConnectionDataToDisplay rebuilds the
 * table from a group, using the line type held in the shared data. DisplayToConnectionData puts
 * the helper's result back into the group. A flag decides whether group count change events reach
 * the helper.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WELVIVO.Common;
using WelviVik.Driver;
using WelviVik.Logging;
using System.Reflection;

namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    partial class MultiDeviceConnectionPanel : UserControl, IDeviceConnectionPanel, IProductionLineConfigCallbacks, IDynamicDeviceGroupCountCallbacks
    {
        public MultiDeviceConnectionPanel(SharedDeviceConnectionData sharedData)
        {
            sharedData_ = sharedData;
            InitializeComponent();

            // The helper needs the table that InitializeComponent creates, so it must be made
            // afterwards.
            tableHelper_ = new ProductionLineConfigTableHelper(tableDeviceConfiguration);
        }

        public void SetFocusToAddress()
        {
        }

        public void UpdatePortList(IList<string> nativePortTypes)
        {
        }

        public void ConnectionDataToDisplay(DeviceGroup deviceGroup)
        {
            devices_ = deviceGroup.devices;

            _RebuildDeviceConfiguration(sharedData_.productionLineSettings.productionLineType, deviceGroup.devices);
        }

        public void DisplayToConnectionData(DeviceGroup deviceGroup)
        {
            var result = tableHelper_.DisplayToData();
            if (deviceGroup.devices != result)
            {
                deviceGroup.devices = result;
            }
        }

        public void OnDynamicDeviceGroupCountChanged(int firstDeviceId, int numberOfDevices)
        {
            // The flag starts false, so events are ignored until the first rebuild ends. It is
            // also cleared while the helper changes the count, so events raised by that change are
            // not handled again.
            if (handleDynamicDeviceGroupCountChangedEvent_)
            {
                var log = new SvLog(MethodInfo.GetCurrentMethod());
                log.svLogScope();
                handleDynamicDeviceGroupCountChangedEvent_ = false;
                tableHelper_.ChangeDynamicDeviceGroupCount(firstDeviceId, numberOfDevices);
                handleDynamicDeviceGroupCountChangedEvent_ = true;
            }
        }

        public void OnPortChanged(Device device, string nativePort)
        {
        }

        public void OnPortNumberChanged(Device device, string nativePort, string portNumber)
        {
        }

        #region private functions

        /// <summary>
        /// deletes existing controls and rebuilds them from scratch.
        /// </summary>
        private void _RebuildDeviceConfiguration(string productionLineType, IList<Device> devices)
        {
            tableDeviceConfiguration.SuspendLayout();

            // Building rows can raise count change events; keeping the flag clear stops them from
            // reaching the helper in the middle of a build.
            handleDynamicDeviceGroupCountChangedEvent_ = false;
            Control focusCell;
            tableHelper_.BuildList(devices, this, ProductionLineSetupDialog.DialogMode_t.EditLine, productionLineType, out focusCell);
            handleDynamicDeviceGroupCountChangedEvent_ = true;

            tableDeviceConfiguration.ResumeLayout();
            tableDeviceConfiguration.PerformLayout();

            // BuildList may return no cell to focus, and then focus is left where it was.
            if (focusCell != null)
            {
                focusCell.Select();
            }
        }

        #endregion private functions

        #region private data
        private SharedDeviceConnectionData sharedData_;
        private ProductionLineConfigTableHelper tableHelper_;
        private bool handleDynamicDeviceGroupCountChangedEvent_;
        #endregion private data

        ProductionLineValidation productionLineValidation_ = new ProductionLineValidation();

        IList<Device> devices_;
    }
}
