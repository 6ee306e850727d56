/*
 * Keeps a copy of the production line configuration XML returned by the driver call
 * "get_production_lines_configuration" and answers wizard queries on it with XPath. Each line
 * marked show='false' is removed on load. One instance is created on first access and loads the
 * document in its constructor. GetPossibleSingleDeviceProductionLines, GetPossibleNativePortTypes
 * and GetDefaultHardwareType reload before querying, while the other lookups read the last loaded
 * copy. Lines are matched by their name attribute, device slots by device_id, devices by
 * hardware_type or branded_hardware_type, and ports by name.
 */
using WelviVik.Driver;
using WELVIVO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    public class VisibleProductionLineTypes
    {
        private static VisibleProductionLineTypes instance = null;
        /// <summary>
        /// Replaced entirely on every refresh; methods that do not refresh see whatever the last
        /// refresh loaded.
        /// </summary>
        private XmlDocument docProductionLinesConfiguration_;

        private VisibleProductionLineTypes()
        {
            RefreshProductionLineConfiguration();
        }

        public static VisibleProductionLineTypes Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new VisibleProductionLineTypes();
                }
                return instance;
            }
        }

        public void RefreshProductionLineConfiguration()
        {
            docProductionLinesConfiguration_ = SdkHelper.Instance.CallDriver("get_production_lines_configuration", null, null).DocResult;
            // The filter matches show='false' exactly, so other spellings stay in the document.
            // Because hidden lines are removed here, no query below returns them.
            var lineNodes = docProductionLinesConfiguration_.SelectNodes("/production_lines/production_line[@show='false']");
            foreach (XmlNode node in lineNodes)
            {
                node.ParentNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// Pairs a hardware display name with the standalone line type that offers it.
        /// </summary>
        public struct SingleDeviceProductionLine_t
        {
            public string hardwareTypeDisplayName;
            public string productionLineType;
        }

        /// <summary>
        /// Lists hardware usable on its own: devices in slot 1 of lines marked standalone='true',
        /// named by branded_hardware_type if present, else hardware_type. Each hardware appears
        /// once, tied to the first line in document order that lists it; e.g. if lines A and B both
        /// list X, only (X, A) is returned. Lines without a name attribute are skipped.
        /// </summary>
        public List<SingleDeviceProductionLine_t> GetPossibleSingleDeviceProductionLines()
        {
            var productionLines = new List<SingleDeviceProductionLine_t>();

            List<string> knownHardwares = new List<string>();
            
            RefreshProductionLineConfiguration();

            var singleProductionLines = docProductionLinesConfiguration_.SelectNodes("/production_lines/production_line[@standalone='true']");
            foreach (XmlNode singleProductionLine in singleProductionLines)
            {
                var productionLineTypeAttribute = singleProductionLine.Attributes["name"];
                if (productionLineTypeAttribute != null)
                {
                    var deviceNodes = singleProductionLine.SelectNodes("devices[@device_id='1']/device");
                    foreach (XmlNode deviceNode in deviceNodes)
                    {
                        var hardwareTypeAttribute = deviceNode.Attributes["branded_hardware_type"];
                        if (hardwareTypeAttribute == null)
                        {
                            hardwareTypeAttribute = deviceNode.Attributes["hardware_type"];
                        }
                        if (hardwareTypeAttribute != null && !knownHardwares.Contains(hardwareTypeAttribute.Value))
                        {
                            var singleHardwareProductionLine = new SingleDeviceProductionLine_t();
                            singleHardwareProductionLine.hardwareTypeDisplayName = hardwareTypeAttribute.Value;
                            singleHardwareProductionLine.productionLineType = productionLineTypeAttribute.Value;

                            productionLines.Add(singleHardwareProductionLine);
                            knownHardwares.Add(hardwareTypeAttribute.Value);
                        }
                    }
                }
            }
            return productionLines;
        }

        /// <summary>
        /// Collects port names for one device slot of a line, matching the device first by
        /// branded_hardware_type and then by hardware_type, and keeps the first occurrence of each
        /// name. E.g. LAN and USB from the branded match plus USB and COM from the other match give
        /// LAN, USB, COM.
        /// </summary>
        public List<string> GetPossibleNativePortTypes(string productionLineType, string hardwareType, int deviceId)
        {
            var nativePortTypes = new List<string>();
            RefreshProductionLineConfiguration();
            var productionLines = docProductionLinesConfiguration_.SelectNodes("/production_lines/production_line[@name='" + productionLineType + "']");
            foreach (XmlNode productionLine in productionLines)
            {
                var productionLineTypeAttribute = productionLine.Attributes["name"];
                if (productionLineTypeAttribute != null)
                {
                    var hwTypes = new string[] { "branded_hardware_type", "hardware_type" };
                    foreach (var hwType in hwTypes)
                    {
                        var portNodes = productionLine.SelectNodes("devices[@device_id='" + deviceId + "']/device[@" + hwType + "='" + hardwareType + "']/ports/port");
                        if (portNodes.Count > 0)
                        {
                            foreach (XmlNode portNode in portNodes)
                            {
                                // Each port element is read through its name attribute, which must
                                // be present.
                                var nativePortName = portNode.Attributes["name"].Value;
                                if (!nativePortTypes.Contains(nativePortName))
                                {
                                    nativePortTypes.Add(nativePortName);
                                }
                            }
                        }
                    }
                }
            }
            return nativePortTypes;
        }

        /// <summary>
        /// Null or empty input gives null. A type missing from the loaded document is returned
        /// unchanged as its own display name.
        /// </summary>
        public string GetDisplayNameFromType(string productionLineType)
        {
            string productionLineDisplayName = null;
            if (!string.IsNullOrEmpty(productionLineType))
            {
                var productionLine = docProductionLinesConfiguration_.SelectSingleNode("/production_lines/production_line[@name='" + productionLineType + "']");
                if (productionLine != null)
                {
                    productionLineDisplayName = productionLine.Attributes["display_name"].Value;
                }
                else
                {
                    productionLineDisplayName = productionLineType;
                }
            }
            return productionLineDisplayName;
        }

        /// <summary>
        /// Reverse of GetDisplayNameFromType, except that an unknown display name gives null rather
        /// than the input. The name goes through XmlHelper.XPathLiteral to form the XPath value.
        /// </summary>
        public string GetTypeFromDisplayName(string productionLineTypeDisplayName)
        {
            string productionLineType = null;
            if (!string.IsNullOrEmpty(productionLineTypeDisplayName))
            {
                var productionLine = docProductionLinesConfiguration_.SelectSingleNode("/production_lines/production_line[@display_name=" + XmlHelper.XPathLiteral(productionLineTypeDisplayName) + "]");
                if (productionLine != null)
                {
                    productionLineType = productionLine.Attributes["name"].Value;
                }
            }
            return productionLineType;
        }

        /// <summary>
        /// Returns display names in document order, one per remaining line; every line needs a
        /// display_name attribute.
        /// </summary>
        public string[] GetAllProductionLineTypeDisplayNames()
        {
            var productionLines = docProductionLinesConfiguration_.SelectNodes("/production_lines/production_line");
            var displayNames = new string[productionLines.Count];
            int counter = 0;
            foreach (XmlNode productionLine in productionLines)
            {
                displayNames[counter++] = productionLine.Attributes["display_name"].Value;
            }
            return displayNames;
        }

        /// <summary>
        /// Returns the names of the lines whose device slots map to kinds of device that
        /// ListTools.AreListContentsEqual finds equal to the required list. If a slot's device
        /// gives no hardware_type, the line is ruled out. A hardware type with no known kind is
        /// simply left out of the comparison.
        /// </summary>
        public List<string> GetProductionLineTypesMatchingKindOfDevices(IList<string> requiredKindOfDevices)
        {
            var result = new List<string>();
            var productionLines = docProductionLinesConfiguration_.SelectNodes("/production_lines/production_line");
            var kindOfDevices = new List<string>();

            foreach (XmlNode productionLine in productionLines)
            {
                var isMismatched = false;
                // The list is reused for every line, so it is cleared before each one.
                kindOfDevices.Clear();

                foreach (XmlNode deviceTypeNode in productionLine.SelectNodes("devices"))
                {
                    var hardwareType = XmlHelper.GetAttributeValue(deviceTypeNode, "device", "hardware_type", "");
                    if (string.IsNullOrEmpty(hardwareType))
                    {
                        isMismatched = true;
                        break;
                    }

                    var currentKindOfDevice = DeviceInfos.Instance.GetDeviceInfo(hardwareType);
                    if (currentKindOfDevice != null && !string.IsNullOrEmpty(currentKindOfDevice.kindOfDevice))
                    {
                        kindOfDevices.Add(currentKindOfDevice.kindOfDevice);
                    }
                }

                if (!isMismatched && ListTools.AreListContentsEqual(kindOfDevices, requiredKindOfDevices))
                {
                    result.Add(productionLine.Attributes["name"].Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the hardware type of the slot's device flagged default='true'
        /// (case-insensitive), otherwise the first device listed, or "" when the slot lists none.
        /// Reloads the configuration first.
        /// </summary>
        public string GetDefaultHardwareType(string productionLineType, int deviceId)
        {
            string defaultHardwareType = "";
            RefreshProductionLineConfiguration();
            var hardwareTypeNodes = docProductionLinesConfiguration_.SelectNodes("/production_lines/production_line[@name='" + productionLineType + "']/devices[@device_id='" + deviceId + "']/device");
            foreach (XmlNode hardwareTypeNode in hardwareTypeNodes)
            {
                var defaultAttr = hardwareTypeNode.Attributes["default"];
                if (defaultAttr != null &&
                    StringTools.IsEqualNoCase(defaultAttr.Value, "true"))
                {
                    // Both the default and the fallback read hardware_type, not
                    // branded_hardware_type.
                    defaultHardwareType = hardwareTypeNode.Attributes["hardware_type"].Value;
                    break;
                }
            }
            if (string.IsNullOrEmpty(defaultHardwareType) && hardwareTypeNodes.Count > 0)
            {
                defaultHardwareType = hardwareTypeNodes[0].Attributes["hardware_type"].Value;
            }
            return defaultHardwareType;
        }
    }
}
