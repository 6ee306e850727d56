/*
 * Builds, from the settings the wizard collected, a production line group and a matching
 * production line that share one flattened device list. The constructor first flattens the device
 * groups and hands them to the group factory. It then fills the line from the created group and
 * the settings. Last, it looks for a stored line with the same configuration, whose id and
 * sometimes name are reused.
 */
using WelviVik.Driver;
using WELVIVO.Common;
using WelviVik.Localization;

namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    class AddGroupData
    {
        public ProductionLineGroup group_;
        public ProductionLine productionLine_;

        public AddGroupData(ProductionLineSettings productionLineSettings)
        {
            var devices = DeviceGroupTools.DeviceGroupsToDevices(productionLineSettings.deviceGroups);

            {
                group_ = ProductionLineGroupFactory.CreateGroup(productionLineSettings.groupName,
                    productionLineSettings.remoteGroupName, productionLineSettings.isGroupNameSealed,
                    productionLineSettings.productionLineType, productionLineSettings.remoteIp, devices);
            }
            productionLine_ = new ProductionLine();
            // The line type comes from the created group rather than from the settings, so the
            // line carries whatever type the factory stored.
            productionLine_.ProductionLineType = group_.ProductionLineType;
            productionLine_.RemoteIp = productionLineSettings.remoteIp;
            productionLine_.Devices = devices;
            productionLine_.DisplayName = productionLineSettings.productionLineName;
            // look for an existing line with the same configuration. If found, use this line's id if there isn't a user defined name
            var line_with_same_configuration = productionLine_.GetLineWithSameConfiguration();
            bool found_same_config = (line_with_same_configuration != null);
            // With no user-given name, a matching line supplies both id and display name. Without
            // a match, the group suggests a name and LineId is not set here.
            if (productionLine_.DisplayName.Length == 0)
            {
                if (found_same_config)
                {
                    productionLine_.LineId = line_with_same_configuration.Attributes["line_id"].Value;
                    productionLine_.DisplayName = line_with_same_configuration.Attributes["display_name"].Value;
                }
                else
                {
                    productionLine_.DisplayName = group_.GetSuggestedNewProductionLineDisplayName();
                }
            }
            else
            {
                // A user-given name is kept, but a matching line's id is still reused.
                if (found_same_config)
                {
                    productionLine_.LineId = line_with_same_configuration.Attributes["line_id"].Value;
                }
            }
        }

        static LocalizationBinding msgProductionLineAlreadyExistsInThisGroup =
            Localizer.Instance.CreateStaticTextBinding("A device line with this configuration is already in the group.");
    }
}
