/*
 * Wraps the printer driver's named commands in static methods for the WinForms UI. Most methods
 * build a string-to-string argument dictionary, send it with an optional XML payload through
 * SdkHelper.Instance.CallDriver, and read the reply from DocResult, either from root-element
 * attributes or by XPath, or judge success by ErrorCode. Group add, delete and rename first wait
 * for the group to be idle, report failures with message boxes and raise Globals.Events
 * notifications on success. Profile, material and layout data are read through a
 * ProductionLineProfileCache that the caller passes in or GetGroupInfo creates. Encoder edits
 * fetch the full line list, change one line node in memory and send that node's children back.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using WELVIVO;
using WelviVik.Logging;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using WelviVik.Localization;

namespace WelviVik.Driver
{
    /// <summary>
    /// Holds only static entry points apart from one instance lookup; the private constructor stops
    /// code outside the class from creating instances.
    /// </summary>
    public class PrinterDriver
    {
        /// <summary>
        /// Root element name that LoadLayout treats as "no usable layout", so a reply with this
        /// root becomes null.
        /// </summary>
        public static readonly string ERROR_OUTPUT_TAG = "error_output";
        /// <summary>
        /// Second root name that LoadLayout rejects in the same way as ERROR_OUTPUT_TAG.
        /// </summary>
        public static readonly string MULTI_ROOT_OUTPUT_TAG = "multi_root_output";
        public static readonly string DEFAULT_PROFILE_NAME = "<Default>";
        /// <summary>
        /// Display name meaning "every line"; the hardware-settings and password methods refuse it
        /// with a "select a single line" box before any driver call.
        /// </summary>
        public static readonly string ALL_PRODUCTION_LINES_DISPLAY_NAME = "*";
        /// <summary>
        /// Checked first by GetInstallationDirectory; the 32-bit key below is tried only if reading
        /// this one throws.
        /// </summary>
        public static readonly String REGISTRY_64_INSTALLATION_KEY = @"SOFTWARE\Wow6432Node\Belralio\EDIsecure";
        public static readonly string REGISTRY_32_INSTALLATION_KEY = @"SOFTWARE\Belralio\EDIsecure";
        /// <summary>
        /// Value name read under whichever installation key opens; its text is the installation
        /// directory.
        /// </summary>
        public static readonly string REGISTRY_INSTALLATION_VALUE = "Directory";
        /// <summary>
        /// Translated once, when the class's static fields are initialized, so a later language
        /// change does not alter this text.
        /// </summary>
        private static readonly string LOCALIZED_MSG_ADD_EDIT_LINE_FAILED = Localizer.Instance.GetTranslation("Adding / Editing Device Line failed");

        /// <summary>
        /// Cache for GetDriverVersion; filled on the first call that finds it null or empty. Being
        /// public and writable, anything that sets it changes what GetDriverVersion returns.
        /// </summary>
        public static string driverVersion_ = null;

        private PrinterDriver()
        {
        }

        /// <summary>
        /// The code of the last driver call, e.g. PrtErrno.PRT_ERR_XML_ALL after a failed
        /// get_global_options.
        /// </summary>
        public static int GetLastErrorCode()
        {
            // Reads the shared SdkHelper singleton, so the code belongs to whichever CallDriver
            // ran last, from this class or elsewhere.
            return SdkHelper.Instance.LastErrorCode;
        }

        /// <summary>
        /// Returns true as soon as the group has no waiting or printing jobs. Otherwise it shows a
        /// Retry/Cancel box with the count; Retry waits one second and asks the driver again, while
        /// Cancel or a failed count query returns false. The loop runs on the calling thread, so
        /// the UI is blocked while the box and the sleep are active.
        /// </summary>
        public static bool IsGroupIdle(string group)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            while (true)
            {
                // Re-queried on every pass, so jobs that finish while the box is open are seen
                // after Retry.
                int jobCount = _GetPrintJobCountForGroup(group);
                if (jobCount == 0)
                {
                    return true;
                }

                // -1 is the failure sentinel from _GetPrintJobCountForGroup; the user is not asked
                // in that case.
                if (jobCount == -1)
                {
                    sLog.svLogError("isGroupIdle failed");
                    return false;
                }

                // The translated text receives the group name as placeholder 0 and the job count
                // as placeholder 1.
                string strQuestion = string.Format(CommonTranslationTexts.Instance.MsgClearPrintJobsForGroup.Text, group, jobCount);
                string strCaption = CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text;

                DialogResult answer = MessageBox.Show(strQuestion, strCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand);
                // Any answer other than Retry, including closing the box, ends the loop and falls
                // through to false.
                if (answer != DialogResult.Retry)
                {
                    break;
                }

                // One-second pause before the next count query, so a Retry does not re-ask
                // immediately.
                Thread.Sleep(1000);
            }

            // Reached only through a non-Retry answer.
            return false;
        }

        // return -1 if failed
        private static int _GetPrintJobCountForGroup(string group)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            // Stays -1 unless the reply has a root element; then it becomes 0 and the waiting and
            // printing attributes are added. Example: waiting="2" printing="1" gives 3. A root
            // with neither attribute yields 0, which IsGroupIdle treats as idle.
            int ret = -1;

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("group", group);
            XmlDocument docJobCount = SdkHelper.Instance.CallDriver("get_job_count_for_group", args, null).DocResult;
            if (docJobCount != null && docJobCount.DocumentElement != null)
            {
                ret = 0;
                XmlNode rootNode = docJobCount.DocumentElement;
                if ( rootNode.Attributes != null)
                {
                    XmlNode waitingNode = rootNode.Attributes.GetNamedItem("waiting");
                    if (waitingNode != null)
                    {
                        // Convert.ToInt32 throws on non-numeric text, and nothing in this method
                        // catches it, so the exception reaches IsGroupIdle's caller.
                        ret += Convert.ToInt32(waitingNode.Value);
                    }

                    XmlNode printingNode = rootNode.Attributes.GetNamedItem("printing");
                    if (printingNode != null)
                    {
                        ret += Convert.ToInt32(printingNode.Value);
                    }
                }
            }
            else
            {
                sLog.svLogError("get_print_job_count_for_group failed");
            }

            return ret;
        }

        /// <summary>
        /// Sends the query with no arguments, turns the reply into groups with
        /// _GetDataForAllGroups, then post-processes each group. On a missing reply it logs and
        /// returns an empty list, never null.
        /// </summary>
        public static IList<ProductionLineGroup> QueryAllGroups()
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            IList<ProductionLineGroup> ret = new List<ProductionLineGroup>();

            Dictionary<string, string> args = null;
            XmlDocument docLinesAndDevices = SdkHelper.Instance.CallDriver("query_groups_with_hardware_types", args, null).DocResult;
            if (docLinesAndDevices != null && docLinesAndDevices.DocumentElement != null)
            {
                XmlNode rootNode = docLinesAndDevices.DocumentElement;
                ret = _GetDataForAllGroups(rootNode);

                foreach(ProductionLineGroup group in ret)
                {
                    // Every returned group starts with IsInitialized false, whatever GetGroupInfo
                    // left in it.
                    group.IsInitialized = false;

                    // The ProductionLineTypeDisplayName is not set from this call so we set it here.
                    if (string.IsNullOrEmpty(group.ProductionLineTypeDisplayName))
                    {
                        // Only fills an empty display name, so a name already set on the group is
                        // kept.
                        group.ProductionLineTypeDisplayName = ProductionLineTypes.Instance.GetDisplayNameFromType(group.ProductionLineType);
                    }
                }
            }
            else
            {
                sLog.svLogError("query_groups_with_hardware_types failed");
            }

            return ret;
        }

        /// <summary>
        /// Same command as QueryAllGroups with a remote_ip argument; the raw SdkCallResult is
        /// returned unparsed, so the caller checks the error code and reads the reply itself.
        /// </summary>
        public static SdkCallResult QueryAllRemoteGroups(string ipRemoteAddress)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("remote_ip", ipRemoteAddress);
			return SdkHelper.Instance.CallDriver("query_groups_with_hardware_types", args, null);
    	}

        /// <summary>
        /// Each named group element triggers GetGroupInfo, which builds its own profile cache and
        /// runs several lookups, so the cost grows with the number of groups. The reply's
        /// remote_name and is_name_sealed attributes are then copied onto the group.
        /// </summary>
        private static IList<ProductionLineGroup> _GetDataForAllGroups(XmlNode nodeGroups)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            IList<ProductionLineGroup> ret = new List<ProductionLineGroup>();
            foreach( XmlNode node in nodeGroups.ChildNodes )
            {
                // Only <group> elements that carry a name attribute become groups. Text, comments,
                // unnamed elements and groups whose data cannot be read are skipped, so the result
                // can be shorter than the child list.
                if (node.NodeType == XmlNodeType.Element && StringTools.IsEqualNoCase(node.Name, "group") && node.Attributes != null)
                 {
                    XmlNode nodeGroupName = node.Attributes.GetNamedItem("name");
                    if (nodeGroupName != null)
                    {
                        // Null here means GetGroupInfo caught and logged an exception; that group
                        // is left out of the result.
                        ProductionLineGroup group = GetGroupInfo(nodeGroupName.Value);
                        if (group == null)
                        {
                            continue;
                        }
                        // This is only interesting when importing a group, so it needs to cleared, its value is read next time the import dialog opens.
                        XmlNode nodeRemoteGroupName = node.Attributes.GetNamedItem("remote_name");
                        // A missing remote_name attribute leaves an empty string rather than null.
                        group.RemoteGroupName = (nodeRemoteGroupName != null) ? nodeRemoteGroupName.Value : "";

                        group.IsGroupNameSealed = false;
                        XmlNode nodeIsGroupNameSealed = node.Attributes.GetNamedItem("is_name_sealed");
                        if (nodeIsGroupNameSealed != null)
                        {
                            // Only the exact lowercase text "true" seals the name; "True" or "1"
                            // leave it false.
                            group.IsGroupNameSealed = (nodeIsGroupNameSealed.Value == "true");
                        }

                        ret.Add(group);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Serializes the group with the new line, sends add_group, and returns desiredGroup when
        /// the driver answers accepted="true". A rejection shows the driver's error text, and a
        /// missing reply shows a generic failure; both return null. A group with no name returns
        /// desiredGroup without a driver call.
        /// </summary>
        public static ProductionLineGroup AddGroup(ProductionLineProfileCache profileCache, ProductionLineGroup desiredGroup, ProductionLine newProductionLine)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            string docStrGroup = _GetGroupAsXml(desiredGroup, newProductionLine).OuterXml;
            ProductionLineGroup ret = desiredGroup;
            // The driver is contacted only when a group with a name and a non-empty XML payload
            // exist.
            if (desiredGroup != null && !string.IsNullOrEmpty(desiredGroup.GroupName) && !string.IsNullOrEmpty(docStrGroup))
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                args.Add("group", desiredGroup.GroupName);
                XmlDocument docResult = SdkHelper.Instance.CallDriver("add_group", args, docStrGroup).DocResult;
                if (docResult != null && docResult.DocumentElement != null)
                {
                    XmlNode docElement = docResult.DocumentElement;
                    XmlNode attrAccepted = docElement.Attributes.GetNamedItem("accepted");
                    // Compared with the exact lowercase "true"; any other value counts as a
                    // rejection.
                    if (attrAccepted.Value == "true")
                    {
                        // Selects the new group in the caller's cache before the GroupAdded event
                        // is raised.
                        profileCache.SelectGroup(desiredGroup.GroupName);
                        Globals.Events.TriggerGroupAdded();
                    }
                    else
                    {
                        ret = null;

                        // The driver's own error text is shown as is, with only the caption
                        // translated.
                        string statusMsg = docElement.Attributes.GetNamedItem("error").Value;
                        string errorCaption = CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text;
                        MessageBox.Show(statusMsg, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    ret = null;

                    string errorMsg = CommonTranslationTexts.Instance.MsgAddGroupFailed.Text;
                    string errorCaption = CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text;
                    MessageBox.Show(errorMsg, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds &lt;group&gt;&lt;production_line name display_name remote_ip&gt; with one
        /// &lt;devices device_id="n"&gt;&lt;device hardware_type/&gt;&lt;/devices&gt; per device
        /// type. Device ids come from list position, starting at 1, not from Device.DeviceId; two
        /// devices give ids 1 and 2.
        /// </summary>
        private static XmlDocument _GetGroupAsXml( ProductionLineGroup group, ProductionLine productionLine )
        {
            XmlDocument xmlGroup = new XmlDocument();

            XmlNode xmlGroupRoot = xmlGroup.AppendChild(xmlGroup.CreateElement("group"));

            // Add Production Line.
            XmlNode xmlProductionLineRoot = xmlGroupRoot.AppendChild(xmlGroup.CreateElement("production_line"));
            XmlAttribute attrProductionLineName = xmlProductionLineRoot.Attributes.Append(xmlGroup.CreateAttribute("name"));
            // The line element's name is the group's line type, while display_name comes from the
            // production line passed in.
            attrProductionLineName.Value = group.ProductionLineType;
            XmlAttribute attrProductionLineDisplayName = xmlProductionLineRoot.Attributes.Append(xmlGroup.CreateAttribute("display_name"));
            attrProductionLineDisplayName.Value = productionLine.DisplayName;
            XmlAttribute attrProductionLineRemoteIp = xmlProductionLineRoot.Attributes.Append(xmlGroup.CreateAttribute("remote_ip"));
            attrProductionLineRemoteIp.Value = group.RemoteIp;

            // Position counter, incremented after each device so the first device gets 1.
            int deviceId = 1;
            foreach (Device device in group.DeviceTypes)
            {
                XmlNode newDevice = xmlProductionLineRoot.AppendChild(xmlGroup.CreateElement("devices"));
                XmlAttribute attrDeviceId = newDevice.Attributes.Append(xmlGroup.CreateAttribute("device_id"));
                attrDeviceId.Value = deviceId.ToString();
                XmlNode hardwareTypeNode = newDevice.AppendChild(xmlGroup.CreateElement("device"));
                XmlAttribute attrHardwareType = hardwareTypeNode.Attributes.Append(xmlGroup.CreateAttribute("hardware_type"));
                attrHardwareType.Value = device.HardwareType;

                deviceId++;
            }

            return xmlGroup;
        }


        /// <summary>
        /// Does nothing for an empty name. Otherwise it first waits for the group to be idle;
        /// cancelling that wait shows a "delete canceled" box and sends nothing. A non-null reply
        /// counts as success and raises GroupDeleted, without reading the reply's content.
        /// </summary>
        public static void DeleteGroup(string groupName)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            if (!string.IsNullOrEmpty(groupName))
            {
                if (IsGroupIdle(groupName))
                {
                    Dictionary<string, string> args = new Dictionary<string, string>();
                    args.Add("group", groupName);
                    XmlDocument docResult = SdkHelper.Instance.CallDriver("delete_group", args, null).DocResult;
                    // Success is judged only by a reply document existing.
                    if (docResult != null)
                    {
                        Globals.Events.TriggerGroupDeleted();
                    }
                    else
                    {
                        string errorMsg = CommonTranslationTexts.Instance.MsgDeleteGroupFailed.Text;
                        string errorCaption = CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text;
                        MessageBox.Show(errorMsg, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        sLog.svLogError("delete_group failed");
                    }
                }
                else
                {
                    string infoMsg = CommonTranslationTexts.Instance.MsgDeleteGroupCanceled.Text;
                    string infoCaption = CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text;
                    MessageBox.Show(infoMsg, infoCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Follows the same idle-check, message and event pattern as DeleteGroup; newName is passed
        /// as the new_group argument without being checked here.
        /// </summary>
        public static void RenameGroup(string groupName, string newName)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            if (!string.IsNullOrEmpty(groupName))
            {
                if (IsGroupIdle(groupName))
                {
                    Dictionary<string, string> args = new Dictionary<string, string>();
                    args.Add("group", groupName);
                    args.Add("new_group", newName);
                    XmlDocument docResult = SdkHelper.Instance.CallDriver("rename_group", args, null).DocResult;
                    if (docResult != null)
                    {
                        Globals.Events.TriggerGroupRenamed();
                    }
                    else
                    {
                        string errorMsg = CommonTranslationTexts.Instance.MsgRenameGroupFailed.Text;
                        string errorCaption = CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text;
                        MessageBox.Show(errorMsg, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        sLog.svLogError("rename_group failed");
                    }
                }
                else
                {
                    string infoMsg = CommonTranslationTexts.Instance.MsgRenameGroupCanceled.Text;
                    string infoCaption = CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text;
                    MessageBox.Show(infoMsg, infoCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// The driver result is discarded, so a failure is not reported to the caller.
        /// </summary>
        public static void UpdatePrinterGroups()
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            SdkHelper.Instance.CallDriver("update_printer_groups", null, null);
        }

        /// <summary>
        /// Reads only the device-profile info already held in the cache and makes no driver call of
        /// its own. The line is matched by display name, quoted with XPathLiteral. A missing
        /// document, a missing line or a non-boolean value all throw inside the try and end as
        /// false. Example: a line with has_custom_profile="true" yields true.
        /// </summary>
        public static bool QueryHasCustomProfile(ProductionLineProfileCache profileCache, string groupName, string productionLineDisplayName)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            bool retHasCustomProfile = false;

            //first we will try to see if the device profile info is cached in memory
            XmlDocument docDeviceProfileInfo = profileCache.GetDeviceProfileInfo(groupName);

            try
            {
                // Convert.ToBoolean accepts "true" and "false" in any letter case; other text
                // throws and lands in the catch.
                retHasCustomProfile = Convert.ToBoolean(
                    docDeviceProfileInfo.SelectSingleNode(
                        "/lines/line[@display_name=" +
                        XmlHelper.XPathLiteral(productionLineDisplayName) +
                        "]/@has_custom_profile").Value);
            }
            catch (Exception)
            {
                //device profile info was not cached in memory,  so we just return false
            }

            return retHasCustomProfile;
        }

        /// <summary>
        /// Selects the group in the cache, then reads its profile info; returns null when there is
        /// none or its root is not &lt;lines&gt;. Otherwise it takes the group's lines from the
        /// cache and sets HasCustomProfile on each line whose display name matches a &lt;line&gt;
        /// entry. Lines with no entry keep their current flag.
        /// </summary>
        public static IList<ProductionLine> GetProductionLinesCustomProfileInfo(ProductionLineProfileCache profileCache, ProductionLineGroup group)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            IList<ProductionLine> retLines = null;

            // The group is selected in the cache before its profile info and lines are read from
            // it.
            profileCache.SelectGroup(group.GroupName);
            XmlDocument docDeviceProfileInfo = profileCache.GetDeviceProfileInfo(group.GroupName);
            if (docDeviceProfileInfo != null)
            {
                XmlNode node = docDeviceProfileInfo.DocumentElement;
                if (node != null && StringTools.IsEqualNoCase(node.Name, "lines"))
                {
                    retLines = profileCache.GetProductionLinesFromGroup(group.GroupName);
                    //now that we have an empty list of lines to override, we can set the custom profile flag
                    foreach (XmlNode lineNode in node.ChildNodes)
                    {
                        if (lineNode.NodeType == XmlNodeType.Element && StringTools.IsEqualNoCase(lineNode.Name, "line") && lineNode.Attributes != null)
                        {
                            XmlNode nodeName = lineNode.Attributes.GetNamedItem("display_name");
                            XmlNode nodeHasCustomProfile = lineNode.Attributes.GetNamedItem("has_custom_profile");
                            if (nodeName != null && nodeHasCustomProfile != null)
                            {
                                String lineDisplayName = nodeName.Value;
                                String stringHasCustomProfile = nodeHasCustomProfile.Value;
                                // Unlike QueryHasCustomProfile, no catch surrounds this
                                // conversion, so a non-boolean value throws to the caller.
                                bool hasCustomProfile = Convert.ToBoolean(stringHasCustomProfile);

                                //find the line in the list
                                foreach (ProductionLine line in retLines)
                                {
                                    // Every line that matches the name, ignoring case, is updated,
                                    // not only the first.
                                    if (StringTools.IsEqualNoCase(line.DisplayName, lineDisplayName))
                                    {
                                        line.HasCustomProfile = hasCustomProfile;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return retLines;
        }

        // Get low-level parameters from device.  groupName and deviceID must be valid.
        public static SdkCallResult GetHardwareSettingsFromDevice(string groupName, ProductionLine productionLine, Device device)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            // Preset result returned unchanged, with no driver call, when the checks below fail;
            // the "*" case returns null instead.
            SdkCallResult sdkResult = new SdkCallResult(100000);

            String lineDisplayName = productionLine.DisplayName;
            if (StringTools.IsEqualNoCase(lineDisplayName, ALL_PRODUCTION_LINES_DISPLAY_NAME))
            {
                MessageBox.Show(CommonTranslationTexts.Instance.MsgSelectSingleLine.Text, CommonTranslationTexts.Instance.BrandedProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }
            // The driver is called only with a group, a line with a display name and id, and a
            // device with a valid id.
            if (!string.IsNullOrEmpty(groupName) && productionLine != null && !string.IsNullOrEmpty(productionLine.DisplayName) && productionLine.LineId != null && device != null && device.DeviceId != Device.INVALID_DEVICE_ID)
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                args.Add("group", groupName);
                args.Add("device_id", device.DeviceId.ToString());
                // A line counts as remote when RemoteIp is non-null and non-empty; then the line
                // is named by display name plus remote_ip, and otherwise by its local line_id. The
                // group and device_id are sent in both cases.
                if ( productionLine.RemoteIp != null && productionLine.RemoteIp.Length > 0 )
                {
                    // Use remote_ip and line_display_name when remote.  Use group and device_id only when target group is local.
                    args.Add("remote_ip", productionLine.RemoteIp);
                    args.Add("line", lineDisplayName);
                }
                else
                {
                    args.Add("line_id", productionLine.LineId);
                }
                sdkResult = SdkHelper.Instance.CallDriver("get_hardware_settings_from_device", args, null);
            }

            return sdkResult;
        }

        /// <summary>
        /// Writes a profile document to a local device and returns true only when the driver's
        /// ErrorCode is 0. The "*" line and any remote line are refused with a message box before
        /// any call. If the group, line id or device checks fail, it returns false without calling
        /// the driver.
        /// </summary>
        public static bool SetHardwareSettingsToDevice(string groupName, ProductionLine productionLine, Device device, XmlDocument docProfile)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            bool success = false;

            String lineDisplayName = productionLine.DisplayName;
            if (StringTools.IsEqualNoCase(lineDisplayName, ALL_PRODUCTION_LINES_DISPLAY_NAME))
            {
                MessageBox.Show(CommonTranslationTexts.Instance.MsgSelectSingleLine.Text, CommonTranslationTexts.Instance.BrandedProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // Unlike GetHardwareSettingsFromDevice, remote lines are refused here instead of being
            // addressed through remote_ip.
            if ( productionLine.RemoteIp != null && productionLine.RemoteIp.Length > 0 )
            {
                MessageBox.Show(CommonTranslationTexts.Instance.RemoteHardwareSettingMessage.Text, CommonTranslationTexts.Instance.BrandedProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            if (!string.IsNullOrEmpty(groupName) && productionLine != null && productionLine.LineId != null && device != null && device.DeviceId != Device.INVALID_DEVICE_ID)
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                args.Add("group", groupName);
                args.Add("line_id", productionLine.LineId);
                args.Add("device_id", device.DeviceId.ToString());
                SdkCallResult sdkResult = SdkHelper.Instance.CallDriver("set_hardware_settings_to_device", args, docProfile.OuterXml);
                // Only an error code of exactly 0 counts as success.
                if (sdkResult.ErrorCode == 0)
                {
                    success = true;
                }
            }

            return success;
        }

        //returns false if profile could not be stored
        public static bool SetDeviceProfile(ProductionLineProfileCache profileCache, ProductionLineGroup group, ProductionLine productionLine, XmlDocument docDeviceProfile, UpdateMode updateMode)
        {
          // Passes straight through to the cache; its boolean is returned unchanged.
          return profileCache.SetDeviceProfile(group, productionLine, docDeviceProfile, updateMode);
        }

        public static string MakeLoadProfileCommandString(String filename)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            // A null hardware type makes the other overload leave hardware_type out of the
            // arguments.
            return MakeLoadProfileCommandString(filename, null);
        }

        // If hardwareType is not null or empty, hardwareType will be used to override the hardware type to load the profile.
        //     otherwise, group name is used to look for hardwarea type.
        internal static string MakeLoadProfileCommandString(String filename, String hardwareType)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            string retStr = "";

            if (!string.IsNullOrEmpty(filename))
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                args.Add("file_name", filename);
                if (!string.IsNullOrEmpty(hardwareType))
                {
                    args.Add("hardware_type", hardwareType);
                }
                retStr = SdkHelper.Instance.MakeXmlCommandString("load_profile", args, null);
            }
            return retStr;
        }

        /// <summary>
        /// Returns null when hardwareType is empty or the cache yields no document with a root.
        /// Otherwise each &lt;material&gt; element with a non-empty name and non-empty content
        /// becomes one entry holding a new document made from its first child. Example:
        /// &lt;material name="X"&gt;&lt;p/&gt;&lt;/material&gt; maps "X" to a document whose root
        /// is &lt;p/&gt;. Dictionary.Add throws ArgumentException on a repeated name.
        /// </summary>
        public static Dictionary<string /* BarcodeMaterialName */, XmlDocument /* MaterialProfileDoc */> LoadMaterials(ProductionLineProfileCache profileCache, String groupName, String hardwareType)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            Dictionary<string, XmlDocument> materials = null;
            if (!string.IsNullOrEmpty(hardwareType))
            {
                // "%Material" is passed to the cache as the profile name, together with the group
                // and hardware type.
                XmlDocument docMaterials = profileCache.LoadProfile(groupName, "%Material", hardwareType);
                if (docMaterials != null && docMaterials.DocumentElement != null)
                {
                    materials = new Dictionary<string, XmlDocument>();
                    foreach (XmlNode nodeMaterial in docMaterials.DocumentElement.ChildNodes)
                    {
                        if (XmlNodeType.Element == nodeMaterial.NodeType && StringTools.IsEqualNoCase(nodeMaterial.Name, "material"))
                        {
                            XmlNode attrName = nodeMaterial.Attributes.GetNamedItem("name");
                            if (attrName != null && !string.IsNullOrEmpty(attrName.Value) && !string.IsNullOrEmpty(nodeMaterial.InnerXml))
                            {
                                XmlDocument docMaterialProfile = new XmlDocument();
                                // Only the first child is copied; any further children of the same
                                // material are dropped.
                                docMaterialProfile.LoadXml(nodeMaterial.FirstChild.OuterXml);
                                materials.Add(attrName.Value, docMaterialProfile);
                            }
                        }
                    }
                }
            }
            return materials;
        }

        /// <summary>
        /// Rewrites the hardware type into the form the layout profile names use, then loads
        /// "%Layout" through the cache. Returns null when there is no document or no root, or when
        /// the root is one of the two rejected tags.
        /// </summary>
        public static XmlDocument LoadLayout(ProductionLineProfileCache profileCache, String groupName, String hardwareType)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            XmlDocument ret = null;
            // We need to translate this as it is written with prefix "MC-L " and not with "MCL-" in use.
            hardwareType = hardwareType.Replace("MC-L ", "MCL-");

            // Slashes also become hyphens. Example: "MC-L 7/2" becomes "MCL-7-2" after both
            // replacements.
            ret = profileCache.LoadProfile(groupName, "%Layout", hardwareType.Replace('/', '-'));
            if (ret == null || ret.DocumentElement == null || ret.DocumentElement.Name == ERROR_OUTPUT_TAG || ret.DocumentElement.Name == MULTI_ROOT_OUTPUT_TAG)
            {
                ret = null;
            }

            return ret;
        }

        public static bool GetGlobalOptions(out XmlDocument options)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            // The out document is null exactly when the method returns false; GetLastErrorCode
            // then holds the driver's code.
            options = SdkHelper.Instance.CallDriver("get_global_options", null, null).DocResult;
            return (options != null);
        }

        public static SdkCallResult SetGlobalOptions(XmlDocument options)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            // Preset result returned without a driver call when options is null.
            SdkCallResult sdkResult = new SdkCallResult(100000);
            if (options != null)
            {
                sdkResult = SdkHelper.Instance.CallDriver("set_global_options", null, options.OuterXml);
            }
            return sdkResult;
        }


        /// <summary>
        /// Tries the 64-bit key, then the 32-bit one, and returns "" when both fail. A missing key
        /// makes OpenSubKey return null, and a missing value makes GetValue return null; either
        /// throws on the next member access, and the empty catch moves on to the next attempt.
        /// </summary>
        public static string GetInstallationDirectory()
        {
            try {
                using RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REGISTRY_64_INSTALLATION_KEY);
                String installationDirectory = key.GetValue(REGISTRY_INSTALLATION_VALUE).ToString();
                return installationDirectory;
            }
            catch (Exception) {}

            try
            {
                using RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REGISTRY_32_INSTALLATION_KEY);
                String installationDirectory = key.GetValue(REGISTRY_INSTALLATION_VALUE).ToString();
                return installationDirectory;
            }
            catch (Exception){}

            return "";
        }

        /// <summary>
        /// Reads the file version of dmp.exe under the installation directory once and keeps it in
        /// driverVersion_. If the directory lookup returns "", the combined path is relative and is
        /// resolved against the process's current directory; GetVersionInfo throws when no file is
        /// there. A null FileVersion leaves the cache empty, so the next call reads the file again.
        /// </summary>
        public static string GetDriverVersion()
        {
            if (string.IsNullOrEmpty(driverVersion_))
            {
                string path = Path.Combine(GetInstallationDirectory(), "Printer Driver\\dmp.exe");

                FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
                driverVersion_ = fileVersion.FileVersion;
            }

            return driverVersion_;
        }

        /// <summary>
        /// Not cached: each call asks the driver and returns the value of the first attribute on
        /// the reply's first child node.
        /// </summary>
        public static string GetRemoteDriverVersion()
        {
            XmlDocument docReply = SdkHelper.Instance.CallDriver("get_driver_version", null, null).DocResult;
            return docReply.FirstChild.Attributes[0].Value;
        }

        /// <summary>
        /// With no address the dictionary stays empty, which asks for local lines; an address adds
        /// remote_ip.
        /// </summary>
        public static XmlDocument GetAllLines(string ipRemoteAddress = null)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            if (ipRemoteAddress != null)
            {
                args.Add("remote_ip", ipRemoteAddress);
            }
            return SdkHelper.Instance.CallDriver("get_all_lines", args, null).DocResult;
        }

        // Returns Remote Group or null
        public static XmlDocument GetRemoteLine(string ipRemoteAddress, string groupName)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("remote_ip", ipRemoteAddress);
            args.Add("group", groupName);
            // The reply document is returned as is; null when the driver gives none.
            return SdkHelper.Instance.CallDriver("get_data_from_group_2", args, null).DocResult;
        }

        // includes local lines only
        public static string[] GetAllProductionLineDisplayNames()
        {
            // Each call fetches the whole line list from the driver.
            XmlDocument docLines = GetAllLines();
            XmlNodeList lineNames = docLines.SelectNodes("/lines/line");
            List<string> names = new List<string>();
            foreach (XmlNode nodeLine in lineNames)
            {
                XmlNode attrRemoteIp = nodeLine.Attributes.GetNamedItem("remote_ip");
                // Any line carrying a remote_ip attribute is skipped, even when the attribute's
                // value is empty.
                if ( attrRemoteIp == null )
                {
                    names.Add(nodeLine.Attributes["display_name"].Value);
                }
            }

            return names.ToArray();
        }

        /// <summary>
        /// Returns the line_id of the line whose display name matches exactly, or null for an empty
        /// name or when no line matches. The name is quoted with XPathLiteral.
        /// </summary>
        public string GetLineIdOfProductionLineWithDisplayName( string productionLineDisplayName )
        {
            string lineId = null;
            if (!string.IsNullOrEmpty(productionLineDisplayName))
            {
                XmlDocument docLines = GetAllLines();
                XmlNode nodeLine = docLines.SelectSingleNode("/lines/line[@display_name=" + XmlHelper.XPathLiteral(productionLineDisplayName) + "]");
                if (nodeLine != null)
                {
                    lineId = nodeLine.Attributes["line_id"].Value;
                }
            }

            return lineId;
        }

        public static bool IsNewProductionLineDisplayName(string productionLineDisplayName)
        {
            string[] productionLineDisplayNames = GetAllProductionLineDisplayNames();
            // Array.IndexOf uses ordinal, case-sensitive equality and checks local lines only, so
            // "line1" counts as new when only "Line1" exists.
            return Array.IndexOf(productionLineDisplayNames, productionLineDisplayName) == -1;
        }

        /// <summary>
        /// Reverse of the lookup above: returns the display name for a line id, or null for an
        /// empty id or no match.
        /// </summary>
        public static string GetProductionLineDisplayNameFromLineId(string lineId)
        {
            string lineDisplayName = null;
            if (!string.IsNullOrEmpty(lineId))
            {
                XmlDocument docLines = GetAllLines();
                XmlNode nodeLine = docLines.SelectSingleNode("/lines/line[@line_id='" + lineId + "']");
                if (nodeLine != null)
                {
                    lineDisplayName = nodeLine.Attributes["display_name"].Value;
                }
            }

            return lineDisplayName;
        }

        // Normal case is to set productionLineRemoteIp to null.  
        // Set to null for local case.  
        // Set productionLineDisplayName and productionLineRemoteIp for remote.
        public static bool ClearEncodersInLine(string productionLineDisplayName, string productionLineRemoteIp)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(productionLineDisplayName))
            {
                XmlDocument docLines = GetAllLines();
                try
                {
                    XmlNode nodeLine = null;
                    if ( productionLineRemoteIp == null )
                    {
                        nodeLine = docLines.SelectSingleNode("/lines/line[@display_name=" + XmlHelper.XPathLiteral(productionLineDisplayName) + "]");
                    }
                    else
                    {
                        // A remote line is found by its remote_ip alone; the display name then
                        // only has to be non-empty to pass the first check.
                        nodeLine = docLines.SelectSingleNode("/lines/line[@remote_ip='" + productionLineRemoteIp + "']");
                    }
                    if (nodeLine != null)
                    {
                        // A remote line is always sent, even when no encoders were removed.
                        bool bModify = false;
                        XmlNodeList nodeDevices = nodeLine.SelectNodes("printers/printer");
                        foreach (XmlNode nodeDevice in nodeDevices)
                        {
                            XmlNode nodeEncoders = nodeDevice.SelectSingleNode("encoders"); 
                            if (nodeEncoders != null)
                            {
                                nodeEncoders.ParentNode.RemoveChild(nodeEncoders);
                                bModify = true;
                            }
                        }
                        if (bModify || (productionLineRemoteIp!=null))  // Use SdkHelper only when there is at least one encoder on any printer.
                        {
                            XmlDocument docResult = _SetEncodersToLine(nodeLine, productionLineRemoteIp);
                            if (docResult != null)
                            {
                                ret = true;
                            }
                        }
                        else    // No changes
                        {
                            ret = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
                    sLog.svLogError(e.Message);
                }
            }
            return ret;
        }

        /// <summary>
        /// Finds the line the same way as ClearEncodersInLine and then the printer by device_id;
        /// returns false when either is missing. The device keeps at most one encoder per type: an
        /// existing one gets its port overwritten, otherwise a new one is added. Example: setting
        /// Contact to port "COM3" leaves an existing contactless encoder unchanged.
        /// </summary>
        public static bool SetEncoderToLine(string productionLineDisplayName, string productionLineRemoteIp, int deviceId, EncoderType_t encoderType, string encoderPort)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(productionLineDisplayName) && deviceId != Device.INVALID_DEVICE_ID && !string.IsNullOrEmpty(encoderPort))
            {
                XmlDocument docLines = GetAllLines();
                try
                {
                    XmlNode nodeLine = null;
                    if (productionLineRemoteIp == null)
                    {
                        nodeLine = docLines.SelectSingleNode("/lines/line[@display_name=" + XmlHelper.XPathLiteral(productionLineDisplayName) + "]");
                    }
                    else
                    {
                        nodeLine = docLines.SelectSingleNode("/lines/line[@remote_ip='" + productionLineRemoteIp + "']");
                    }
                    if (nodeLine != null)
                    {
                        XmlNode nodeDevice = nodeLine.SelectSingleNode("printers/printer[@device_id='" + deviceId + "']");
                        if (nodeDevice != null)
                        {
                            // Any value other than Contact is written as "contactless".
                            String sEncoderType = (encoderType == EncoderType_t.Contact) ? "contact" : "contactless";
                            XmlNode nodeEncoders = nodeDevice.SelectSingleNode("encoders");
                            if (nodeEncoders == null)
                            {
                                // An <encoders> element is created on demand, so a printer without
                                // encoders can still receive one.
                                nodeEncoders = nodeDevice.AppendChild(docLines.CreateElement("encoders"));
                            }
                            XmlNode nodeEncoder = nodeEncoders.SelectSingleNode("encoder[@type='" + sEncoderType + "']");
                            if (nodeEncoder == null)
                            {
                                nodeEncoder = nodeEncoders.AppendChild(docLines.CreateElement("encoder"));
                            }
                            XmlAttribute attrType = nodeEncoder.Attributes["type"];
                            if (attrType == null)
                            {
                                attrType = nodeEncoder.Attributes.Append(docLines.CreateAttribute("type"));
                            }
                            attrType.Value = sEncoderType;
                            XmlAttribute attrPort = nodeEncoder.Attributes["port"];
                            if (attrPort == null)
                            {
                                attrPort = nodeEncoder.Attributes.Append(docLines.CreateAttribute("port"));
                            }
                            attrPort.Value = encoderPort;

                            // Sends the whole modified line, including the other printers and
                            // encoders, not only the changed encoder.
                            XmlDocument docResult = _SetEncodersToLine(nodeLine, productionLineRemoteIp);
                            if (docResult != null)
                            {
                                ret = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
                    sLog.svLogError(e.Message);
                }
            }
            return ret;
        }

        /// <summary>
        /// For a remote line the driver gets line_id "0" with remote_ip; for a local line it gets
        /// the node's own line_id. The payload is the line's InnerXml, so only its child elements
        /// are sent, not its attributes.
        /// </summary>
        private static XmlDocument _SetEncodersToLine( XmlNode nodeLine, string productionLineRemoteIp )
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            if (productionLineRemoteIp != null)
            {
                args.Add("line_id", "0");
                args.Add("remote_ip", productionLineRemoteIp);
            }
            else
            {
                args.Add("line_id", nodeLine.Attributes["line_id"].Value);
            }
            return SdkHelper.Instance.CallDriver("set_encoders_to_line", args, nodeLine.InnerXml).DocResult;
        }

        public static EncoderType_t GetEncoderTypeFromName(string encoderName)
        {
            // Case-insensitive; any other text, including null, maps to Contactless.
            return StringTools.IsEqualNoCase(encoderName, "contact") ? EncoderType_t.Contact : EncoderType_t.Contactless;
        }

        public static string GetNameFromEncoderType(EncoderType_t encoderType)
        {
            // Returns capitalized names, while the XML uses lowercase; GetEncoderTypeFromName
            // still reads them back, because its comparison ignores case.
            return (encoderType == EncoderType_t.Contact) ? "Contact" : "Contactless";
        }

        /// <summary>
        /// Uses a fresh cache per call: it selects the group, then reads the line type, lines,
        /// device types and remote IP. Any exception is logged and turns the result into null. The
        /// type display name is not set here; QueryAllGroups fills it.
        /// </summary>
        public static ProductionLineGroup GetGroupInfo(string groupName)
        {
            ProductionLineGroup group = new ProductionLineGroup();
            try
            {
                group.GroupName = groupName;

                ProductionLineProfileCache profileCache = new ProductionLineProfileCache();
                profileCache.SelectGroup(group.GroupName);
                group.ProductionLineType = profileCache.GetProductionLineTypeFromGroup(group.GroupName);
                group.ProductionLines = profileCache.GetProductionLinesFromGroup(group.GroupName);
                group.DeviceTypes = profileCache.GetDevicesFromGroup(group.GroupName);
                group.RemoteIp = profileCache.GetRemoteIpFromGroup(group.GroupName);

            }
            catch (Exception e)
            {
                group = null;
                SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
                sLog.svLogError(e.Message);
            }
            return group;
        }

        /// <summary>
        /// Sends the password document to one device and returns true only for ErrorCode 0. The "*"
        /// line is refused before any call. Unlike the hardware-settings calls, remote and local
        /// lines take the same path.
        /// </summary>
        public static bool UpdateDevicePassword(ProductionLine productionLine, Device device, XmlDocument docPassword)
        {
            SvLog sLog = new SvLog(MethodBase.GetCurrentMethod());
            sLog.svLogScope();

            bool success = false;

            String lineDisplayName = productionLine.DisplayName;
            if (StringTools.IsEqualNoCase(lineDisplayName, ALL_PRODUCTION_LINES_DISPLAY_NAME))
            {
                MessageBox.Show(CommonTranslationTexts.Instance.MsgSelectSingleLine.Text, CommonTranslationTexts.Instance.BrandedProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }


            if (productionLine != null && productionLine.LineId != null && !string.IsNullOrEmpty(productionLine.DisplayName) && device != null && device.DeviceId != Device.INVALID_DEVICE_ID)
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                // RemoteIp is passed as is, including null or empty for a local line, alongside
                // line_id.
                args.Add("remote_ip", productionLine.RemoteIp);
                args.Add("line_id", productionLine.LineId );
                args.Add("device_id", device.DeviceId.ToString());

                SdkCallResult sdkResult = SdkHelper.Instance.CallDriver("update_locking_password", args, docPassword.OuterXml);
                if (sdkResult.ErrorCode == 0)
                {
                    success = true;
                }
            }

            return success;
        }

        //card feeding using exit hopper
        public static bool SetCardFeedingData(string groupName, XmlDocument docCardType)
        {
            bool success = false;

            if (!string.IsNullOrEmpty(groupName) && docCardType != null)
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                args.Add("group", groupName);
                SdkCallResult sdkResult = SdkHelper.Instance.CallDriver("set_card_feeding_data", args, docCardType.OuterXml);
                if (sdkResult.ErrorCode == 0)
                {
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// The out document is null for an empty group name or when the driver gives no reply; the
        /// return value mirrors that.
        /// </summary>
        public static bool GetCardFeedingData(string groupName, out XmlDocument docCardFeeding)
        {
            if (!string.IsNullOrEmpty(groupName))
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                args.Add("group", groupName);

                docCardFeeding = SdkHelper.Instance.CallDriver("get_card_feeding_data", args, null).DocResult;
            }
            else
            {
                docCardFeeding = null;
            }

            return (docCardFeeding != null);
        }

        public static void DeleteCardFeedingData(string groupName)
        {
            if (!string.IsNullOrEmpty(groupName))
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                args.Add("group", groupName);
                // The driver result is discarded; the caller gets no indication of failure.
                SdkHelper.Instance.CallDriver("delete_card_feeding_data", args, null);
            }
        }

        /// <summary>
        /// The hardware type is sent without checks; the reply document, or null, is returned
        /// unchanged.
        /// </summary>
        public static XmlDocument GetAllSerialNumbers(string hardwareType)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("hardware_type", hardwareType);
            return SdkHelper.Instance.CallDriver("get_registered_serial_numbers", args, null).DocResult;
        }

        #region Common Constants
        /// <summary>
        /// UpdateByInstruction shares the value 1 with Write, so the two compare equal and a switch
        /// cannot list them as separate cases.
        /// </summary>
        public enum UpdateMode
        {
            /// <summary>
            /// Read-only mode has value 0, the enum's default.
            /// </summary>
            ReadOnly = 0,
            Write = 1,
            // The profiles page applies with this name; it stores and resets the cache as Write does.
            UpdateByInstruction = Write
        };
        #endregion
    }
}
