/*
 * Turns a list of device type entries into numbered device groups, and flattens groups back into
 * one device list. Each entry becomes one group whose size is its beginGroupOf value, or 1 when
 * that is zero. Device ids run on from 1 across all entries. CreateDeviceGroups sets the default
 * hardware type before the default ports, because the port lookup reads each device's
 * HardwareType.
 */
using System.Collections.Generic;
using WelviVik.Driver;
using static WelviVik.Driver.ProductionLineTypes;

namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    class DeviceGroupTools
    {
        static int _ComputeDeviceCount(DeviceTypeInfos deviceTypeInfos)
        {
            // A zero beginGroupOf counts as one device; any other value is returned unchanged.
            if (deviceTypeInfos.beginGroupOf != 0)
            {
                return deviceTypeInfos.beginGroupOf;
            }
            else
            {
                return 1;
            }
        }

        static DeviceGroupInfo _MakeDeviceGroupInfo(IList<DeviceTypeInfos> deviceTypes, int deviceGroupIndex)
        {
            var deviceGroupInfo = new DeviceGroupInfo();
            deviceGroupInfo.deviceTypes = deviceTypes;
            // The start id is 1 plus the sizes of all entries before deviceGroupIndex. Example:
            // sizes 2, 1, 3 give index 2 a start of 4 and a count of 3. An index past the end
            // leaves both start and count at zero.
            int deviceIdStart = 1;
            int i = 0;
            foreach (var deviceTypeInfos in deviceTypes)
            {
                int deviceCount = _ComputeDeviceCount(deviceTypeInfos);
                if (i == deviceGroupIndex)
                {
                    deviceGroupInfo.deviceCount = deviceCount;
                    deviceGroupInfo.deviceIdStart = deviceIdStart;
                    break;
                }
                deviceIdStart += deviceCount;
                ++i;
            }
            return deviceGroupInfo;
        }

        public static int ComputeTotalDeviceCount(IList<DeviceTypeInfos> deviceTypes)
        {
            int result = 0;
            foreach (var deviceTypeInfos in deviceTypes)
            {
                result += _ComputeDeviceCount(deviceTypeInfos);
            }

            return result;
        }

        public static DeviceGroup[] CreateDeviceGroups(IList<DeviceTypeInfos> deviceTypes, string productionLineType)
        {
            var result = new DeviceGroup[deviceTypes.Count];

            for (int i = 0; i < deviceTypes.Count; ++i)
            {
                var deviceGroup = new DeviceGroup();
                deviceGroup.deviceGroupInfo = _MakeDeviceGroupInfo(deviceTypes, i);
                _MakeDevicesFromDeviceSettings(deviceGroup);
                // The default hardware type is looked up by line type and by the group's first
                // device id.
                string defaultHardwareType = VisibleProductionLineTypes.Instance.GetDefaultHardwareType(productionLineType,
                    deviceGroup.deviceGroupInfo.deviceIdStart);
                UpdateDeviceSettingsHardwareType(deviceGroup, defaultHardwareType);
                _SetDefaultPorts(deviceGroup, productionLineType);

                result[i] = deviceGroup;
            }

            return result;
        }

        public static void UpdateDeviceSettingsHardwareType(DeviceGroup deviceGroup, string hardwareType)
        {
            foreach (var device in deviceGroup.devices)
            {
                device.HardwareType = hardwareType;
            }
        }

        private static void _MakeDevicesFromDeviceSettings(DeviceGroup deviceGroup)
        {
            deviceGroup.devices = new List<Device>();
            for (int d = 0; d < deviceGroup.deviceGroupInfo.deviceCount; ++d)
            {
                var device = new Device();
                device.DeviceId = deviceGroup.deviceGroupInfo.deviceIdStart + d;
                // Only the first device of a group holds the group size in BeginGroupOf, and only
                // the last one is active. A count of 3 starting at id 4 gives ids 4, 5, 6, with
                // BeginGroupOf 3, 0, 0 and IsActive false, false, true.
                device.BeginGroupOf = d==0 ? deviceGroup.deviceGroupInfo.deviceCount : 0;
                device.IsActive = d == deviceGroup.deviceGroupInfo.deviceCount - 1;

                deviceGroup.devices.Add(device);
            }
        }

        // sets in each device the default port
        private static void _SetDefaultPorts(DeviceGroup deviceGroup, string productionLineType)
        {
            foreach (var device in deviceGroup.devices)
            {
                var nativePortTypes = VisibleProductionLineTypes.Instance.GetPossibleNativePortTypes(productionLineType,
                    device.HardwareType, deviceGroup.deviceGroupInfo.deviceIdStart);

                // The first possible native port type becomes the device's default port.
                device.NativePort = nativePortTypes[0];
            }
        }

        public static IList<Device> DeviceGroupsToDevices(IList<DeviceGroup> deviceGroups)
        {
            var result = new List<Device>();
            foreach (var deviceGroup in deviceGroups)
            {
                foreach (var originalDevice in deviceGroup.devices)
                {
                    // Each device goes through CopyFrom on a new Device with the
                    // OnlyPropertiesThatDontBelongToTheKeys clone type, and then its port number
                    // is fixed.
                    var tmpDevice = new Device().CopyFrom(originalDevice, Device.CloneType.OnlyPropertiesThatDontBelongToTheKeys);
                    _FixEmptyPortNumber(tmpDevice);
                    result.Add(tmpDevice);
                }
            }

            return result; 
        }

        /// <summary>
        /// Replaces a null or empty port number with Device.NO_PORT_NUMBER; other values stay as
        /// they are.
        /// </summary>
        private static void _FixEmptyPortNumber(Device device)
        {
            if (string.IsNullOrEmpty(device.PortNumber))
            {
                device.PortNumber = Device.NO_PORT_NUMBER;
            }
        }
    }
}
