/*
 * Builds printer names and an RTF summary for the add-printer wizard from a ProductionLineSettings
 * object. MakeSuggestedPrinterName joins the first device of each group into a name, and
 * MakeUniquePrinterName and IsPrinterNameExisting check names against the printers installed on
 * the system. MakeRtfSummary fills resource RTF templates with escaped, translated device data.
 * Each template passes through _GetCleanedRtfForFormat before translation and string.Format, and
 * the per-device block is first cut out of its template by _ExtractPart.
 */
using WelviVik.Driver;
using WelviVik.Helper;
using WelviVik.Localization;
using WELVIVO;
using System;
using System.Linq;
using System.Drawing.Printing;
using System.Text;

namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    class PrinterWizardHelper
    {
        /// <summary>
        /// Markers around the repeatable per-device block inside the device template; text outside
        /// them is dropped by _ExtractPart.
        /// </summary>
        private const string RTF_PART_START = "%1%";
        private const string RTF_PART_END = "%2%";

        private static PrinterWizardHelper instance = null;
        private string translatedPrinterPort_;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static PrinterWizardHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PrinterWizardHelper();
                }
                return instance;
            }
        }

        public PrinterWizardHelper()
        {
            translatedPrinterPort_ = Localizer.Instance.GetTranslation(Device.NATIVE_PORT_PRINTER);
        }

        /// <summary>
        /// Joins the display name of the first device of each group with " + ", e.g. groups whose
        /// first devices are A and B give "A + B". No groups give "", and a group without devices
        /// throws when indexed.
        /// </summary>
        public string MakeSuggestedPrinterName(ProductionLineSettings productionLineSettings)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < productionLineSettings.deviceGroups.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(" + ");
                }
                sb.Append(productionLineSettings.deviceGroups[i].devices[0].HardwareTypeDisplayName);
            }

            return sb.ToString();
        }
        
        public string MakeUniquePrinterName(string printerName)
        {
            string newPrinterName = printerName;
            int counter = 2;
            var knownPrinters = PrinterSettings.InstalledPrinters.Cast<string>().ToList();
            while (knownPrinters.Contains(newPrinterName))
            {
                newPrinterName = printerName + " " + counter++;
            }
            return newPrinterName;
        }

        /// <summary>
        /// Exact, case-sensitive lookup among the installed printer names.
        /// </summary>
        public bool IsPrinterNameExisting(string printerName)
        {
            var knownPrinters = PrinterSettings.InstalledPrinters.Cast<string>().ToList();
            return knownPrinters.Contains(printerName);
        }

        public string MakeRtfSummary(ProductionLineSettings productionLineSettings)
        {
            // Smart-line summaries use their own template, with the remote IP at {0} and the
            // escaped group name at {1}, and list no devices.
            if (productionLineSettings.addSmartLine)
            {
                string localizedText = Localizer.Instance.GetTranslation(_GetCleanedRtfForFormat(Properties.Resources.TemplateSummaryRemoteSmartLine));
                return string.Format(localizedText, productionLineSettings.remoteIp,
                    StringTools.GetRtfUnicodeEscapedString(productionLineSettings.groupName, StringTools.NO_TEXT_SIZE_CHANGE));
            }
            else
            {
                const int localizedLetterSizeOffset = 20;

                // "local" is the settings default, so only a non-empty address other than "local"
                // counts as remote.
                bool isRemote = productionLineSettings.remoteIp.Length > 0 && productionLineSettings.remoteIp != "local";
                // Japanese text is escaped with a size offset of 20, and other languages keep the
                // size unchanged.
                int fontSizeOffset = Localizer.Instance.GetCurrentLanguage() == "jpn" ? localizedLetterSizeOffset : StringTools.NO_TEXT_SIZE_CHANGE;

                var rootTemplateRtf = Localizer.Instance.GetTranslation(_GetCleanedRtfForFormat(isRemote ? Properties.Resources.TemplateSummaryRemote : Properties.Resources.TemplateSummary));
                // Only the text between %1% and %2% of the device template is repeated per device,
                // after the same cleaning as the root template.
                var partialTemplateRtf = Localizer.Instance.GetTranslation(_GetCleanedRtfForFormat(_ExtractPart(Properties.Resources.TemplateDevice, RTF_PART_START, RTF_PART_END)));
                var deviceTypeLabel = Localizer.Instance.GetTranslation("Device type");
                var portLabel = Localizer.Instance.GetTranslation("Port");
                var portNumberLabel = Localizer.Instance.GetTranslation("Port number");

                StringBuilder connectedDevices = new StringBuilder();
                // Only active devices are counted, starting at 1, so inactive devices leave no
                // gaps in the numbering.
                var deviceCounter = 1;

                var atRemoteIp = "";
                if (isRemote)
                {
                    atRemoteIp = " (at " + productionLineSettings.remoteIp + ")";
                }

                // Device block placeholders: {0} running number, {1} translated kind of device,
                // {2} device type label, {3} hardware display name, {4} port label, {5} port name
                // and number, {6} the remote suffix. All of them except the number are
                // RTF-escaped.
                foreach (var deviceGroup in productionLineSettings.deviceGroups)
                {
                    foreach (var device in deviceGroup.devices)
                    {
                        if (device.IsActive)
                        {
                            var deviceInfo = DeviceInfos.Instance.GetDeviceInfo(DeviceInfos.Instance.GetHardwareTypeFromDisplayName(device.HardwareTypeDisplayName));
                            // A display name unknown to DeviceInfos gives an empty kind, which is
                            // still translated and escaped.
                            var kindOfDevice = deviceInfo != null ? deviceInfo.kindOfDevice : "";
                            
                            connectedDevices.AppendFormat(partialTemplateRtf,
                                deviceCounter,
                                StringTools.GetRtfUnicodeEscapedString(Localizer.Instance.GetTranslation(kindOfDevice), fontSizeOffset),
                                StringTools.GetRtfUnicodeEscapedString(deviceTypeLabel, fontSizeOffset),
                                StringTools.GetRtfUnicodeEscapedString(device.HardwareTypeDisplayName, fontSizeOffset),
                                StringTools.GetRtfUnicodeEscapedString(portLabel, fontSizeOffset),
                                StringTools.GetRtfUnicodeEscapedString(PortHelper.FormattedTranslatedPortNameAndNumber(device), fontSizeOffset),
                                StringTools.GetRtfUnicodeEscapedString(atRemoteIp, fontSizeOffset));
                            deviceCounter++;
                        }
                    }
                }
                // Root template placeholders: {0} group name, {1} the joined device blocks, {2}
                // the default-printer sentence wrapped in \par breaks or "", {3} the raw remote
                // IP.
                return string.Format(rootTemplateRtf, StringTools.GetRtfUnicodeEscapedString(productionLineSettings.groupName, fontSizeOffset), 
                                                     connectedDevices.ToString(),
                                                     productionLineSettings.isDefaultPrinterSelected ? " \\par " + StringTools.GetRtfUnicodeEscapedString(Localizer.Instance.GetTranslation("and set as the default printer."), fontSizeOffset) + " \\par" : "",
                                                     productionLineSettings.remoteIp);
            }
        }
        
        /// <summary>
        /// Returns the text strictly between the first start marker and the first end marker. Both
        /// markers must be present and the end marker must follow the start, otherwise Substring
        /// throws.
        /// </summary>
        private string _ExtractPart(string fullRtfText, string startPattern, string endPattern)
        {
            var start = fullRtfText.IndexOf(startPattern) + startPattern.Length;
            var end = fullRtfText.IndexOf(endPattern);
            return fullRtfText.Substring(start, end - start);
        }

        /// <summary>
        /// Turns resource RTF into a format string: literal RTF braces are doubled so string.Format
        /// keeps them, then angle brackets become placeholders, e.g. "{\b &lt;0&gt;}" becomes "{{\b
        /// {0}}}". The doubling must run first, or the new placeholder braces would be doubled too.
        /// </summary>
        private string _GetCleanedRtfForFormat(string fullRtf)
        {
            return fullRtf.Replace("{", "{{").Replace("}", "}}")
                .Replace("<", "{")
                .Replace(">", "}");
        }
    }
}
