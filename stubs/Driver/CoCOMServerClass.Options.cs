// Stand-in for the printer driver (see CoCOMServerClass.cs): global options, vendor data and the
// driver version.
using System.Diagnostics;
using System.IO;
using System.Xml;
using WELVIVO.Common;

namespace WelviVik.Driver
{
    public partial class CoCOMServerClass
    {
        static string MissingOptions()
        {
            return Error((int)PrtErrno.PRT_ERR_XML_ALL, GLOBAL_OPTIONS_FILE + " is missing");
        }

        string get_global_options(XmlElement cmd)
        {
            XmlDocument options = LoadState(GLOBAL_OPTIONS_FILE);
            return options == null ? MissingOptions() : options.DocumentElement.OuterXml;
        }

        string set_global_options(XmlElement cmd)
        {
            XmlElement options = Parameter(cmd);
            if (options == null || options.Name != "options")
                return Error(ERR_BAD_ARGUMENT, "set_global_options needs an <options> element");
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.ImportNode(options, true));
            SaveState(GLOBAL_OPTIONS_FILE, doc);
            return Ok();
        }

        string get_global_option_value(XmlElement cmd)
        {
            return GlobalOptionValue(cmd, false);
        }

        string set_global_option_value(XmlElement cmd)
        {
            return GlobalOptionValue(cmd, true);
        }

        /// <summary>
        /// The parameter is <module name="M"><option name="N" [value="V"]/></module>; module "" is
        /// the top level of the options document.
        /// </summary>
        static string GlobalOptionValue(XmlElement cmd, bool set)
        {
            XmlElement module = Parameter(cmd);
            XmlElement wanted = module == null ? null : Parameter(module);
            if (wanted == null || module.Name != "module" || wanted.Name != "option")
                return Error(ERR_BAD_ARGUMENT, cmd.GetAttribute("name") + " needs <module name=\"..\"><option name=\"..\"/></module>");
            XmlDocument doc = LoadState(GLOBAL_OPTIONS_FILE);
            if (doc == null)
                return MissingOptions();
            string moduleName = module.GetAttribute("name");
            XmlElement container = moduleName.Length == 0 ? doc.DocumentElement : NamedChild(doc.DocumentElement, "module", moduleName, set);
            XmlElement option = container == null ? null : NamedChild(container, "option", wanted.GetAttribute("name"), set);
            if (option == null)
                return Error(ERR_BAD_ARGUMENT, "no option '" + wanted.GetAttribute("name") + "' in module '" + moduleName + "'");
            if (set)
            {
                option.SetAttribute("value", wanted.GetAttribute("value"));
                SaveState(GLOBAL_OPTIONS_FILE, doc);
            }
            return option.OuterXml;
        }

        /// <summary>The option's value, or "" when it or the options document is missing.</summary>
        protected static string GetOption(string moduleName, string optionName)
        {
            XmlDocument doc = LoadState(GLOBAL_OPTIONS_FILE);
            XmlElement module = doc == null ? null : NamedChild(doc.DocumentElement, "module", moduleName, false);
            XmlElement option = module == null ? null : NamedChild(module, "option", optionName, false);
            return option == null ? "" : option.GetAttribute("value");
        }

        string get_vendor_data(XmlElement cmd)
        {
            return LoadState("vendor.xml").DocumentElement.OuterXml;
        }

        string get_driver_version(XmlElement cmd)
        {
            string path = Path.Combine(Path.Combine(PrinterDriver.GetInstallationDirectory(), "Printer Driver"), "dmp.exe");
            if (!File.Exists(path))
                return Error(ERR_COMMAND_FAILED, path + " is missing");
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("driver_version")).Attributes.Append(doc.CreateAttribute("version")).Value =
                FileVersionInfo.GetVersionInfo(path).FileVersion;
            return doc.OuterXml;
        }
    }
}
