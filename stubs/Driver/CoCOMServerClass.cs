// Stand-in for the printer driver's COM server (the DMP's CoCOMServer coclass behind
// SdkHelper.IPrnDrvServer). A real COM class can't be created under Mono, so this managed class
// answers the driver's XML commands itself and keeps the driver's state in XML files.
//
// Commands: each <command name="X" ...> goes to the method `string X(XmlElement cmd)` of this
// partial class, found by reflection; each area adds its commands in its own partial file
// CoCOMServerClass.<Area>.cs. A batch <commands><command/>...</commands> is answered with
// <results><result accepted="true|false">REPLY</result>...</results>. Errors are replied as
// <error_output code=".." message=".."/>. Replies carry no XML declaration.
// Remote mode: a command with remote="addr" is answered only when addr is an address of this
// machine; otherwise it fails with 710600 (no traffic is ever sent). get_vendor_data describes the
// local driver and is always answered.
//
// State: XML files in the data folder, ADMINCENTER_DRIVER_DATA if set, else
// Preferences.CommonDriverDir (backslashes turned into '/' off Windows). Missing files are copied
// from the seed files in stubs/Driver/seed (embedded in WelviVik.dll), except global_options.xml,
// which only the installation (stubs/install.sh) lays down.
//   global_options.xml  <options><option name value/>...<module name="M"><option name value/>...
//                       [<debug><option name value/></debug>]</module>...</options>
//   texts.xml           translation table read by WELVIVO.Common.Translator:
//                       <texts><languages><language code name/>...</languages>
//                       <text id="source"><t lang="deu">...</t>...</text>...</texts>
//   vendor.xml          <vendor_data name short_name product_name volume_licensee/>
//   production_lines.xml  the get_production_lines_configuration reply; a production_line with
//                       legacy="true" is left out unless option enable_legacy_devices is "true"
//   serial_numbers.xml  <serial_numbers><hardware_type name><serial value/>...</hardware_type>...
//   groups.xml          <groups><group name [remote_name] [is_name_sealed] line_type>
//                         <profiles><profile device_id><device_profile>...</device_profile></profile>...</profiles>
//                         <line line_id display_name [remote_ip]>
//                           <printers><printer device_id port port_number hardware_type>
//                             <encoders><encoder type port/>...</encoders></printer>...</printers>
//                           [<profiles>...custom profile of this line, as the group's...</profiles>]
//                         </line>...
//                       </group>...</groups>
//                       line_type names a production_line of production_lines.xml; the group
//                       profile is the "*" (<Default>) profile, a line's own <profiles> its custom one.
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml;
using WelviVik.Logging;
using WelviVik.Settings;

namespace WelviVik.Driver
{
    public partial class CoCOMServerClass : SdkHelper.IPrnDrvServer
    {
        public const int MAKE_CONNECTION_FAILED = 710600;
        public const int ERR_UNKNOWN_COMMAND = 100001;
        public const int ERR_BAD_ARGUMENT = 100002;
        public const int ERR_COMMAND_FAILED = 100003;
        public const string GLOBAL_OPTIONS_FILE = "global_options.xml";
        public const string GROUPS_FILE = "groups.xml";

        static readonly object lock_ = new object();

        public int callFunc(ref string input, out string output)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            lock (lock_)
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.LoadXml(input);
                }
                catch (XmlException e)
                {
                    output = Error(ERR_BAD_ARGUMENT, "command is not XML: " + e.Message);
                    return 0;
                }
                int code;
                if (doc.DocumentElement.Name != "commands")
                {
                    output = Run(doc.DocumentElement, out code);
                    return code;
                }
                XmlDocument results = new XmlDocument();
                results.AppendChild(results.CreateElement("results"));
                int batchCode = 0;
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (!(node is XmlElement))
                        continue;
                    string reply = Run((XmlElement)node, out code);
                    batchCode = (code != 0) ? code : batchCode;
                    XmlElement result = (XmlElement)results.DocumentElement.AppendChild(results.CreateElement("result"));
                    result.SetAttribute("accepted", reply.StartsWith("<error_output") ? "false" : "true");
                    result.InnerXml = reply;
                }
                output = results.OuterXml;
                return batchCode;
            }
        }

        string Run(XmlElement cmd, out int code)
        {
            code = 0;
            string name = cmd.GetAttribute("name");
            string remote = cmd.GetAttribute("remote");
            if (remote.Length > 0 && name != "get_vendor_data" && !IsAddressOfThisMachine(remote))
            {
                code = MAKE_CONNECTION_FAILED;
                return Error(code, "no connection to " + remote);
            }
            MethodInfo method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new Type[] { typeof(XmlElement) }, null);
            if (cmd.Name != "command" || method == null || method.ReturnType != typeof(string))
                return Error(ERR_UNKNOWN_COMMAND, "unknown command " + name);
            SeedMissingFiles();
            try
            {
                return (string)method.Invoke(this, new object[] { cmd });
            }
            catch (TargetInvocationException e)
            {
                return Error(ERR_COMMAND_FAILED, name + " failed: " + e.InnerException.Message);
            }
        }

        static bool IsAddressOfThisMachine(string address)
        {
            if (StringEquals(address, "localhost") || StringEquals(address, Dns.GetHostName()))
                return true;
            IPAddress ip;
            if (!IPAddress.TryParse(address, out ip))
                return false;
            if (IPAddress.IsLoopback(ip))
                return true;
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                foreach (UnicastIPAddressInformation info in nic.GetIPProperties().UnicastAddresses)
                    if (info.Address.Equals(ip))
                        return true;
            return false;
        }

        static bool StringEquals(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        #region Helpers for the command files

        /// <summary>The data folder, created when missing.</summary>
        protected static string DataDir
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("ADMINCENTER_DRIVER_DATA");
                if (string.IsNullOrEmpty(dir))
                    dir = Preferences.Instance.CommonDriverDir;
                if (Path.DirectorySeparatorChar != '\\')
                    dir = dir.Replace('\\', Path.DirectorySeparatorChar);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>Copies each embedded seed file that the data folder lacks (global_options.xml is not embedded).</summary>
        static void SeedMissingFiles()
        {
            string dir = DataDir;
            Assembly assembly = typeof(CoCOMServerClass).Assembly;
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                if (!resource.StartsWith("DriverSeed."))
                    continue;
                string file = Path.Combine(dir, resource.Substring("DriverSeed.".Length));
                if (File.Exists(file))
                    continue;
                using (Stream source = assembly.GetManifestResourceStream(resource))
                using (Stream target = File.Create(file))
                    source.CopyTo(target);
            }
        }

        /// <summary>The state document of that name, or null when its file is missing.</summary>
        protected static XmlDocument LoadState(string name)
        {
            string file = Path.Combine(DataDir, name);
            if (!File.Exists(file))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc;
        }

        protected static void SaveState(string name, XmlDocument doc)
        {
            XmlWriterSettings settings = new XmlWriterSettings() { Indent = true, OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(DataDir, name), settings))
                doc.Save(writer);
        }

        protected static string Error(int code, string message)
        {
            return string.Format("<error_output code=\"{0}\" message=\"{1}\"/>", code, SecurityElement.Escape(message));
        }

        protected static string Ok()
        {
            return "<ok/>";
        }

        /// <summary>The first child element of the command (its element parameter), or null.</summary>
        protected static XmlElement Parameter(XmlElement cmd)
        {
            foreach (XmlNode node in cmd.ChildNodes)
                if (node is XmlElement)
                    return (XmlElement)node;
            return null;
        }

        /// <summary>The child element of parent with that tag and name attribute, created when create is set.</summary>
        protected static XmlElement NamedChild(XmlElement parent, string tag, string name, bool create)
        {
            foreach (XmlNode node in parent.ChildNodes)
                if (node is XmlElement && node.Name == tag && ((XmlElement)node).GetAttribute("name") == name)
                    return (XmlElement)node;
            if (!create)
                return null;
            XmlElement child = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(tag));
            child.SetAttribute("name", name);
            return child;
        }

        #endregion
    }
}
