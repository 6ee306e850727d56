using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using WELVIVO;
using WelviVik.Logging;

// Driver commands of DeviceProfileHelper (each a <command name=".." attr../>; "ok" = any reply
// that is no <error_output>):
//   get_data_from_group      group                    -> <group name [remote_name] [is_name_sealed]>
//                                                         <production_line name [remote_ip]><devices device_id [begin_group_of]>
//                                                         <device hardware_type [port]/></devices>...</production_line>
//                                                         <lines>LINE...</lines></group>
//   set_lines_to_group       group remote_name is_name_sealed; <lines>LINE...</lines>   -> ok
//   query_device_profile_info group                   -> <lines><line display_name has_custom_profile="true|false"/>...</lines>
//   get_device_profile       group line device_id     -> <device_profile [device_id]>...</device_profile>
//   set_device_profile       group line device_id; <device_profile>...</device_profile> -> ok
//   delete_custom_profile    group line               -> ok
//   restore_group_profile    group                    -> ok
//   load_profile             file_name [hardware_type] (PrinterDriver.MakeLoadProfileCommandString)
//                            %Material -> <materials><material name><device_profile>...</device_profile></material>...</materials>
//                            %Layout   -> <device_profile>...</device_profile>
// LINE = <line [line_id] display_name [remote_ip]><printers><printer device_id port [port_number]
//        hardware_type [begin_group_of] [active="false"]/>...</printers></line>, as get_all_lines.
// "line" is a line's display name, or "<Default>" for the group profile (the "*" line).
namespace WelviVik.Driver
{
    /// <summary>
    /// Reads and writes groups, their lines and the device profiles of a group through the driver.
    /// </summary>
    public static class DeviceProfileHelper
    {
        /// <summary>
        /// The &lt;group&gt; node of the group, or null when the driver has none.
        /// </summary>
        public static XmlNode GetDataNodeFromGroup(string groupName)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("group", groupName);
            XmlDocument doc = SdkHelper.Instance.CallDriver("get_data_from_group", args).DocResult;
            return doc == null ? null : doc.DocumentElement;
        }

        /// <summary>
        /// node is a &lt;group&gt; or a &lt;lines&gt; node. Without a line name (or for "*") the
        /// group's device types are returned, else the devices of that line; empty when not found.
        /// </summary>
        public static IList<Device> GetDevicesFromProductionLineDisplayName(XmlNode node, string productionLineDisplayName)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            IList<Device> devices = new List<Device>();
            if (node == null)
            {
                return devices;
            }
            if (productionLineDisplayName == null || productionLineDisplayName == PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME)
            {
                foreach (XmlElement nodeDevices in node.SelectNodes("production_line/devices"))
                {
                    XmlElement nodeDevice = nodeDevices.SelectSingleNode("device") as XmlElement;
                    Device device = new Device();
                    device.DeviceId = _ToInt(nodeDevices.GetAttribute("device_id"), Device.INVALID_DEVICE_ID);
                    device.BeginGroupOf = _ToInt(nodeDevices.GetAttribute("begin_group_of"), 0);
                    device.HardwareType = nodeDevice == null ? "" : nodeDevice.GetAttribute("hardware_type");
                    device.NativePort = nodeDevice == null ? "" : nodeDevice.GetAttribute("port");
                    devices.Add(device);
                }
                return devices;
            }
            foreach (XmlElement nodeLine in _GetLineNodes(node))
            {
                if (nodeLine.GetAttribute("display_name") == productionLineDisplayName)
                {
                    return _GetDevicesOfLine(nodeLine);
                }
            }
            return devices;
        }

        /// <summary>
        /// The lines of a &lt;group&gt; (or &lt;lines&gt;) node; empty for null.
        /// </summary>
        public static IList<ProductionLine> GetProductionLinesFromXml(XmlNode node)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            IList<ProductionLine> lines = new List<ProductionLine>();
            if (node == null)
            {
                return lines;
            }
            string lineType = GetProductionLineTypeFromGroup(node);
            foreach (XmlElement nodeLine in _GetLineNodes(node))
            {
                ProductionLine line = new ProductionLine();
                line.LineId = nodeLine.HasAttribute("line_id") ? nodeLine.GetAttribute("line_id") : null;
                line.DisplayName = nodeLine.GetAttribute("display_name");
                line.RemoteIp = nodeLine.HasAttribute("remote_ip") ? nodeLine.GetAttribute("remote_ip") : null;
                line.ProductionLineType = lineType;
                line.Devices = _GetDevicesOfLine(nodeLine);
                lines.Add(line);
            }
            return lines;
        }

        public static string GetProductionLineTypeFromGroup(XmlNode node)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            XmlNode attr = node == null ? null : node.SelectSingleNode("production_line/@name");
            return attr == null ? null : attr.Value;
        }

        /// <summary>
        /// Null for a local group.
        /// </summary>
        public static string GetRemoteIpFromGroup(XmlNode node)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            XmlNode attr = node == null ? null : node.SelectSingleNode("production_line/@remote_ip");
            return (attr == null || attr.Value.Length == 0) ? null : attr.Value;
        }

        /// <summary>
        /// Replaces the lines of the group. Lines without LineId get one from the driver.
        /// </summary>
        public static bool SetLinesToGroup(string groupName, string remoteGroupName, bool isGroupNameSealed, IList<ProductionLine> productionLines)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            XmlDocument doc = new XmlDocument();
            XmlElement nodeLines = (XmlElement)doc.AppendChild(doc.CreateElement("lines"));
            foreach (ProductionLine line in productionLines)
            {
                XmlElement nodeLine = (XmlElement)nodeLines.AppendChild(doc.CreateElement("line"));
                if (!string.IsNullOrEmpty(line.LineId))
                {
                    nodeLine.SetAttribute("line_id", line.LineId);
                }
                nodeLine.SetAttribute("display_name", line.DisplayName);
                if (!string.IsNullOrEmpty(line.RemoteIp))
                {
                    nodeLine.SetAttribute("remote_ip", line.RemoteIp);
                }
                XmlNode nodePrinters = nodeLine.AppendChild(doc.CreateElement("printers"));
                foreach (Device device in line.Devices)
                {
                    XmlElement nodePrinter = (XmlElement)nodePrinters.AppendChild(doc.CreateElement("printer"));
                    nodePrinter.SetAttribute("device_id", device.DeviceId.ToString());
                    nodePrinter.SetAttribute("port", device.NativePort ?? "");
                    nodePrinter.SetAttribute("port_number", device.PortNumber ?? Device.NO_PORT_NUMBER);
                    nodePrinter.SetAttribute("hardware_type", device.HardwareType ?? "");
                    if (device.BeginGroupOf > 0)
                    {
                        nodePrinter.SetAttribute("begin_group_of", device.BeginGroupOf.ToString());
                    }
                    if (!device.IsActive)
                    {
                        nodePrinter.SetAttribute("active", "false");
                    }
                }
            }
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("group", groupName);
            args.Add("remote_name", remoteGroupName ?? "");
            args.Add("is_name_sealed", isGroupNameSealed ? "true" : "false");
            return SdkHelper.Instance.CallDriver("set_lines_to_group", args, doc.OuterXml).ErrorCode == 0;
        }

        /// <summary>
        /// Sets the group profile back to the driver's default.
        /// </summary>
        public static bool RestoreGroupProfile(string groupName)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("group", groupName);
            return SdkHelper.Instance.CallDriver("restore_group_profile", args).ErrorCode == 0;
        }

        /// <summary>
        /// Drops the line's own profile, so the line uses the group profile again.
        /// </summary>
        public static bool DeleteCustomProductionLineProfile(string groupName, ProductionLine productionLine)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("group", groupName);
            args.Add("line", GetInternalProductionLineDisplayName(productionLine));
            return SdkHelper.Instance.CallDriver("delete_custom_profile", args).ErrorCode == 0;
        }

        /// <summary>
        /// Stores the profile of the device named by the profile's device_id (1 when missing) for
        /// the line, or for the group with the "*" line. ReadOnly stores nothing.
        /// </summary>
        public static bool SetDeviceProfile(ProductionLineGroup group, ProductionLine productionLine, XmlDocument docDeviceProfile, PrinterDriver.UpdateMode updateMode)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            if (group == null || docDeviceProfile == null || docDeviceProfile.DocumentElement == null)
            {
                return false;
            }
            if (updateMode != PrinterDriver.UpdateMode.Write)
            {
                return true;
            }
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("group", group.GroupName);
            args.Add("line", GetInternalProductionLineDisplayName(productionLine));
            args.Add("device_id", _ToInt(docDeviceProfile.DocumentElement.GetAttribute("device_id"), 1).ToString());
            return SdkHelper.Instance.CallDriver("set_device_profile", args, docDeviceProfile.DocumentElement.OuterXml).ErrorCode == 0;
        }

        /// <summary>
        /// "&lt;Default&gt;" (the group profile) for the "*" line or none, else the display name.
        /// </summary>
        public static string GetInternalProductionLineDisplayName(ProductionLine productionLine)
        {
            return (productionLine == null || productionLine.DisplayName == PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME)
                ? PrinterDriver.DEFAULT_PROFILE_NAME : productionLine.DisplayName;
        }

        public static XmlDocument QueryDeviceProfileInfo(string groupName)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("group", groupName);
            return SdkHelper.Instance.CallDriver("query_device_profile_info", args).DocResult;
        }

        /// <summary>
        /// The profile that applies to the device of the line (its own, else the group's); its
        /// root carries device_id, which SetDeviceProfile sends back.
        /// </summary>
        public static XmlDocument GetDeviceProfile(string groupName, ProductionLine productionLine, int deviceId)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("group", groupName);
            args.Add("line", GetInternalProductionLineDisplayName(productionLine));
            args.Add("device_id", deviceId.ToString());
            XmlDocument doc = SdkHelper.Instance.CallDriver("get_device_profile", args).DocResult;
            if (doc != null && doc.DocumentElement != null)
            {
                doc.DocumentElement.SetAttribute("device_id", deviceId.ToString());
            }
            return doc;
        }

        /// <summary>
        /// profileName is a file or "%Material" / "%Layout"; hardwareType may be empty.
        /// </summary>
        public static XmlDocument LoadProfile(string profileName, string hardwareType)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            string command = PrinterDriver.MakeLoadProfileCommandString(profileName, hardwareType);
            return command.Length == 0 ? null : SdkHelper.Instance.CallDriverCommandString(command).DocResult;
        }

        public static bool IsLineInGroup(XmlNode node, string productionLineDisplayName)
        {
            return _FindLine(node, "display_name", productionLineDisplayName);
        }

        public static bool IsLineIdInGroup(XmlNode node, string lineId)
        {
            return _FindLine(node, "line_id", lineId);
        }

        private static bool _FindLine(XmlNode node, string attributeName, string value)
        {
            if (node != null)
            {
                foreach (XmlElement nodeLine in _GetLineNodes(node))
                {
                    if (nodeLine.HasAttribute(attributeName) && nodeLine.GetAttribute(attributeName) == value)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static XmlNodeList _GetLineNodes(XmlNode node)
        {
            return node.SelectNodes(StringTools.IsEqualNoCase(node.Name, "lines") ? "line" : "lines/line");
        }

        private static IList<Device> _GetDevicesOfLine(XmlElement nodeLine)
        {
            IList<Device> devices = new List<Device>();
            foreach (XmlElement nodePrinter in nodeLine.SelectNodes("printers/printer"))
            {
                Device device = new Device();
                device.DeviceId = _ToInt(nodePrinter.GetAttribute("device_id"), Device.INVALID_DEVICE_ID);
                device.BeginGroupOf = _ToInt(nodePrinter.GetAttribute("begin_group_of"), 0);
                device.HardwareType = nodePrinter.GetAttribute("hardware_type");
                device.NativePort = nodePrinter.GetAttribute("port");
                device.PortNumber = nodePrinter.HasAttribute("port_number") ? nodePrinter.GetAttribute("port_number") : Device.NO_PORT_NUMBER;
                device.IsActive = nodePrinter.GetAttribute("active") != "false";
                devices.Add(device);
            }
            return devices;
        }

        private static int _ToInt(string text, int defaultValue)
        {
            int value;
            return Int32.TryParse(text, out value) ? value : defaultValue;
        }
    }
}
