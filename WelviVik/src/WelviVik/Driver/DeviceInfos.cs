using System.Collections.Generic;
using System.Resources;
using System.Xml;

namespace WelviVik.Driver
{
    /// <summary>
    /// What is known about each hardware type: its display name (the branded name of the
    /// production line configuration) and its kind of device. No driver reply carries the kind,
    /// so it comes from device_kinds.xml, which is embedded in WelviVik.dll (DeviceInfos.resx).
    /// </summary>
    public class DeviceInfos
    {
        public class DeviceInfo
        {
            public string hardwareType;
            public string kindOfDevice;
        }

        private static DeviceInfos instance;
        private Dictionary<string, DeviceInfo> deviceInfos_ = new Dictionary<string, DeviceInfo>();
        private List<string> kindsOfDevices_ = new List<string>();

        private DeviceInfos()
        {
            XmlDocument docKinds = new XmlDocument();
            docKinds.LoadXml(new ResourceManager(typeof(DeviceInfos)).GetString("DeviceKinds"));
            foreach (XmlElement node in docKinds.SelectNodes("/device_kinds/device"))
            {
                DeviceInfo info = new DeviceInfo();
                info.hardwareType = node.GetAttribute("hardware_type");
                info.kindOfDevice = node.GetAttribute("kind");
                deviceInfos_[info.hardwareType] = info;
                if (!kindsOfDevices_.Contains(info.kindOfDevice))
                {
                    kindsOfDevices_.Add(info.kindOfDevice);
                }
            }
        }

        public static DeviceInfos Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DeviceInfos();
                }
                return instance;
            }
        }

        /// <summary>
        /// Null for a hardware type that the data file does not list.
        /// </summary>
        public DeviceInfo GetDeviceInfo(string hardwareType)
        {
            DeviceInfo info = null;
            if (hardwareType != null)
            {
                deviceInfos_.TryGetValue(hardwareType, out info);
            }
            return info;
        }

        /// <summary>
        /// Every kind of device, in the order of the data file.
        /// </summary>
        public IList<string> GetAllKindsOfDevices()
        {
            return kindsOfDevices_;
        }

        /// <summary>
        /// The branded name when the configuration gives one, else the hardware type itself.
        /// </summary>
        public string GetDisplayNameFromHardwareType(string hardwareType)
        {
            return ProductionLineTypes.Instance.TranslateHardwareType(hardwareType, "hardware_type", "branded_hardware_type");
        }

        /// <summary>
        /// The hardware type behind a branded name; a name that is no branded name is returned as it is.
        /// </summary>
        public string GetHardwareTypeFromDisplayName(string displayName)
        {
            return ProductionLineTypes.Instance.TranslateHardwareType(displayName, "branded_hardware_type", "hardware_type");
        }
    }
}
