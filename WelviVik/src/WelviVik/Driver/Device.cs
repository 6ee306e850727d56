using WELVIVO;

namespace WelviVik.Driver
{
    /// <summary>
    /// One device of a production line: its position (DeviceId), hardware type and connection.
    /// </summary>
    public class Device
    {
        public const int INVALID_DEVICE_ID = -1;
        public const string NATIVE_PORT_COM = "COM";
        public const string NATIVE_PORT_LAN = "LAN";
        public const string NATIVE_PORT_USB = "USB";
        /// <summary>
        /// The device is connected through another device (e.g. a laminator behind the printer).
        /// It is also the text looked up for the translated port name.
        /// </summary>
        public const string NATIVE_PORT_PRINTER = "Printer";
        /// <summary>
        /// Port number of a port that takes none.
        /// </summary>
        public const string NO_PORT_NUMBER = "0";

        /// <summary>
        /// Device and eCloneTypeDeep copy every property. DeviceTypeOnly and eCloneTypeShallow copy
        /// the device id, group size, hardware type and native port, but not the port number and
        /// active state. OnlyPropertiesThatDontBelongToTheKeys copies every value, as a Device holds
        /// no shared key objects.
        /// </summary>
        public enum CloneType
        {
            Device = 0,
            eCloneTypeDeep = Device,
            OnlyPropertiesThatDontBelongToTheKeys = Device,
            DeviceTypeOnly = 1,
            eCloneTypeShallow = DeviceTypeOnly
        }

        public int DeviceId { get; set; } = INVALID_DEVICE_ID;
        public string HardwareType { get; set; }
        public string NativePort { get; set; }
        public string PortNumber { get; set; }
        /// <summary>
        /// Of a group of alternative devices only the chosen one is active.
        /// </summary>
        public bool IsActive { get; set; } = true;
        /// <summary>
        /// On the first device of a group of alternatives, the group size; otherwise 0.
        /// </summary>
        public int BeginGroupOf { get; set; }

        public string HardwareTypeDisplayName
        {
            get { return ProductionLineTypes.Instance.TranslateHardwareType(HardwareType, "hardware_type", "branded_hardware_type"); }
        }

        /// <summary>
        /// True for a device on the printer port, whose own port number means nothing.
        /// </summary>
        public bool UsesPortOfOtherDevice()
        {
            return StringTools.IsEqualNoCase(NativePort, NATIVE_PORT_PRINTER);
        }

        /// <summary>
        /// Whether the port needs a port number (COM number, LAN address, USB serial number); the
        /// printer port needs none. While no port is chosen yet, the hardware type decides: a device
        /// of a chosen type is taken to need one, a device without a type none. isInternalId is
        /// true when that number is the device's own id (its USB serial number) rather than an
        /// address.
        /// </summary>
        public static bool HasPortNumber(string hardwareType, string nativePort, out bool isInternalId)
        {
            isInternalId = StringTools.IsEqualNoCase(nativePort, NATIVE_PORT_USB);
            if (string.IsNullOrEmpty(nativePort))
            {
                return !string.IsNullOrEmpty(hardwareType);
            }
            return !StringTools.IsEqualNoCase(nativePort, NATIVE_PORT_PRINTER);
        }

        public Device Clone(CloneType cloneType)
        {
            return new Device().CopyFrom(this, cloneType);
        }

        /// <summary>
        /// Returns this, so calls can be chained.
        /// </summary>
        public Device CopyFrom(Device src, CloneType cloneType)
        {
            DeviceId = src.DeviceId;
            BeginGroupOf = src.BeginGroupOf;
            HardwareType = src.HardwareType;
            NativePort = src.NativePort;
            if (cloneType == CloneType.Device)
            {
                PortNumber = src.PortNumber;
                IsActive = src.IsActive;
            }
            return this;
        }
    }

    /// <summary>
    /// The connection entered for one device while it is edited. A port is valid when set; a
    /// port number when the port needs none, or when it is filled in (on LAN: an IP address).
    /// </summary>
    public class DeviceValidation
    {
        public int DeviceId { get; set; } = Device.INVALID_DEVICE_ID;
        public string HardwareType { get; set; }
        public string NativePort { get; set; }
        public string PortNumber { get; set; }

        public bool IsPortValid
        {
            get { return !string.IsNullOrEmpty(NativePort); }
        }

        public bool IsPortNumberValid
        {
            get
            {
                bool isInternalId;
                return !Device.HasPortNumber(HardwareType, NativePort, out isInternalId)
                    || (!string.IsNullOrEmpty(PortNumber) && PortNumber != Device.NO_PORT_NUMBER
                        && (!StringTools.IsEqualNoCase(NativePort, Device.NATIVE_PORT_LAN) || System.Net.IPAddress.TryParse(PortNumber, out _)));
            }
        }
    }
}
