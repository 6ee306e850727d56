/*
 * Builds a ProductionLineGroup in memory from the given names, line type, remote address and
 * device types, and fills in the type's display name when the group is created.
 */
using System.Collections.Generic;
using System.Reflection;

using WelviVik.Logging;

namespace WelviVik.Driver
{
    /// <summary>
    /// Builds a new, unsaved group. A null device list gives an empty one, which the caller fills.
    /// </summary>
    public class ProductionLineGroupFactory
    {
        public static ProductionLineGroup CreateGroup(string groupName, string remoteGroupName, bool isGroupNameSealed,
            string productionLineType, string remoteIp, IList<Device> devices)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            ProductionLineGroup group = new ProductionLineGroup();
            group.GroupName = groupName;
            group.RemoteGroupName = remoteGroupName;
            group.IsGroupNameSealed = isGroupNameSealed;
            group.ProductionLineType = productionLineType;
            // Derived from productionLineType through ProductionLineTypes and stored on the group.
            group.ProductionLineTypeDisplayName = ProductionLineTypes.Instance.GetDisplayNameFromType(productionLineType);
            group.RemoteIp = remoteIp;
            // A null list becomes a new empty list, so DeviceTypes is not null right after
            // creation and callers can add to it directly.
            group.DeviceTypes = (devices != null) ? devices : new List<Device>();
            return group;
        }
    }
}
