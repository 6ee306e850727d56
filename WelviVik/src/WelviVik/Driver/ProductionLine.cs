/*
 * Models one production line (its id, type, remote IP, display name, custom-profile flag and
 * device list) and matches it against the lines the printer driver reports. ProductionLineFactory
 * builds an unnamed, id-less line from a group's device types. The comparison methods work on the
 * in-memory lists, while GetLineWithSameConfiguration fetches every line from the driver and
 * returns the first whose printers match this line's active devices.
 * TrySetLineNameAndIdFromLineWithSameConfiguration and GetLineIdOfLineWithSameConfiguration both
 * build on that lookup.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using WELVIVO;

using WelviVik.Logging;
namespace WelviVik.Driver
{
    public class ProductionLineFactory
    {
        /// <summary>
        /// LineId and RemoteIp are left null, so a factory-made line only gets an id once it is
        /// matched or saved elsewhere.
        /// </summary>
        public static ProductionLine GetNewProductionLine(ProductionLineGroup group)
        {
            ProductionLine productionLine = new ProductionLine();
            productionLine.ProductionLineType = group.ProductionLineType;
            foreach (Device dev in group.DeviceTypes)
            {
                productionLine.Devices.Add(dev.Clone(Device.CloneType.DeviceTypeOnly));    // copy hardware type and native port, but not active states.
            }
            // assign a new name
            productionLine.DisplayName = group.GetSuggestedNewProductionLineDisplayName();

            return productionLine;
        }
    }

    public class ProductionLine
    {
        #region Private_Members
        string lineId_;
        string productionLineType_;         // the XML production line type
        private string remoteIp_;           // get_lines returns this in XML lines/line[@remote_ip=xx]
        private string displayName_;
        private bool hasCustomProfile_;

        IList<Device> devices_ = new List<Device>();
        #endregion

        #region Public_Properties
        public string LineId
        {
            get { return lineId_; }
            set { lineId_ = value; }
        }

        public string ProductionLineType
        {
            get { return productionLineType_; }
            set { productionLineType_ = value; }
        }

        public string RemoteIp {
            get { return remoteIp_; }
            set { remoteIp_ = value; }
        }

        /// <summary>
        /// Name the user should see.
        /// </summary>
        public string DisplayName
        {
            get { return displayName_; }
            set { displayName_ = value; }
        }

        public bool HasCustomProfile
        {
            get { return hasCustomProfile_; }
            set { hasCustomProfile_ = value; }
        }

        public IList<Device> Devices { get { return devices_; } set { devices_ = value; }
        }
        #endregion

        public ProductionLine Clone()
        {
            return new ProductionLine().CopyFrom(this);
        }
        /// <summary>
        /// Scalar fields are copied directly, and devices_ becomes a new list of per-device clones,
        /// so adding to or removing from this list never changes src's list. It returns this so
        /// Clone can chain it onto a fresh instance.
        /// </summary>
        public ProductionLine CopyFrom(ProductionLine src)
        {
            lineId_ = src.lineId_;
            productionLineType_ = src.productionLineType_;
            remoteIp_ = src.remoteIp_;
            DisplayName = src.DisplayName;
            HasCustomProfile = src.HasCustomProfile;

            devices_ = new List<Device>();
            foreach (Device device in src.devices_)
            {
                devices_.Add(device.Clone(Device.CloneType.Device));
            }
            return this;
        }

        /// <summary>
        /// Both the display name and the type must match, ignoring case. A matching name with a
        /// different type gives false.
        /// </summary>
        public bool compareNames(ProductionLine productionLine)
        {
            SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            log.svLogScope();

            bool retVal = false;
            if (StringTools.IsEqualNoCase(DisplayName, productionLine.DisplayName) 
                && StringTools.IsEqualNoCase(ProductionLineType, productionLine.ProductionLineType))
            {
                retVal = true;
            }
            return retVal;

        }

        /// <summary>
        /// Walks the argument's device list by index and reads this line's device at the same
        /// index, so this line must have at least as many devices. A pair counts when port number
        /// and active state agree and this device's native port is COM, LAN or printer, or when
        /// both native ports are USB. For example, with two devices on port "1", both active, the
        /// first COM and the second USB against LAN, the count is 1 of 2 and the result is false.
        /// An empty argument list gives true.
        /// </summary>
        public bool hasEqualDevicePorts(ProductionLine productionLine)
        {
            SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            log.svLogScope();

            int devicePortCount = 0;

            for (int i = 0; i < productionLine.devices_.Count; i++)
            {
                if (StringTools.IsEqualNoCase(devices_[i].PortNumber,
                    productionLine.devices_[i].PortNumber) &&
                    devices_[i].IsActive == productionLine.devices_[i].IsActive)
                {
                    if (StringTools.IsEqualNoCase(devices_[i].NativePort, Device.NATIVE_PORT_COM) ||
                        StringTools.IsEqualNoCase(devices_[i].NativePort, Device.NATIVE_PORT_LAN) ||
                        StringTools.IsEqualNoCase(devices_[i].NativePort, Device.NATIVE_PORT_PRINTER))
                        devicePortCount++;
                    else if (StringTools.IsEqualNoCase(devices_[i].NativePort, Device.NATIVE_PORT_USB)
                        && StringTools.IsEqualNoCase(devices_[i].NativePort, productionLine.devices_[i].NativePort))
                        devicePortCount++;
                }
            }

            bool retVal = false;
            if (devicePortCount == productionLine.devices_.Count)
                retVal = true;

            return retVal;
        }



        /// <summary>
        /// Returns the matched line's line_id attribute, or null when no driver line matches.
        /// </summary>
        public string GetLineIdOfLineWithSameConfiguration()
        {
            string lineIdOfLineWithSameConfiguration = null;
            XmlNode lineWithSameConfiguration = GetLineWithSameConfiguration();
            if (lineWithSameConfiguration != null)
                lineIdOfLineWithSameConfiguration = lineWithSameConfiguration.Attributes["line_id"].Value;
            return lineIdOfLineWithSameConfiguration;
        }

        public XmlNode GetLineWithSameConfiguration()
        {
            XmlNode lineWithSameConfiguration = null;
            XmlDocument xmlLines = PrinterDriver.GetAllLines(null);
            // Only active devices take part in the match, so inactive devices in devices_ are
            // ignored.
            int activeDeviceCount = _GetActiveDeviceCount(devices_);
            try
            {
                // Find all lines which have the same printers' configuration:
                XmlNodeList lines = xmlLines.SelectNodes("/lines/line");
                foreach (XmlNode nodeLine in lines)
                {
                    XmlNodeList nodePrinters = nodeLine.SelectNodes("printers/printer");
                    // A candidate needs exactly as many printers as there are active devices.
                    // Together with the per-device check below, this makes the match one-to-one.
                    if (nodePrinters.Count != activeDeviceCount)
                        continue;
                    // Found a candidate line. Now check every active device to see if ports and type match:
                    bool isSameConfiguration = false;
                    // With no active devices isSameConfiguration stays false, so no line matches, not
                    // even one without printers.
                    for (int i = 0; i < devices_.Count; i++)
                    {
                        Device device = devices_[i];
                        if (!device.IsActive)
                            continue;

                        isSameConfiguration = false;
                        // The device id goes into the XPath unquoted, so it is compared as a
                        // number against the device_id attribute.
                        XmlNode node = nodeLine.SelectSingleNode("printers/printer[@device_id=" + device.DeviceId + "]");
                        if (node != null)
                        {
                            XmlAttribute attrRemoteIp = node.Attributes["remote_ip"];
                            // The native port and hardware type must match. The port number is
                            // compared only when the device does not use another device's port.
                            if ((node.Attributes["port"].Value == device.NativePort) &&
                                ((device.UsesPortOfOtherDevice() || (node.Attributes["port_number"].Value == device.PortNumber)) &&
                                (node.Attributes["hardware_type"].Value == device.HardwareType)))
                            {
                                // A printer with a remote_ip attribute matches only when that
                                // value equals this line's RemoteIp. A printer without the
                                // attribute accepts any RemoteIp.
                                if (attrRemoteIp != null) { 
                                    if(attrRemoteIp.Value == RemoteIp)
                                        isSameConfiguration = true;
                                } else {
                                    isSameConfiguration = true;
                                }
                            }
                        }
                        // The first active device that fails ends the check for this candidate,
                        // and the loop moves on to the next line.
                        if (isSameConfiguration == false)
                            break;
                    }
                    if (isSameConfiguration == true)
                    {
                        lineWithSameConfiguration = nodeLine;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Any exception, such as a null document or a missing port attribute, is swallowed
            // before a match is recorded, so the caller then gets null.
            return lineWithSameConfiguration;
        }

        private static int _GetActiveDeviceCount(IList<Device> devices)
        {
            int activeDeviceCount = 0;
            foreach (Device dev in devices)
            {
                if (dev.IsActive)
                    activeDeviceCount++;
            }
            return activeDeviceCount;
        }

        /// <summary>
        /// DisplayName and LineId are cleared first, so when no line matches both end up null
        /// instead of keeping their earlier values.
        /// </summary>
        public bool TrySetLineNameAndIdFromLineWithSameConfiguration()
        {
            XmlNode productionLine = GetLineWithSameConfiguration();
            bool identical = (productionLine != null);
            DisplayName = null;
            LineId = null;
            if (identical)
            {
                DisplayName = productionLine.Attributes["display_name"].Value;
                LineId = productionLine.Attributes["line_id"].Value;
            }
            return identical;
        }

        /// <summary>
        /// Determines the hasCustomProfile Flag (this estimates existance of a non native profile).
        /// </summary>
        /// <returns>true if it has a custom profile.</returns>
        public bool QueryHasCustomProfile(ProductionLineProfileCache profileCache, string groupName)
        {
            // The lookup uses the display name, and the result is only returned: hasCustomProfile_
            // is not updated here.
            return PrinterDriver.QueryHasCustomProfile(profileCache, groupName, displayName_);
        }

    } // ProductionLine
} // namespace
