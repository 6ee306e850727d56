namespace UsbNotification
{
    /// <summary>
    /// A simple handler for USB device notifications.
    /// </summary>
    public interface IUsbDeviceChangeHandler
    {
        /// <summary>
        /// Is called when a device is added.
        /// </summary>
        void DeviceAdded();

        /// <summary>
        /// Is called when a device is removed.
        /// </summary>
        void DeviceRemoved();
    }
}
