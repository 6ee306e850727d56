using System.Collections.Generic;

namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    /// <summary>
    /// The wizard that hosts the connection panels.
    /// </summary>
    public interface IDeviceConnectionBase
    {
    }

    /// <summary>
    /// One page of the wizard that edits the connections of one device group.
    /// </summary>
    public interface IDeviceConnectionPanel
    {
        void SetFocusToAddress();
        void UpdatePortList(IList<string> nativePortTypes);
        void ConnectionDataToDisplay(DeviceGroup deviceGroup);
        void DisplayToConnectionData(DeviceGroup deviceGroup);
    }
}
