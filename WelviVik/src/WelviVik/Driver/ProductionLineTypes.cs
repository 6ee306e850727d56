using System;
using System.Collections.Generic;
using System.Xml;

using WELVIVO;

using WelviVik.Logging;
namespace WelviVik.Driver
{
    /// <summary>
    /// Singleton class to manage production line types (production_lines.xml).
    /// </summary>
    public class ProductionLineTypes
    {
        static ProductionLineTypes instance;
        
        // general configuration of production lines as specified in production_lines.xml
        // see get_production_lines_configuration for response format
        XmlDocument docProductionLinesConfiguration_;

        /// <summary>
        /// Set to true to force a reload of the configuration on next access.
        /// </summary>
        private bool _isReloadRequired;

        /// <summary>
        /// The first Instance access already calls the driver to load the configuration.
        /// </summary>
        private ProductionLineTypes()
        {
            _isReloadRequired = true;
            RefreshProductionLineConfiguration();
        }

        public static ProductionLineTypes Instance {
              get {
                  if (instance == null) {
                      instance = new ProductionLineTypes();
                  }
                  return instance;
              }
        }

        public bool IsReloadRequired { get { return _isReloadRequired; } set { _isReloadRequired = value; } }

        /// <summary>
        /// Refreshes the production line configuration.
        /// </summary>
        public void RefreshProductionLineConfiguration()
        {
            SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            log.svLogScope();

            // The flag is cleared before the driver call. If the call throws, an earlier document
            // stays in use and is not reloaded until the flag is set again. With no document yet,
            // the null check retries.
            if (docProductionLinesConfiguration_ == null || _isReloadRequired == true)
            {
                _isReloadRequired = false;
                docProductionLinesConfiguration_ = SdkHelper.Instance.CallDriver(
                    "get_production_lines_configuration", null, null).DocResult;
            }
        }

        public struct SingleDeviceProductionLine_t {
            public string hardwareTypeDisplayName;
            public string productionLineType;
        }

        /// <summary>
        /// Collects the hardware types of all standalone production line types.
        /// </summary>
        /// <returns></returns>
        public IList<SingleDeviceProductionLine_t> GetPossibleSingleDeviceProductionLines()
        {
            SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            log.svLogScope();

            // Entries come only from device position 1 of standalone types. A hardware type listed
            // by several standalone types keeps only the first type in document order.
            IList<SingleDeviceProductionLine_t> retVal = new List<SingleDeviceProductionLine_t>();
            // Keep track of strings that are already in the list:
            IList<string> stringsInvolved = new List<string>();

            RefreshProductionLineConfiguration(); // Only does reloads if _isReloadRequired==true or docProductionLinesConfiguration_ not loaded.

            XmlNodeList standaloneNodes = docProductionLinesConfiguration_.SelectNodes(
                "/production_lines/production_line[@standalone='true']");

            foreach (XmlNode node in standaloneNodes)
            {
                XmlAttribute attrName = node.Attributes["name"];
                if (attrName != null)
                {

                    // Collect hardwareType from devices[@device_id=1]/device(@hardware_type)
                    XmlNodeList deviceNodes = node.SelectNodes(
                        "devices[@device_id='1']/device");
                    foreach (XmlNode deviceNode in deviceNodes)
                    {
                        XmlAttribute attrHardwareType = deviceNode.Attributes["branded_hardware_type"];

                        // A non-empty branded name takes precedence over the plain hardware_type.
                        if (attrHardwareType == null || string.IsNullOrEmpty(attrHardwareType.Value))
                        {
                            attrHardwareType = deviceNode.Attributes["hardware_type"];
                        }
                        // The duplicate check is case-sensitive and runs on the chosen name,
                        // branded or plain.
                        if ((attrHardwareType != null) && (!stringsInvolved.Contains(attrHardwareType.Value)))
                        {
                            SingleDeviceProductionLine_t elem = new SingleDeviceProductionLine_t();
                            elem.hardwareTypeDisplayName = attrHardwareType.Value;
                            elem.productionLineType = attrName.Value;
                            retVal.Add(elem);
                            stringsInvolved.Add(attrHardwareType.Value);
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Depending on the device and the current connection type get possible ports.
        /// </summary>
        /// <param name="productionLineType">the production line type name</param>
        /// <param name="hardwareType">e.g. Epson TM-T88IV (422)</param>
        /// <param name="deviceId">device "1" or "2"</param>
        /// <returns></returns>
        public IList<string> GetPossibleNativePortTypes(string productionLineType, string hardwareType, int deviceId)
        {
            SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            log.svLogScope();

            IList<string> retVal = new List<string>();
            RefreshProductionLineConfiguration ();   // Only does reloads if _isReloadRequired==true.

            // Names are placed inside single-quoted XPath literals, so they must not contain a
            // single quote.
            XmlNode node = docProductionLinesConfiguration_.SelectSingleNode ("/production_lines/production_line[@name='" + productionLineType + "']");
            if (node != null) {
                XmlAttribute attrName = node.Attributes ["name"];
                if (attrName != null) {
                    // Branded matches are read first, so their ports lead the list. A port found
                    // by both lookups appears once, at its first position.
                    string[] types = new[] {
                        "branded_hardware_type","hardware_type"
                    };
                    foreach (string type in types) {
                        XmlNodeList portNodes = node.SelectNodes ("devices[@device_id='" + deviceId + "']/device[@" + type + "='" + hardwareType + "']/ports/port");
                        if (0 != portNodes.Count) {
                            foreach (XmlNode portNode in portNodes) {
                                string name = portNode.Attributes ["name"].Value;
                                if (!retVal.Contains (name)) {
                                    retVal.Add (name);
                                }
                            }
                        }
                    }
                }
            }
            return retVal;
        }


        /// <summary>
        /// Get configuration XML for a given productionLineType.
        /// </summary>
        /// <param name="productionLineType">the production line type name</param>
        public XmlDocument GetProductionLineTypeConfiguration(string productionLineType)
        {
            // Returns a detached copy of the matching node, so edits do not reach the cached
            // configuration. Returns null for an unknown type.
            RefreshProductionLineConfiguration();
            XmlDocument xmlDoc = null;
            XmlNode node = docProductionLinesConfiguration_.SelectSingleNode(
                "production_lines/production_line[@name='"+productionLineType+"']");
            if (node != null)
            {
                xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(node.OuterXml);
            }
            return xmlDoc;
        }

        /// <summary>
        /// Gets the child nodes of the production line type with the given name.
        /// </summary>
        /// <param name="productionLineName">the production line type name</param>
        /// <returns>the child nodes of the matching production line, or null.</returns>
        public XmlNodeList GetDevicesForProductionLineType(string productionLineName)
        {
            SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            log.svLogScope();

            XmlNodeList retNodes = null;

            // Queries the driver on every call instead of using the cached document.
            XmlDocument productionLinesDoc = SdkHelper.Instance.CallDriver("get_production_lines_configuration", null, null).DocResult;
            if (productionLinesDoc != null && productionLinesDoc.DocumentElement != null)
            {
                XmlNode productionLinesNode = productionLinesDoc.DocumentElement;
                if (productionLinesNode != null && StringTools.IsEqualNoCase(productionLinesNode.Name, "production_lines"))
                {
                    foreach (XmlNode productionLineNode in productionLinesNode.ChildNodes)
                    {
                        if (XmlNodeType.Element == productionLineNode.NodeType 
                            && StringTools.IsEqualNoCase(productionLineNode.Name, "production_line")
                            && productionLineNode.Attributes != null)
                        {
                            XmlNode nameAttribute = productionLineNode.Attributes.GetNamedItem("name");

                            // The name is matched ignoring case, unlike the XPath lookups in this
                            // class. The loop does not stop, so the last matching element wins.
                            if (nameAttribute != null && StringTools.IsEqualNoCase(nameAttribute.Value, productionLineName))
                            {
                                retNodes = productionLineNode.ChildNodes;
                            }
                        }
                    }
                }
            }
            else
            {
                log.svLogError("get_production_lines_configuration failed");
            }

            return retNodes;
        }

        /// <summary>
        /// This function is supposed to return the user visible display name of a production line type identified by
        /// an XML profile name.
        /// </summary>
        /// <param name="productionLineType">Internal XML-based string identifier for device type recognized. </param>
        /// <returns>User visible name, or the type itself if it is not configured.</returns>
        public string GetDisplayNameFromType(string productionLineType)
        {
            string retVal = null;
            // Null or empty input returns null. An unknown type is returned unchanged.
            if (!string.IsNullOrEmpty(productionLineType))
            {
                RefreshProductionLineConfiguration();
                XmlNode node = docProductionLinesConfiguration_.SelectSingleNode(
                    "/production_lines/production_line[@name='" + productionLineType + "']");
                if (node != null)
                {
                    retVal = node.Attributes["display_name"].Value;
                }
                else
                {
                    retVal = productionLineType;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Maps a hardware type to its branded name or back: the toAttribute of the first device
        /// node whose fromAttribute is value and whose toAttribute is set, or value itself.
        /// </summary>
        internal string TranslateHardwareType(string value, string fromAttribute, string toAttribute)
        {
            RefreshProductionLineConfiguration();
            XmlNode node = (docProductionLinesConfiguration_ == null || string.IsNullOrEmpty(value)) ? null : docProductionLinesConfiguration_.SelectSingleNode(
                "/production_lines/production_line/devices/device[@" + fromAttribute + "=\"" + value + "\" and @" + toAttribute + "!='']/@" + toAttribute);
            return (node != null) ? node.Value : value;
        }
        /// <summary>
        /// This function returns the production line type identified by its user visible display name.
        /// </summary>
        /// <param name="productionLineTypeDisplayName">User visible name of the production line type.</param>
        /// <returns>Internal XML-based string identifier of the production line type, or null.</returns>
        public string GetTypeFromDisplayName(string productionLineTypeDisplayName)
        {
            string retVal = null;
            if (!string.IsNullOrEmpty(productionLineTypeDisplayName))
            {
                RefreshProductionLineConfiguration();
                // The match on display_name is exact and case-sensitive. Returns null when nothing
                // matches.
                XmlNode node = docProductionLinesConfiguration_.SelectSingleNode(
                    "/production_lines/production_line[@display_name=" + XmlHelper.XPathLiteral(productionLineTypeDisplayName) + "]");
                if (node != null)
                {
                    retVal = node.Attributes["name"].Value;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Useful for UI displays of available production line types
        /// </summary>
        /// <returns>the display names of all production line types.</returns>
        public String[] GetAllProductionLineTypeDisplayNames()
        {
            RefreshProductionLineConfiguration();
            // Names come in document order. Every production_line node must carry display_name.
            XmlNodeList productionLineTypeNodes = docProductionLinesConfiguration_.SelectNodes("/production_lines/production_line");
            String[] retVal = new String[productionLineTypeNodes.Count];
            int i = 0;
            foreach (XmlNode productionLineTypeNode in productionLineTypeNodes)
            {
                retVal[i++] = productionLineTypeNode.Attributes["display_name"].Value;
            }
            return retVal;
        }

        /// <summary>
        /// A beginGroupOf of 0 means the position does not start a group.
        /// </summary>
        public class DeviceTypeInfos
        {
            public int deviceId;
            public int beginGroupOf;
            public IList<string> hardwareTypes = new List<string>();
        }

        private DeviceTypeInfos _GetHardwareTypesForProductionLineTypeAtPosition(string productionLineType,
          int deviceId)
        {
            RefreshProductionLineConfiguration();
            DeviceTypeInfos devTypeInfos = new DeviceTypeInfos();
            XmlNode node = docProductionLinesConfiguration_.SelectSingleNode(
                "/production_lines/production_line[@name='" + productionLineType + "']/devices[@device_id='" + deviceId + "']");
            if (node != null)
            {
                devTypeInfos.deviceId = deviceId;

                // A missing or unparsable begin_group_of leaves beginGroupOf at 0, so the caller
                // steps by one.
                XmlNode attribute = node.Attributes.GetNamedItem("begin_group_of");
                bool groupingPossible = (attribute != null);
                if (groupingPossible)
                {
                    // a device can group several following devices into a group
                    try
                    {
                        devTypeInfos.beginGroupOf = Int32.Parse(attribute.Value);
                    }
                    catch (Exception)
                    { }
                }

                XmlNodeList deviceNodes = node.SelectNodes("device");

                foreach (XmlNode deviceNode in deviceNodes)
                {
                    devTypeInfos.hardwareTypes.Add(deviceNode.Attributes["hardware_type"].Value);
                }
            }
            // When the position does not exist, the result has no hardware types and deviceId
            // stays 0. The caller takes that as the end of the list.
            return devTypeInfos;
        }
        
        /// <summary>
        /// Depending on the device position (devices[@device_id]) find out associated hardware types.
        /// We iterate over all devices[@device_id] until we find one that has no devices[@device_id]/device child.
        /// Then there are no more devices.
        /// </summary>
        /// <remarks>
        /// There may be several devices grouped into a single device description.
        /// </remarks>
        /// <param name="productionLineType">the production line type name</param>
        /// <returns>a set of hardware type descriptions.</returns>
        public IList<DeviceTypeInfos> GetDevicesTypesForProductionLineType(string productionLineType)
        {
            int currentDeviceId = 1;
            IList<DeviceTypeInfos> ret = new List<DeviceTypeInfos>();
            while (true)
            {
                DeviceTypeInfos devTypeInfos = _GetHardwareTypesForProductionLineTypeAtPosition(productionLineType, currentDeviceId);
                if (devTypeInfos.hardwareTypes.Count == 0)
                {
                    break;
                }
                ret.Add(devTypeInfos);
                // Grouped positions are skipped. Position 1 with begin_group_of 3 makes position 4
                // the next one read, and 1 behaves like no grouping.
                currentDeviceId += (devTypeInfos.beginGroupOf == 0 ? 1 : devTypeInfos.beginGroupOf);
            }
            return ret;
        }

    }
} // namespace
