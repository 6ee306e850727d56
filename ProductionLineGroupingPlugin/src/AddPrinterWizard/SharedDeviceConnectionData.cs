/*
 * Holds state passed to the connection panels: line settings, the connection, the index of the
 * device group being edited and the device type entries.
 */
using System.Collections.Generic;
using static WelviVik.Driver.ProductionLineTypes;
using WelviVik.Driver;

namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    class SharedDeviceConnectionData
    {
        public ProductionLineSettings productionLineSettings = new ProductionLineSettings();
        public IDeviceConnectionBase deviceConnection;
        public int currentDeviceGroupIndex;
        public IList<DeviceTypeInfos> deviceTypes;
    }
}
