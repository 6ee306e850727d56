// Stand-in for the printer driver (see CoCOMServerClass.cs): the encoder ports assigned to the
// printers of a line (EncodingSetupPlugin, PrinterDriver.SetEncoderToLine/ClearEncodersInLine).
using System.Xml;

namespace WelviVik.Driver
{
    public partial class CoCOMServerClass
    {
        /// <summary>
        /// line_id of a local line, or line_id="0" with remote_ip; the elements are the line's
        /// &lt;printers&gt;. Each stored printer of the line takes the &lt;encoders&gt; (type and port)
        /// sent for its device_id, none when it has none, so the next get_all_lines shows them.
        /// </summary>
        string set_encoders_to_line(XmlElement cmd)
        {
            XmlDocument groups = LoadState(GROUPS_FILE);
            string lineId = cmd.GetAttribute("line_id");
            XmlElement line = null;
            foreach (XmlElement candidate in groups.SelectNodes("/groups/group/line"))
            {
                bool match = cmd.HasAttribute("remote_ip") ? candidate.GetAttribute("remote_ip") == cmd.GetAttribute("remote_ip")
                    : !candidate.HasAttribute("remote_ip") && candidate.GetAttribute("line_id") == lineId;
                if (match)
                {
                    line = candidate;
                    break;
                }
            }
            if (line == null)
                return Error(ERR_BAD_ARGUMENT, "no line " + lineId + " " + cmd.GetAttribute("remote_ip"));
            foreach (XmlElement printer in line.SelectNodes("printers/printer"))
            {
                XmlElement encoders = (XmlElement)printer.SelectSingleNode("encoders");
                if (encoders == null)
                    encoders = (XmlElement)printer.AppendChild(groups.CreateElement("encoders"));
                encoders.RemoveAll();
                XmlNodeList sent = cmd.SelectNodes("printers/printer[@device_id='" + printer.GetAttribute("device_id") + "']/encoders/encoder");
                foreach (XmlElement encoder in sent)
                {
                    XmlElement stored = (XmlElement)encoders.AppendChild(groups.CreateElement("encoder"));
                    stored.SetAttribute("type", encoder.GetAttribute("type"));
                    stored.SetAttribute("port", encoder.GetAttribute("port"));
                }
            }
            SaveState(GROUPS_FILE, groups);
            return Ok();
        }
    }
}
