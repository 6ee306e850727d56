using WelviVik.Driver;

namespace ProductionLineGroupingPlugin
{
    /// <summary>
    /// Told by DynamicDeviceGroupCountSelector when the user picks another number of devices for
    /// the dynamic group that starts at firstDeviceId.
    /// </summary>
    public interface IDynamicDeviceGroupCountCallbacks
    {
        void OnDynamicDeviceGroupCountChanged(int firstDeviceId, int numberOfDevices);
    }

    /// <summary>
    /// Told by ProductionLineConfigTableHelper when a row's port or address changes.
    /// </summary>
    public interface IProductionLineConfigCallbacks : IDynamicDeviceGroupCountCallbacks
    {
        void OnPortChanged(Device device, string nativePort);
        void OnPortNumberChanged(Device device, string nativePort, string portNumber);
    }
}
