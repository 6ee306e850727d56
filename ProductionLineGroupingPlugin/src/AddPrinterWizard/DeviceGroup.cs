/*
 * Plain data holders: where a group sits in the overall device numbering, and the devices created
 * for it.
 */
using System.Collections.Generic;
using WelviVik.Driver;
using static WelviVik.Driver.ProductionLineTypes;

namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    public class DeviceGroupInfo
    {
        public IList<DeviceTypeInfos> deviceTypes;
        public int deviceIdStart;
        public int deviceCount;
    }

    public class DeviceGroup
    {
        public DeviceGroupInfo deviceGroupInfo;
        public IList<Device> devices;
    }
}
