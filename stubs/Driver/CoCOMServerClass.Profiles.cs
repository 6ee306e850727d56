// Stand-in for the printer driver (see CoCOMServerClass.cs): the groups and their device profiles,
// as PrinterDriver.QueryAllGroups and DeviceProfileHelper ask for them. Works on groups.xml: a
// group's <profiles> hold the group profile (the "*" line, "<Default>" in the commands), a line's
// own <profiles> its custom profile; each <profile device_id> holds one <device_profile>.
using System;
using System.Collections.Generic;
using System.Xml;

namespace WelviVik.Driver
{
    public partial class CoCOMServerClass
    {

        string query_groups_with_hardware_types(XmlElement cmd)
        {
            XmlDocument groups = LoadState(GROUPS_FILE);
            XmlDocument reply = new XmlDocument();
            reply.AppendChild(reply.CreateElement("groups"));
            foreach (XmlElement group in groups.SelectNodes("/groups/group"))
            {
                XmlElement item = (XmlElement)reply.DocumentElement.AppendChild(reply.CreateElement("group"));
                foreach (XmlAttribute attribute in group.Attributes)
                    item.SetAttribute(attribute.Name, attribute.Value);
            }
            return reply.OuterXml;
        }

        /// <summary>
        /// The group with its line type and device types (those of its first line) and its lines,
        /// as DeviceProfileHelper reads them.
        /// </summary>
        string get_data_from_group(XmlElement cmd)
        {
            XmlElement group = FindGroup(LoadState(GROUPS_FILE), cmd.GetAttribute("group"));
            if (group == null)
                return Error(ERR_BAD_ARGUMENT, "unknown group " + cmd.GetAttribute("group"));
            XmlDocument reply = new XmlDocument();
            XmlElement root = (XmlElement)reply.AppendChild(reply.CreateElement("group"));
            foreach (XmlAttribute attribute in group.Attributes)
                if (attribute.Name != "line_type")
                    root.SetAttribute(attribute.Name, attribute.Value);
            XmlElement productionLine = (XmlElement)root.AppendChild(reply.CreateElement("production_line"));
            productionLine.SetAttribute("name", group.GetAttribute("line_type"));
            XmlElement lines = (XmlElement)root.AppendChild(reply.CreateElement("lines"));
            foreach (XmlElement line in group.SelectNodes("line"))
            {
                XmlElement copy = (XmlElement)lines.AppendChild(reply.ImportNode(line, true));
                foreach (XmlNode profiles in copy.SelectNodes("profiles"))
                    copy.RemoveChild(profiles);
            }
            XmlElement firstLine = (XmlElement)group.SelectSingleNode("line");
            if (firstLine != null && firstLine.HasAttribute("remote_ip"))
                productionLine.SetAttribute("remote_ip", firstLine.GetAttribute("remote_ip"));
            foreach (XmlElement printer in group.SelectNodes("line[1]/printers/printer"))
            {
                XmlElement devices = (XmlElement)productionLine.AppendChild(reply.CreateElement("devices"));
                devices.SetAttribute("device_id", printer.GetAttribute("device_id"));
                if (printer.HasAttribute("begin_group_of"))
                    devices.SetAttribute("begin_group_of", printer.GetAttribute("begin_group_of"));
                XmlElement device = (XmlElement)devices.AppendChild(reply.CreateElement("device"));
                device.SetAttribute("hardware_type", printer.GetAttribute("hardware_type"));
                device.SetAttribute("port", printer.GetAttribute("port"));
            }
            return reply.OuterXml;
        }

        /// <summary>
        /// Replaces the group's lines; a line keeps its custom profile (matched by line_id), a new
        /// line gets the next free line_id.
        /// </summary>
        string set_lines_to_group(XmlElement cmd)
        {
            XmlDocument groups = LoadState(GROUPS_FILE);
            XmlElement group = FindGroup(groups, cmd.GetAttribute("group"));
            XmlElement lines = Parameter(cmd);
            if (group == null || lines == null)
                return Error(ERR_BAD_ARGUMENT, "unknown group or no lines");
            // Copied first: the node list is read lazily and would also hold the lines added below.
            List<XmlNode> oldLines = new List<XmlNode>();
            foreach (XmlNode oldLine in group.SelectNodes("line"))
                oldLines.Add(oldLine);
            foreach (XmlElement line in lines.SelectNodes("line"))
            {
                XmlElement newLine = (XmlElement)group.AppendChild(groups.ImportNode(line, true));
                // The wizard's "local" means a line of this computer.
                if (newLine.GetAttribute("remote_ip") == "local")
                    newLine.RemoveAttribute("remote_ip");
                if (!newLine.HasAttribute("line_id"))
                    newLine.SetAttribute("line_id", NewLineId(groups));
                XmlNode profiles = group.SelectSingleNode("line[@line_id='" + newLine.GetAttribute("line_id") + "']/profiles");
                if (profiles != null)
                    newLine.AppendChild(profiles.CloneNode(true));
                // Each device keeps the encoders set to it (set_encoders_to_line).
                foreach (XmlElement printer in newLine.SelectNodes("printers/printer"))
                {
                    XmlNode encoders = group.SelectSingleNode("line[@line_id='" + newLine.GetAttribute("line_id") + "']/printers/printer[@device_id='" + printer.GetAttribute("device_id") + "']/encoders");
                    printer.AppendChild(encoders != null ? encoders.CloneNode(true) : groups.CreateElement("encoders"));
                }
            }
            foreach (XmlNode oldLine in oldLines)
                group.RemoveChild(oldLine);
            group.SetAttribute("remote_name", cmd.GetAttribute("remote_name"));
            group.SetAttribute("is_name_sealed", cmd.GetAttribute("is_name_sealed") == "true" ? "true" : "false");
            SaveState(GROUPS_FILE, groups);
            return Ok();
        }

        /// <summary>
        /// One entry per line, and one for "*": true when the group has a group profile.
        /// </summary>
        string query_device_profile_info(XmlElement cmd)
        {
            XmlElement group = FindGroup(LoadState(GROUPS_FILE), cmd.GetAttribute("group"));
            if (group == null)
                return Error(ERR_BAD_ARGUMENT, "unknown group " + cmd.GetAttribute("group"));
            XmlDocument reply = new XmlDocument();
            reply.AppendChild(reply.CreateElement("lines"));
            foreach (XmlElement owner in group.SelectNodes(". | line"))
            {
                XmlElement item = (XmlElement)reply.DocumentElement.AppendChild(reply.CreateElement("line"));
                item.SetAttribute("display_name", owner == group ? PrinterDriver.ALL_PRODUCTION_LINES_DISPLAY_NAME : owner.GetAttribute("display_name"));
                item.SetAttribute("has_custom_profile", owner.SelectSingleNode("profiles/profile") != null ? "true" : "false");
            }
            return reply.OuterXml;
        }

        /// <summary>
        /// The line's own profile of the device, else the group's, else an empty profile (every
        /// setting at its default).
        /// </summary>
        string get_device_profile(XmlElement cmd)
        {
            XmlElement group = FindGroup(LoadState(GROUPS_FILE), cmd.GetAttribute("group"));
            if (group == null)
                return Error(ERR_BAD_ARGUMENT, "unknown group " + cmd.GetAttribute("group"));
            string device = "profiles/profile[@device_id='" + cmd.GetAttribute("device_id") + "']/device_profile";
            XmlElement owner = FindProfileOwner(group, cmd.GetAttribute("line"));
            XmlNode profile = (owner == null ? null : owner.SelectSingleNode(device)) ?? group.SelectSingleNode(device);
            if (profile != null)
                return profile.OuterXml;
            // Nothing stored for the device (a new group, or a restored group profile): the
            // driver's default profile of its hardware type.
            XmlNode hardwareType = group.SelectSingleNode("line/printers/printer[@device_id='" + cmd.GetAttribute("device_id") + "']/@hardware_type");
            return DefaultDeviceProfile(group.OwnerDocument, hardwareType == null ? "" : hardwareType.Value).OuterXml;
        }

        string set_device_profile(XmlElement cmd)
        {
            XmlDocument groups = LoadState(GROUPS_FILE);
            XmlElement group = FindGroup(groups, cmd.GetAttribute("group"));
            XmlElement owner = group == null ? null : FindProfileOwner(group, cmd.GetAttribute("line"));
            XmlElement deviceProfile = Parameter(cmd);
            if (owner == null || deviceProfile == null)
                return Error(ERR_BAD_ARGUMENT, "unknown group or line, or no profile");
            XmlNode profiles = owner.SelectSingleNode("profiles") ?? owner.AppendChild(groups.CreateElement("profiles"));
            XmlElement profile = (XmlElement)profiles.SelectSingleNode("profile[@device_id='" + cmd.GetAttribute("device_id") + "']");
            if (profile == null)
                profile = (XmlElement)profiles.AppendChild(groups.CreateElement("profile"));
            profile.RemoveAll();
            profile.SetAttribute("device_id", cmd.GetAttribute("device_id"));
            XmlElement stored = (XmlElement)profile.AppendChild(groups.ImportNode(deviceProfile, true));
            stored.RemoveAttribute("device_id");
            SaveState(GROUPS_FILE, groups);
            return Ok();
        }

        /// <summary>
        /// The line uses the group profile again.
        /// </summary>
        string delete_custom_profile(XmlElement cmd)
        {
            return RemoveProfiles(cmd, cmd.GetAttribute("line"));
        }

        /// <summary>
        /// The group uses the driver's defaults again.
        /// </summary>
        string restore_group_profile(XmlElement cmd)
        {
            return RemoveProfiles(cmd, PrinterDriver.DEFAULT_PROFILE_NAME);
        }

        string RemoveProfiles(XmlElement cmd, string line)
        {
            XmlDocument groups = LoadState(GROUPS_FILE);
            XmlElement group = FindGroup(groups, cmd.GetAttribute("group"));
            XmlElement owner = group == null ? null : FindProfileOwner(group, line);
            if (owner == null)
                return Error(ERR_BAD_ARGUMENT, "unknown group or line");
            foreach (XmlNode profiles in owner.SelectNodes("profiles"))
                owner.RemoveChild(profiles);
            SaveState(GROUPS_FILE, groups);
            return Ok();
        }

        /// <summary>
        /// The group for the group profile ("&lt;Default&gt;"), else the line of that display name.
        /// </summary>
        static XmlElement FindProfileOwner(XmlElement group, string line)
        {
            if (line == PrinterDriver.DEFAULT_PROFILE_NAME)
                return group;
            foreach (XmlElement node in group.SelectNodes("line"))
                if (node.GetAttribute("display_name") == line)
                    return node;
            return null;
        }
    }
}
