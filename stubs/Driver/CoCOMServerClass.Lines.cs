// Stand-in for the printer driver (see CoCOMServerClass.cs): the production line configuration,
// the configured lines and the registered USB serial numbers.
using System.Xml;

namespace WelviVik.Driver
{
    public partial class CoCOMServerClass
    {
        string get_production_lines_configuration(XmlElement cmd)
        {
            XmlDocument doc = LoadState("production_lines.xml");
            if (GetOption("Device Configurator", "enable_legacy_devices") != "true")
            {
                foreach (XmlNode legacy in doc.SelectNodes("/production_lines/production_line[@legacy='true']"))
                    legacy.ParentNode.RemoveChild(legacy);
            }
            return doc.DocumentElement.OuterXml;
        }

        /// <summary>
        /// All lines of all groups. With remote_ip: the lines of that host, which are this machine's
        /// own (local) lines when it is an address of this machine, else none.
        /// </summary>
        string get_all_lines(XmlElement cmd)
        {
            XmlDocument groups = LoadState(GROUPS_FILE);
            XmlDocument lines = new XmlDocument();
            lines.AppendChild(lines.CreateElement("lines"));
            bool remote = cmd.HasAttribute("remote_ip");
            if (remote && !IsAddressOfThisMachine(cmd.GetAttribute("remote_ip")))
                return lines.OuterXml;
            foreach (XmlElement line in groups.SelectNodes("/groups/group/line"))
            {
                if (remote && line.HasAttribute("remote_ip"))
                    continue;
                XmlElement copy = (XmlElement)lines.DocumentElement.AppendChild(lines.ImportNode(line, true));
                foreach (XmlNode profiles in copy.SelectNodes("profiles"))
                    copy.RemoveChild(profiles);
            }
            return lines.OuterXml;
        }

        string get_registered_serial_numbers(XmlElement cmd)
        {
            XmlDocument doc = LoadState("serial_numbers.xml");
            XmlElement reply = NamedChild(doc.DocumentElement, "hardware_type", cmd.GetAttribute("hardware_type"), true);
            return reply.OuterXml;
        }
    }
}
