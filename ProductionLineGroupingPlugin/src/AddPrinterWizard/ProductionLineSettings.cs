/*
 * Plain data holder that the add-printer wizard fills and reads: device groups, names, remote
 * address and option flags.
 */
namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    public class ProductionLineSettings
    {
        public bool isGroupNameSealed = false;
        public bool isDefaultPrinterSelected = false;
        public bool addSmartLine = false;
        public DeviceGroup[] deviceGroups;
        public string productionLineType = "";
        public string productionLineName = "";          // display name
        public string groupName = "";
        public string remoteGroupName = "";
        public string remoteIp = "local";
    }
}
