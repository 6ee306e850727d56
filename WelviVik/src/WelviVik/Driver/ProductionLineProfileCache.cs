/*
 * Keeps per-instance copies of group data, device profiles and profile documents read through
 * DeviceProfileHelper, all tied to one selected group held in cachedInfo_. Callers select a group
 * with SelectGroup first. The read methods then use that stored group name and fill the cache
 * lazily. The write methods pass the change on to DeviceProfileHelper, clear every cached entry
 * with ResetCache and reselect the same group, so later reads fetch fresh data. Device profiles
 * are cached as strings keyed by line and device id, profile documents by name and hardware type,
 * while device profile info is queried again on each call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using WelviVik.Logging;
using WELVIVO;



/// <summary>
/// Buffer for DeviceProfileHelper
/// </summary>
/// <remarks>
/// Reading and writing DeviceProfile are slow and it is hard to hook into all situations where the 
/// file could have been changed by all the product code. So we take the simple approach and make it instance specific. 
/// </remarks>
namespace WelviVik.Driver
{
    public class ProductionLineProfileCache
    {
        private ProductionLine allProductionLinesDummy = new ProductionLine();

        public ProductionLineProfileCache()
        {
            allProductionLinesDummy.DisplayName = PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME;
        }

        /// <summary>
        /// An empty or null name clears the cache and leaves no group selected, so _GetGroupData
        /// and the device queries return null. Selecting the group already cached keeps all cached
        /// data. Any other name drops the cached data first, so data from two groups never mix.
        /// </summary>
        public void SelectGroup(string groupName)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                ResetCache();
                return;
            }
            if (string.IsNullOrEmpty(cachedInfo_.groupName) || cachedInfo_.groupName != groupName)
            {
                ResetCache();
                cachedInfo_.groupName = groupName;
            }
        }

        /// <summary>
        /// Throws ApplicationException unless groupName matches the selected group exactly; with
        /// nothing selected, only "" matches, not null.
        /// </summary>
        public void AssertCachedGroup(string groupName)
        {
            if (groupName != cachedInfo_.groupName)
            {
                throw new ApplicationException(
                    "Cached group (" + cachedInfo_.groupName + ") differs from desired group ("
                        + groupName + ")");
            }
        }

        /// <summary>
        /// Passes null as the display name, where GetDevicesFromProductionLine passes one line's
        /// name. Both read the data node of the group chosen by SelectGroup.
        /// </summary>
        public IList<Device> GetDevicesFromGroup(string groupName)
        {
            return DeviceProfileHelper.GetDevicesFromProductionLineDisplayName(_GetGroupData(), null);
        }

        public IList<Device> GetDevicesFromProductionLine(string groupName,
            ProductionLine productionLine)
        {
            return DeviceProfileHelper.GetDevicesFromProductionLineDisplayName(_GetGroupData(),
                productionLine.DisplayName);
        }

        public IList<ProductionLine> GetProductionLinesFromGroup(string groupName)
        {
            return DeviceProfileHelper.GetProductionLinesFromXml(_GetGroupData());
        }

        public ProductionLine GetProductionLine(string groupName, string productionLineDisplayName)
        {
            ProductionLine productionLine = null;

            if (productionLineDisplayName == PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME)
            {
                productionLine = allProductionLinesDummy;
            }
            else
            {
                IList<ProductionLine> productionLines = GetProductionLinesFromGroup(groupName);

                foreach (ProductionLine line in productionLines)
                {
                    if (line.DisplayName == productionLineDisplayName)
                    {
                        productionLine = line;
                        break;
                    }
                }
            }

            return productionLine;
        }

        public bool SetProductionLinesToGroup(string groupName,
            string remoteGroupName,
            bool isGroupNameSealed,
            IList<ProductionLine> productionLines)
        {
            // The name is saved before the write because ResetCache clears it. Reselecting it
            // afterwards keeps the same group selected while the next read reloads from the
            // profile instead of using group data from before the change.
            string tmpGroupName = cachedInfo_.groupName;

            // The write goes to the selected group held in the cache.
            bool result = DeviceProfileHelper.SetLinesToGroup(cachedInfo_.groupName, remoteGroupName,
                isGroupNameSealed, productionLines);

            ResetCache();
            SelectGroup(tmpGroupName);

            return result;
        }


        public string GetProductionLineTypeFromGroup(string groupName)
        {
            return DeviceProfileHelper.GetProductionLineTypeFromGroup(_GetGroupData());
        }

        public string GetRemoteIpFromGroup(string groupName)
        {
            return DeviceProfileHelper.GetRemoteIpFromGroup(_GetGroupData());
        }

        public XmlDocument LoadProfile(string groupName, string profileName, string hardwareType)
        {
            return _GetProfileInfo(profileName, hardwareType);
        }


        public bool RestoreGroupProfile(string groupName)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            // Same reset-and-reselect sequence as SetProductionLinesToGroup, so the restored
            // profile is read again on the next access.
            bool ret = DeviceProfileHelper.RestoreGroupProfile(cachedInfo_.groupName);
            string tmpGroupName = cachedInfo_.groupName;

            ResetCache();
            SelectGroup(tmpGroupName);

            return ret;
        }

        public bool DeleteCustomProductionLineProfile(string groupName, ProductionLine productionLine)
        {
            // Deleting changes the group's profile data, so every cached entry is dropped and the
            // same group reselected.
            bool ret = DeviceProfileHelper.DeleteCustomProductionLineProfile(cachedInfo_.groupName, productionLine);
            string tmpGroupName = cachedInfo_.groupName;

            ResetCache();
            SelectGroup(tmpGroupName);

            return ret;
        }

        public bool SetDeviceProfile(ProductionLineGroup group, ProductionLine productionLine, 
            XmlDocument docDeviceProfile, 
            PrinterDriver.UpdateMode updateMode)
        {
            bool ret = DeviceProfileHelper.SetDeviceProfile(group, productionLine, docDeviceProfile,
                    updateMode);

            // Only Write mode resets the cache; other modes leave cached data in place. The group
            // reselected comes from the group argument, so after a write that group is the
            // selected one even if another was selected before.
            if (updateMode == PrinterDriver.UpdateMode.Write)
            {
                ResetCache();
                SelectGroup(group.GroupName);
            }
            return ret;
        }

        
        // finer detail is in DeviceProfileHelper.
        private struct CachedInfo
        {
            /// <summary>
            /// Empty means no group is selected; the methods that fetch group data or device
            /// profile info skip the fetch in that state.
            /// </summary>
            public string groupName;
            public string remoteGroupName;
            public bool isGroupNameSealed;
            public XmlNode nodeGroupData;
            public XmlDocument docDeviceProfileInfo;
            /// <summary>
            /// Keys come from _MakeDeviceInfoKey; values are device profiles serialized to strings.
            /// </summary>
            public Dictionary<string, string> deviceInfo;
            /// <summary>
            /// Keys come from _MakeProfileInfoKey. A null document from LoadProfile is stored too
            /// and returned on later calls without loading again.
            /// </summary>
            public Dictionary<string, XmlDocument> profileInfo;
        }

        /// <summary>
        /// CachedInfo is a struct stored in this field, so the methods assign its members on the
        /// field itself; copying it to a local and changing that would leave the cache untouched.
        /// </summary>
        private CachedInfo cachedInfo_ = new CachedInfo
            {
                groupName = "",
                remoteGroupName = "",
                isGroupNameSealed = false,
                nodeGroupData = null,
                docDeviceProfileInfo = null,
                deviceInfo = new Dictionary<string, string>(),
                profileInfo = new Dictionary<string, XmlDocument>()
            };

        /// <summary>
        /// Clears the selected group and all cached data, replacing the dictionaries with new ones,
        /// but leaves remoteGroupName and isGroupNameSealed as they are.
        /// </summary>
        public void ResetCache()
        {
            cachedInfo_.groupName = "";
            cachedInfo_.nodeGroupData = null;
            cachedInfo_.docDeviceProfileInfo = null;
            cachedInfo_.deviceInfo = new Dictionary<string, string>();
            cachedInfo_.profileInfo = new Dictionary<string, XmlDocument>();
        }

        /// <summary>
        /// Builds keys such as "LineName:3" from the line's internal display name and the device
        /// id, so the same device id on two lines gets two separate entries.
        /// </summary>
        private string _MakeDeviceInfoKey(ProductionLine productionLine, int deviceId)
        {
            string internalProductionLineDisplayName =
                DeviceProfileHelper.GetInternalProductionLineDisplayName(productionLine);
            string key = internalProductionLineDisplayName + ":" + deviceId.ToString();
            return key;
        }

        /// <summary>
        /// A null and an empty hardware type give the same empty suffix, so ("P", null) and ("P",
        /// "") share the key "P:".
        /// </summary>
        private string _MakeProfileInfoKey(string profileName, string hardwareType)
        {
            string key = profileName + ":" + (string.IsNullOrEmpty(hardwareType)
                    ? "" : hardwareType);

            return key;
        }

        /// <summary>
        /// Returns the data node from a group, which includes the line types, line names and devices
        /// with profiles.
        /// </summary>
        /// <returns></returns>
        private XmlNode _GetGroupData()
        {
            // Loads the group's data node once and keeps it until ResetCache. With no group
            // selected it returns the cached value, which is null after a reset. A null result
            // from DeviceProfileHelper is stored as null, so the next call fetches again.
            XmlNode nodeRet = null;

            if (cachedInfo_.nodeGroupData == null && !string.IsNullOrEmpty(cachedInfo_.groupName))
            {
                nodeRet = DeviceProfileHelper.GetDataNodeFromGroup(cachedInfo_.groupName);
                cachedInfo_.nodeGroupData = nodeRet;
            }
            else
            {
                nodeRet = cachedInfo_.nodeGroupData;
            }
            
            return nodeRet;
        }

        /// <summary>
        /// Returns the outer XML of the last production_line element directly under a root named
        /// group, with both names compared case-insensitively. It returns null when there is no
        /// group data or no such element. Exceptions are logged and also give null.
        /// </summary>
        private string _GetGroupDataAsString()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();
            string sRet = null;
            
            try
            {
                XmlNode nodeGroupData = _GetGroupData();

                if (nodeGroupData != null && StringTools.IsEqualNoCase(nodeGroupData.Name, "group"))
                {
                    foreach (XmlNode node in nodeGroupData.ChildNodes)
                    {
                        if (node.NodeType == XmlNodeType.Element
                                && StringTools.IsEqualNoCase(node.Name, "production_line"))
                        {
                            sRet = node.OuterXml;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.svLogError(ex.Message);
            }
            return sRet;
        }

    
        public XmlDocument GetDeviceProfileInfo(string groupName)
        {
            XmlDocument ret = null;

            // _deviceInfoData.xml contains the state of devices communicating.
            // Caching is not compatible with the network communication, since we would operate with possibly old data from device object.
            cachedInfo_.docDeviceProfileInfo = null;

            // Because the field was just cleared, this queries again whenever a group is selected
            // and returns null when none is.
            if (cachedInfo_.docDeviceProfileInfo == null && !string.IsNullOrEmpty(cachedInfo_.groupName))
            {
                ret = DeviceProfileHelper.QueryDeviceProfileInfo(cachedInfo_.groupName);
                cachedInfo_.docDeviceProfileInfo = ret;
            }
            else
            {
                ret = cachedInfo_.docDeviceProfileInfo;
            }
            return ret;
        }

        // groupName is a redundant information. The Parameter is there so the classes can be used without
        // instances in the future
        public string GetDeviceProfile(string groupName, ProductionLine productionLine, int deviceId)
        {
            // Returns an empty string, not null, when DeviceProfileHelper finds no profile. That
            // miss is not cached, so the next call queries again.
            string ret = "";

            string key = _MakeDeviceInfoKey(productionLine, deviceId);
            if (!cachedInfo_.deviceInfo.ContainsKey(key))
            {
                XmlDocument doc = DeviceProfileHelper.GetDeviceProfile(cachedInfo_.groupName,
                    productionLine, deviceId);

                if (doc != null)
                {
                    ret = StringTools.XmlToString(doc);
                    cachedInfo_.deviceInfo[key] = ret;
                }
            }
            else
            {
                ret = cachedInfo_.deviceInfo[key];
            }
           
            return ret;
        }

        public void UpdateDeviceProfile(string groupName, ProductionLine productionLine, int deviceId)
        {
            // Drops any cached string for the device and fetches it again at once. If the fetch
            // returns null, the entry stays absent and GetDeviceProfile will query on its next
            // call.
            string key = _MakeDeviceInfoKey(productionLine, deviceId);

            if (cachedInfo_.deviceInfo.ContainsKey(key))
            {
                cachedInfo_.deviceInfo.Remove(key);
            }

            XmlDocument devProfile = DeviceProfileHelper.GetDeviceProfile(
                    cachedInfo_.groupName, productionLine, deviceId);

            if (devProfile != null)
            {
                cachedInfo_.deviceInfo[key] = StringTools.XmlToString(devProfile);
            }
        }

        private XmlDocument _GetProfileInfo(string profileName, string hardwareType)
        {
            XmlDocument retDoc;
            
            // The cached document itself is returned, so every caller loading the same key gets
            // the same object; changes one caller makes to it show up in later loads.
            string key = _MakeProfileInfoKey(profileName, hardwareType);
            if (!cachedInfo_.profileInfo.ContainsKey(key))
            {
                retDoc = DeviceProfileHelper.LoadProfile(profileName, hardwareType);
                cachedInfo_.profileInfo[key] = retDoc;
            }
            else
            {
                retDoc = cachedInfo_.profileInfo[key];
            }
            return retDoc;
        }

        public bool IsLineInGroup(string groupName, string productionLineName)
        {
            // Both line checks use the cached group data node, so they see the group as it was
            // when last loaded.
            return DeviceProfileHelper.IsLineInGroup(_GetGroupData(), productionLineName);
        }

        public bool IsLineIdInGroup(string groupName, string lineId)
        {
            return DeviceProfileHelper.IsLineIdInGroup(_GetGroupData(), lineId);
        }
    }
}
