// Stand-in for the printer driver's group and device-profile commands (the DMP's answers to
// PrinterDriver.QueryAllGroups and DeviceProfileHelper). The groups live in the driver's groups
// document; each <group> keeps its profiles in a <profiles> child: <profile line=".." device_id="..">
// holding a <device_profile>. The line "<Default>" is the group profile (the "*" line), any other
// line name a line's custom profile.
using System;
using System.Xml;

namespace WelviVik.Driver
{
    public partial class CoCOMServerClass
    {
        private const string PROFILES_DEFAULT_LINE = "<Default>";

        public string query_groups_with_hardware_types(XmlElement command)
        {
            XmlDocument doc = _ProfilesGroups();
            XmlDocument reply = new XmlDocument();
            XmlElement root = (XmlElement)reply.AppendChild(reply.CreateElement("groups"));
            foreach (XmlElement group in doc.DocumentElement.SelectNodes("group"))
            {
                XmlElement item = (XmlElement)root.AppendChild(reply.CreateElement("group"));
                foreach (string name in new[] { "name", "remote_name", "is_name_sealed" })
                {
                    if (group.HasAttribute(name))
                    {
                        item.SetAttribute(name, group.GetAttribute(name));
                    }
                }
            }
            return reply.OuterXml;
        }

        public string get_data_from_group(XmlElement command)
        {
            XmlElement group = _ProfilesFindGroup(_ProfilesGroups(), command);
            if (group == null)
            {
                return _ProfilesError(command);
            }
            XmlElement copy = (XmlElement)group.CloneNode(true);
            foreach (XmlNode profiles in copy.SelectNodes("profiles"))
            {
                copy.RemoveChild(profiles);
            }
            return copy.OuterXml;
        }

        public string set_lines_to_group(XmlElement command)
        {
            XmlDocument doc = _ProfilesGroups();
            XmlElement group = _ProfilesFindGroup(doc, command);
            XmlNode lines = command.SelectSingleNode("lines");
            if (group == null || lines == null)
            {
                return _ProfilesError(command);
            }
            int lineId = 0;
            foreach (XmlAttribute id in doc.SelectNodes("//lines/line/@line_id"))
            {
                int value;
                lineId = Int32.TryParse(id.Value, out value) ? Math.Max(lineId, value) : lineId;
            }
            XmlElement newLines = (XmlElement)doc.ImportNode(lines, true);
            foreach (XmlElement line in newLines.SelectNodes("line[not(@line_id)]"))
            {
                line.SetAttribute("line_id", (++lineId).ToString());
            }
            XmlNode oldLines = group.SelectSingleNode("lines");
            if (oldLines != null)
            {
                group.ReplaceChild(newLines, oldLines);
            }
            else
            {
                group.AppendChild(newLines);
            }
            group.SetAttribute("remote_name", command.GetAttribute("remote_name"));
            group.SetAttribute("is_name_sealed", command.GetAttribute("is_name_sealed") == "true" ? "true" : "false");
            _ProfilesSave(doc);
            return "<result/>";
        }

        public string query_device_profile_info(XmlElement command)
        {
            XmlElement group = _ProfilesFindGroup(_ProfilesGroups(), command);
            if (group == null)
            {
                return _ProfilesError(command);
            }
            XmlDocument reply = new XmlDocument();
            XmlElement root = (XmlElement)reply.AppendChild(reply.CreateElement("lines"));
            foreach (XmlElement line in group.SelectNodes("lines/line"))
            {
                string name = line.GetAttribute("display_name");
                XmlElement item = (XmlElement)root.AppendChild(reply.CreateElement("line"));
                item.SetAttribute("display_name", name);
                item.SetAttribute("has_custom_profile", _ProfilesFind(group, name, null) != null ? "true" : "false");
            }
            // The "*" line tells whether the group profile differs from the defaults.
            XmlElement all = (XmlElement)root.AppendChild(reply.CreateElement("line"));
            all.SetAttribute("display_name", "*");
            all.SetAttribute("has_custom_profile", _ProfilesFind(group, PROFILES_DEFAULT_LINE, null) != null ? "true" : "false");
            return reply.OuterXml;
        }

        /// <summary>
        /// The line's own profile of the device, else the group profile, else an empty profile
        /// (every setting at its default).
        /// </summary>
        public string get_device_profile(XmlElement command)
        {
            XmlElement group = _ProfilesFindGroup(_ProfilesGroups(), command);
            if (group == null)
            {
                return _ProfilesError(command);
            }
            string deviceId = command.GetAttribute("device_id");
            XmlElement profile = _ProfilesFind(group, command.GetAttribute("line"), deviceId) ?? _ProfilesFind(group, PROFILES_DEFAULT_LINE, deviceId);
            return profile != null ? profile.FirstChild.OuterXml : "<device_profile/>";
        }

        public string set_device_profile(XmlElement command)
        {
            XmlDocument doc = _ProfilesGroups();
            XmlElement group = _ProfilesFindGroup(doc, command);
            XmlNode deviceProfile = command.SelectSingleNode("device_profile");
            if (group == null || deviceProfile == null)
            {
                return _ProfilesError(command);
            }
            string line = command.GetAttribute("line");
            string deviceId = command.GetAttribute("device_id");
            XmlElement profile = _ProfilesFind(group, line, deviceId);
            if (profile == null)
            {
                XmlNode profiles = group.SelectSingleNode("profiles") ?? group.AppendChild(doc.CreateElement("profiles"));
                profile = (XmlElement)profiles.AppendChild(doc.CreateElement("profile"));
                profile.SetAttribute("line", line);
                profile.SetAttribute("device_id", deviceId);
            }
            profile.InnerXml = deviceProfile.OuterXml;
            _ProfilesSave(doc);
            return "<result/>";
        }

        /// <summary>
        /// Drops every custom profile of the line; the line uses the group profile again.
        /// </summary>
        public string delete_custom_profile(XmlElement command)
        {
            return _ProfilesRemove(command, command.GetAttribute("line"));
        }

        /// <summary>
        /// Drops the group profile; the group uses the driver's defaults again.
        /// </summary>
        public string restore_group_profile(XmlElement command)
        {
            return _ProfilesRemove(command, PROFILES_DEFAULT_LINE);
        }

        private string _ProfilesRemove(XmlElement command, string line)
        {
            XmlDocument doc = _ProfilesGroups();
            XmlElement group = _ProfilesFindGroup(doc, command);
            if (group == null)
            {
                return _ProfilesError(command);
            }
            XmlElement profile;
            while ((profile = _ProfilesFind(group, line, null)) != null)
            {
                profile.ParentNode.RemoveChild(profile);
            }
            _ProfilesSave(doc);
            return "<result/>";
        }

        /// <summary>
        /// The stored profile of the line (and of the device, unless deviceId is null), or null.
        /// </summary>
        private static XmlElement _ProfilesFind(XmlElement group, string line, string deviceId)
        {
            foreach (XmlElement profile in group.SelectNodes("profiles/profile"))
            {
                if (profile.GetAttribute("line") == line && (deviceId == null || profile.GetAttribute("device_id") == deviceId))
                {
                    return profile;
                }
            }
            return null;
        }

        private static XmlElement _ProfilesFindGroup(XmlDocument doc, XmlElement command)
        {
            foreach (XmlElement group in doc.DocumentElement.SelectNodes("group"))
            {
                if (group.GetAttribute("name") == command.GetAttribute("group"))
                {
                    return group;
                }
            }
            return null;
        }

        private static string _ProfilesError(XmlElement command)
        {
            XmlDocument reply = new XmlDocument();
            XmlElement error = (XmlElement)reply.AppendChild(reply.CreateElement("error_output"));
            error.SetAttribute("code", "100001");
            error.SetAttribute("message", "Unknown group: " + command.GetAttribute("group"));
            return reply.OuterXml;
        }
    }
}
