// Stand-in for the printer driver's group commands (part of the DMP's CoCOMServer, see
// CoCOMServerClass.cs): add, rename and delete device line groups, the job count of a group and
// the IPM check of a new device (set_lines_to_group is in CoCOMServerClass.Profiles.cs). They work on groups.xml, the state
// document of CoCOMServerClass.cs. Print jobs are kept in print_jobs.xml
// (<print_jobs><group name waiting printing/>...</print_jobs>); no file means no jobs.
using System;
using System.Xml;

namespace WelviVik.Driver
{
    public partial class CoCOMServerClass
    {
        public const string PRINT_JOBS_FILE = "print_jobs.xml";

        string add_group(XmlElement cmd)
        {
            string name = cmd.GetAttribute("group").Trim();
            XmlElement line = Parameter(cmd) == null ? null : (XmlElement)Parameter(cmd).SelectSingleNode("production_line");
            if (name.Length == 0 || line == null)
                return Error(ERR_BAD_ARGUMENT, "add_group needs a group name and a production_line");
            XmlDocument groups = LoadState(GROUPS_FILE);
            if (FindGroup(groups, name) != null)
                return "<add_group accepted=\"false\" error=\"" + System.Security.SecurityElement.Escape("The name \"" + name + "\" is already used by another device line group.") + "\"/>";
            XmlElement group = (XmlElement)groups.DocumentElement.AppendChild(groups.CreateElement("group"));
            group.SetAttribute("name", name);
            group.SetAttribute("line_type", line.GetAttribute("name"));
            group.AppendChild(groups.CreateElement("profiles"));
            XmlElement newLine = (XmlElement)group.AppendChild(groups.CreateElement("line"));
            newLine.SetAttribute("line_id", NewLineId(groups));
            newLine.SetAttribute("display_name", line.GetAttribute("display_name"));
            string remoteIp = line.GetAttribute("remote_ip");
            if (remoteIp.Length > 0 && remoteIp != "local")
                newLine.SetAttribute("remote_ip", remoteIp);
            XmlElement printers = (XmlElement)newLine.AppendChild(groups.CreateElement("printers"));
            foreach (XmlElement devices in line.SelectNodes("devices"))
            {
                XmlElement printer = (XmlElement)printers.AppendChild(groups.CreateElement("printer"));
                printer.SetAttribute("device_id", devices.GetAttribute("device_id"));
                printer.SetAttribute("port", "");
                printer.SetAttribute("port_number", "");
                printer.SetAttribute("hardware_type", ((XmlElement)devices.SelectSingleNode("device")).GetAttribute("hardware_type"));
                printer.AppendChild(groups.CreateElement("encoders"));
            }
            SaveState(GROUPS_FILE, groups);
            return "<add_group accepted=\"true\"/>";
        }

        string get_job_count_for_group(XmlElement cmd)
        {
            if (FindGroup(LoadState(GROUPS_FILE), cmd.GetAttribute("group")) == null)
                return Error(ERR_BAD_ARGUMENT, "no group " + cmd.GetAttribute("group"));
            XmlDocument jobs = LoadState(PRINT_JOBS_FILE);
            XmlElement entry = jobs == null ? null : NamedChild(jobs.DocumentElement, "group", cmd.GetAttribute("group"), false);
            return string.Format("<job_count waiting=\"{0}\" printing=\"{1}\"/>",
                entry == null ? 0 : ToInt(entry.GetAttribute("waiting")), entry == null ? 0 : ToInt(entry.GetAttribute("printing")));
        }

        string delete_group(XmlElement cmd)
        {
            XmlDocument groups = LoadState(GROUPS_FILE);
            XmlElement group = FindGroup(groups, cmd.GetAttribute("group"));
            if (group == null)
                return Error(ERR_BAD_ARGUMENT, "no group " + cmd.GetAttribute("group"));
            groups.DocumentElement.RemoveChild(group);
            SaveState(GROUPS_FILE, groups);
            return Ok();
        }

        string rename_group(XmlElement cmd)
        {
            XmlDocument groups = LoadState(GROUPS_FILE);
            XmlElement group = FindGroup(groups, cmd.GetAttribute("group"));
            string newName = cmd.GetAttribute("new_group").Trim();
            if (group == null || newName.Length == 0)
                return Error(ERR_BAD_ARGUMENT, "rename_group needs a known group and a new name");
            XmlElement other = FindGroup(groups, newName);
            if (other != null && other != group)
                return Error(ERR_COMMAND_FAILED, "the name " + newName + " is already used by another group");
            // The devices keep their settings and passwords under the new group name.
            XmlDocument devices = LoadState(DEVICES_FILE);
            if (devices != null)
            {
                foreach (XmlElement device in devices.SelectNodes("/devices/device"))
                    if (device.GetAttribute("group") == group.GetAttribute("name"))
                        device.SetAttribute("group", newName);
                SaveState(DEVICES_FILE, devices);
            }
            group.SetAttribute("name", newName);
            SaveState(GROUPS_FILE, groups);
            return Ok();
        }

        /// <summary>
        /// A device may be added on a port and address (other than none) that no active printer of any
        /// line uses yet.
        /// </summary>
        string is_new_device_with_hardware_type_allowed(XmlElement cmd)
        {
            XmlElement newPrinter = Parameter(cmd);
            if (newPrinter == null)
                return Error(ERR_BAD_ARGUMENT, "is_new_device_with_hardware_type_allowed needs a printer");
            bool allowed = true;
            foreach (XmlElement printer in LoadState(GROUPS_FILE).SelectNodes("/groups/group/line/printers/printer[not(@active='false')]"))
                allowed &= !(StringEquals(printer.GetAttribute("port"), newPrinter.GetAttribute("port"))
                    && printer.GetAttribute("port_number") == newPrinter.GetAttribute("port_number")
                    && newPrinter.GetAttribute("port_number") != Device.NO_PORT_NUMBER);
            return "<ipm_result is_ipm_allowed=\"" + (allowed ? "true" : "false") + "\"/>";
        }

        static XmlElement FindGroup(XmlDocument groups, string name)
        {
            foreach (XmlElement group in groups.DocumentElement.SelectNodes("group"))
                if (StringEquals(group.GetAttribute("name"), name))
                    return group;
            return null;
        }

        static string NewLineId(XmlDocument groups)
        {
            int max = 0;
            foreach (XmlElement line in groups.SelectNodes("/groups/group/line"))
                max = Math.Max(max, ToInt(line.GetAttribute("line_id")));
            return (max + 1).ToString();
        }

        static int ToInt(string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }
    }
}
