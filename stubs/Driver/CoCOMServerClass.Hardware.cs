// Stand-in for the printer driver's hardware commands (the DMP's layout and material profiles,
// the hardware settings kept in the devices, and the devices' locking passwords).
//   load_profile file_name="%Layout"|"%Material" hardware_type="T": the layout (a device_profile
//       whose settings node holds the sections, see LayoutManager) or the materials of type T,
//       from layouts.xml / materials.xml; T is matched as PrinterDriver.LoadLayout spells it
//       ("MC-L " as "MCL-", "/" as "-").
//   get_hardware_settings_from_device group device_id line_id|(remote_ip line): the device's
//       settings node: what was last set, else the defaults of its type's layout.
//   set_hardware_settings_to_device group line_id device_id <device_profile>: stores the settings
//       nodes of the device's layout into the device (attributes not sent keep their values).
//   update_locking_password remote_ip line_id device_id <passwords old_password new_password/>:
//       refused when old_password is not the device's password; an empty new one removes it.
// State: devices.xml <devices><device group line_id device_id [password]><device_profile>..
using System;
using System.Xml;
using WelviVik.Settings;

namespace WelviVik.Driver
{
    public partial class CoCOMServerClass
    {
        const string LAYOUTS_FILE = "layouts.xml";
        const string MATERIALS_FILE = "materials.xml";
        const string DEVICES_FILE = "devices.xml";

        string load_profile(XmlElement cmd)
        {
            string file = cmd.GetAttribute("file_name");
            XmlElement entry = ForHardwareType(file == "%Material" ? MATERIALS_FILE : LAYOUTS_FILE, cmd.GetAttribute("hardware_type"));
            if (file == "%Material")
            {
                XmlElement materials = (XmlElement)(entry ?? LoadState(MATERIALS_FILE).DocumentElement).CloneNode(entry != null);
                materials.RemoveAttribute("hardware_types");
                return materials.OuterXml;
            }
            if (file != "%Layout" || entry == null)
                return Error(ERR_BAD_ARGUMENT, "no profile " + file + " for hardware type " + cmd.GetAttribute("hardware_type"));
            return Parameter(entry).OuterXml;
        }

        string get_hardware_settings_from_device(XmlElement cmd)
        {
            string error;
            XmlElement device = DeviceState(cmd, false, out error);
            return (device == null) ? error : Parameter(device).OuterXml;
        }

        string set_hardware_settings_to_device(XmlElement cmd)
        {
            string error;
            XmlElement device = DeviceState(cmd, true, out error);
            XmlElement profile = Parameter(cmd);
            if (device == null || profile == null)
                return error ?? Error(ERR_BAD_ARGUMENT, "no device_profile given");
            foreach (XmlNode node in Parameter(device).ChildNodes)
                SettingsManager.MergeElements((XmlElement)node, (XmlElement)profile.SelectSingleNode(node.Name));
            SaveState(DEVICES_FILE, device.OwnerDocument);
            return Ok();
        }

        string update_locking_password(XmlElement cmd)
        {
            string error;
            XmlElement device = DeviceState(cmd, true, out error);
            XmlElement passwords = Parameter(cmd);
            if (device == null || passwords == null)
                return error ?? Error(ERR_BAD_ARGUMENT, "no passwords given");
            if (device.GetAttribute("password") != passwords.GetAttribute("old_password"))
                return Error(ERR_COMMAND_FAILED, "The old password is wrong.");
            if (passwords.GetAttribute("new_password").Length == 0)
                device.RemoveAttribute("password");
            else
                device.SetAttribute("password", passwords.GetAttribute("new_password"));
            SaveState(DEVICES_FILE, device.OwnerDocument);
            return Ok();
        }

        /// <summary>The entry of layouts.xml or materials.xml whose hardware_types name the type, or null.</summary>
        static XmlElement ForHardwareType(string file, string hardwareType)
        {
            Func<string, string> key = t => t.Trim().Replace("MC-L ", "MCL-").Replace('/', '-').ToLowerInvariant();
            foreach (XmlElement entry in LoadState(file).DocumentElement.SelectNodes("*"))
                foreach (string type in entry.GetAttribute("hardware_types").Split(','))
                    if (key(type) == key(hardwareType))
                        return entry;
            return null;
        }

        /// <summary>
        /// The device profile of a device of the type that nothing was set for: the settings nodes
        /// of its layout with their own attributes and every setting at its default.
        /// </summary>
        static XmlElement DefaultDeviceProfile(XmlDocument doc, string hardwareType)
        {
            XmlElement profile = doc.CreateElement("device_profile");
            XmlElement layout = ForHardwareType(LAYOUTS_FILE, hardwareType);
            if (layout == null)
                return profile;
            foreach (XmlElement settings in Parameter(layout).SelectNodes("*"))
            {
                XmlElement node = (XmlElement)profile.AppendChild(doc.CreateElement(settings.Name));
                foreach (XmlAttribute attribute in settings.Attributes)
                    node.SetAttribute(attribute.Name, attribute.Value);
                foreach (XmlElement setting in settings.SelectNodes("section/setting"))
                {
                    string[] path = setting.GetAttribute("path").Split('@');
                    XmlElement element = node;
                    foreach (string step in path[0].Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                        element = (XmlElement)element.SelectSingleNode(step) ?? (XmlElement)element.AppendChild(doc.CreateElement(step));
                    element.SetAttribute(path[path.Length - 1], setting.GetAttribute("default"));
                }
            }
            return profile;
        }

        /// <summary>
        /// The devices.xml entry of the command's device (group, line_id or remote line, device_id),
        /// filled with its layout's defaults when new; saved only when save is set. Null and an
        /// error reply when the device or its line is unknown or unreachable.
        /// </summary>
        static XmlElement DeviceState(XmlElement cmd, bool save, out string error)
        {
            error = null;
            string remoteIp = cmd.GetAttribute("remote_ip");
            if (remoteIp.Length > 0 && !IsAddressOfThisMachine(remoteIp))
            {
                error = Error(MAKE_CONNECTION_FAILED, "no connection to " + remoteIp);
                return null;
            }
            XmlElement printer = null;
            foreach (XmlElement line in LoadState(GROUPS_FILE).SelectNodes("/groups/group/line"))
            {
                XmlElement group = (XmlElement)line.ParentNode;
                bool isLine = cmd.HasAttribute("line_id") ? line.GetAttribute("line_id") == cmd.GetAttribute("line_id") : line.GetAttribute("display_name") == cmd.GetAttribute("line");
                if (isLine && (!cmd.HasAttribute("group") || group.GetAttribute("name") == cmd.GetAttribute("group")))
                    foreach (XmlElement candidate in line.SelectNodes("printers/printer"))
                        if (candidate.GetAttribute("device_id") == cmd.GetAttribute("device_id"))
                            printer = candidate;
            }
            if (printer == null)
            {
                error = Error(ERR_BAD_ARGUMENT, "The device " + cmd.GetAttribute("device_id") + " is not in this line.");
                return null;
            }
            string groupName = ((XmlElement)printer.ParentNode.ParentNode.ParentNode).GetAttribute("name");
            string lineId = ((XmlElement)printer.ParentNode.ParentNode).GetAttribute("line_id");
            XmlDocument devices = LoadState(DEVICES_FILE);
            if (devices == null)
            {
                devices = new XmlDocument();
                devices.AppendChild(devices.CreateElement("devices"));
            }
            foreach (XmlElement device in devices.DocumentElement.SelectNodes("device"))
                if (device.GetAttribute("group") == groupName && device.GetAttribute("line_id") == lineId && device.GetAttribute("device_id") == printer.GetAttribute("device_id"))
                    return device;

            XmlElement entry = devices.CreateElement("device");
            entry.SetAttribute("group", groupName);
            entry.SetAttribute("line_id", lineId);
            entry.SetAttribute("device_id", printer.GetAttribute("device_id"));
            entry.AppendChild(DefaultDeviceProfile(devices, printer.GetAttribute("hardware_type")));
            devices.DocumentElement.AppendChild(entry);
            if (save)
                SaveState(DEVICES_FILE, devices);
            return entry;
        }
    }
}
