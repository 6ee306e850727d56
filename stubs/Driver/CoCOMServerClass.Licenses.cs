// Stands in for the driver's licence server: the licence list, licence activation and this
// computer's id. It holds no licences and refuses every licence file; nothing makes it report one.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace WelviVik.Driver
{
    public partial class CoCOMServerClass
    {
        string query_licenses(XmlElement command)
        {
            return "<licenses/>";
        }

        string add_licenses(XmlElement command)
        {
            return Error(ERR_COMMAND_FAILED, "the licence server refused " + command.GetAttribute("license_file"));
        }

        string query_this_computer_id(XmlElement command)
        {
            string source = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(source));
            string hex = BitConverter.ToString(hash, 0, 8).Replace("-", "");
            return "<computer_id id=\"" + hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4) + "\"/>";
        }
    }
}
