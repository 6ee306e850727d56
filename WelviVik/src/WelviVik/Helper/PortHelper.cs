/*
 * Fills a port combo box with the port types allowed for a production line, hardware type and
 * device, and converts between native port names and the text shown to the user. Only the printer
 * port is translated. The converters accept either form and compare against
 * CommonTranslationTexts.PortPrinter, which binds the same source text,
 * Device.NATIVE_PORT_PRINTER, that FillPorts translates through Localizer with id 0, so they
 * reverse what the combo box shows. GetAllSerialNumbers reads the driver's XML serial list and
 * reshapes each entry by hardware type.
 */
using System;
using System.Windows.Forms;
using WelviVik.Localization;
using WelviVik.Logging;
using WelviVik.Driver;
using System.Xml;
using System.Collections.Generic;

namespace WelviVik.Helper
{
    public class PortHelper
    {
        public static void FillPorts(
            ComboBox comboBoxPort,
            string productionLineType,
            string hardwareType,
            int deviceId,
            string nativePortDefaultSelection)
        {
            // An empty list leaves the box empty, with nothing selected, and disabled by the last
            // step.
            IList<string> nativePorts = ProductionLineTypes.Instance.GetPossibleNativePortTypes(productionLineType, hardwareType, deviceId);
            string port = "";

            comboBoxPort.Items.Clear();

            foreach (string nativePort in nativePorts)
            {
                string translatedPort = nativePort;

                // Only the printer port is shown translated; every other port name is added as it
                // is.
                if (translatedPort == Device.NATIVE_PORT_PRINTER)
                {
                    translatedPort = Localizer.Instance.GetTranslation(translatedPort);
                }

                comboBoxPort.Items.Add(translatedPort);

                // A port is remembered for selection only when it is the sole entry, e.g. a single
                // "USB" selects "USB".
                if (nativePorts.Count == 1)
                {
                    port = translatedPort;
                }
            }

            if (port.Length == 0)
            {
                // FindString matches the first item that starts with the translated default,
                // ignoring case; no match gives -1, which leaves nothing selected.
                comboBoxPort.SelectedIndex = comboBoxPort.FindString(Localizer.Instance.GetTranslation(nativePortDefaultSelection));
            }
            else
            {
                comboBoxPort.SelectedItem = port;
            }

            // A single choice is still shown but cannot be changed.
            comboBoxPort.Enabled = comboBoxPort.Items.Count > 1;
        }

        public static bool IsPrinterPort(string anyPort)
        {
            // Accepts either the native name or the translated label, because ToNativePort maps
            // the label back first.
            return ToNativePort(anyPort) == Device.NATIVE_PORT_PRINTER;
        }

        public static string ToTranslatedPort(string anyPort)
        {
            return IsPrinterPort(anyPort) ? CommonTranslationTexts.Instance.PortPrinter.Text : anyPort;
        }

        public static string ToNativePort(string anyPort)
        {
            // Only the exact current printer label maps back; any other value, including a native
            // name, passes through unchanged, so a second call has no further effect.
            return anyPort == CommonTranslationTexts.Instance.PortPrinter.Text ? Device.NATIVE_PORT_PRINTER : anyPort;
        }

        public static bool HasPrinterPort(Device device)
        {
            return IsPrinterPort(device.NativePort);
        }

        public static string TranslatedPort(Device device)
        {
            return IsPrinterPort(device.NativePort) ? CommonTranslationTexts.Instance.PortPrinter.Text : device.NativePort;
        }

        public static string FormattedTranslatedPortNameAndNumber(Device device)
        {
            // E.g. native "USB" with PortNumber 3 gives "USB 3"; the printer port gets its label
            // with no number.
            return TranslatedPort(device) + (!IsPrinterPort(device.NativePort) ? " " + device.PortNumber : "");
        }

        public static List<string> GetAllSerialNumbers(string hardwareType)
        {
            List<string> serials = new List<string>();

            XmlDocument doc = PrinterDriver.GetAllSerialNumbers(hardwareType);
            // Each child of the document's first node must carry a value attribute; its text is
            // logged and then reshaped below by hardware type.
            XmlNodeList nodes = doc.FirstChild.ChildNodes;

            foreach (XmlNode node in nodes)
            {
                string serial = node.Attributes.GetNamedItem("value").Value;

                Dclog.W("GetAllSerialNumbers: " + serial);

                // Keeps only the fourth character, so "ABC7XY" gives "7". Serials of three
                // characters or fewer fall through to the generic rule at the end.
                if (hardwareType == "MC660" || hardwareType == "MC630")
                {
                    if (serial.Length > 3)
                    {
                        serial = serial.Substring(3, 1);
                        serials.Add(serial);
                        continue;
                    }
                }

                if (hardwareType == "RTP2_D300" || hardwareType == "RTP2_D600" || hardwareType == "RTP2_P600")
                {
                    if (serial.Length > 0)
                    {
                        // A serial that starts with '0' and ends in '_' loses all trailing
                        // underscores, so "012__" gives "012". These types keep every serial, even
                        // an empty one.
                        if (serial[0] == '0' && serial[serial.Length - 1] == '_')
                        {
                            serial = serial.TrimEnd(new char[] { '_' });
                        }
                    }

                    serials.Add(serial);
                    continue;
                }

                if (hardwareType == "FEM8000" || hardwareType == "DF8000")
                {
                    if (serial.Length > 7)
                    {
                        serial = serial.Substring(7, 1);
                        // The eighth character is shifted by '/' (47): '3' (51) gives 4, so
                        // "ABCDEFG3" yields "4". Serials of seven characters or fewer fall
                        // through.
                        int number = serial[0] - '/';
                        serial = number.ToString();
                        serials.Add(serial);
                        continue;
                    }
                }

                // For the remaining cases a serial ending in '_' is dropped.
                if (serial.Length > 0 && serial[serial.Length - 1] == '_')
                {
                    continue;
                }

                serials.Add(serial);
            }

            if (serials.Count == 0)
            {
                // These types get a single "-" entry when nothing was collected.
                if (hardwareType == "MC-L LS" || hardwareType == "MC-L US" || hardwareType == "MC-L DS")
                {
                    serials.Add("-");
                }
            }

            return serials;
        }
    }
}
