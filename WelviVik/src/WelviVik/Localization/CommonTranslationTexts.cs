/*
 * Holds the application's fixed user-facing texts as LocalizationBinding objects, reached through
 * a lazily created Instance. Every binding is a static field, built when the type is first used:
 * each CreateStaticTextBinding call registers the binding with Localizer and translates it at
 * once. A later Culture change therefore refreshes these texts in place, and callers reading Text
 * get the new language. The source text passed in is also the lookup key, so editing it changes
 * which translation is found. Texts containing {0} or {1} are format strings.
 */
using System;
using WelviVik.Driver;

namespace WelviVik.Localization
{
    public class CommonTranslationTexts
    {
        private static CommonTranslationTexts instance_;

        /// <summary>
        /// Static initializers run in textual order on first use of the type, and each one reaches
        /// Translator through Translate. A failing translation therefore surfaces as a
        /// TypeInitializationException, and the type stays unusable for the rest of the process.
        /// </summary>
        private static LocalizationBinding msgCaptionGroupNotification = Localizer.Instance.CreateStaticTextBinding("Device Line Grouping Notification");
        private static LocalizationBinding msgCaptionProfileChangeNotification = Localizer.Instance.CreateStaticTextBinding("Profile Change Notification");
        private static LocalizationBinding msgCaptionProfileNotification = Localizer.Instance.CreateStaticTextBinding("Device Line Profile Notification");
        private static LocalizationBinding msgCaptionConfirmDelete = Localizer.Instance.CreateStaticTextBinding("Confirm Delete");
        /// <summary>
        /// The angle brackets are part of the key, so "&lt;Default&gt;" and "Default" look up
        /// different translations.
        /// </summary>
        private static LocalizationBinding stateDefault = Localizer.Instance.CreateStaticTextBinding("<Default>");
        private static LocalizationBinding stateUnknown = Localizer.Instance.CreateStaticTextBinding("<Unknown>");
        /// <summary>
        /// The whole sentence, including the trailing advice, is one key; splitting or rewording it
        /// needs a matching translation entry.
        /// </summary>
        private static LocalizationBinding msgDmpHungUp = Localizer.Instance.CreateStaticTextBinding("The DMP is possibly hung up! Suggest to restart EDIsecure service before start the Device Configurator.");
        /// <summary>
        /// The \n\n breaks belong to the key. When Text is used as a format string, a translation
        /// must keep {0}; a missing placeholder drops the IP address, and a stray brace makes
        /// string.Format throw.
        /// </summary>
        private static LocalizationBinding msgNoConnection = Localizer.Instance.CreateStaticTextBinding("Could not connect to the IP address: {0}\n\nPlease check if the service EDIsecure is running at this address.");
        /// <summary>
        /// {0} sits inside escaped quotes, so the filled-in group name appears quoted in the
        /// message.
        /// </summary>
        private static LocalizationBinding msgConfirmDeleteGroup = Localizer.Instance.CreateStaticTextBinding("Do you really want to delete the device line group \"{0}\"?");
        private static LocalizationBinding msgNoGroupSelected = Localizer.Instance.CreateStaticTextBinding("No device line group selected!");
        private static LocalizationBinding msgNoProductionLineSelected = Localizer.Instance.CreateStaticTextBinding("No device line selected!");
        private static LocalizationBinding noLicensesAvailable = Localizer.Instance.CreateStaticTextBinding("No Licenses available.");
        /// <summary>
        /// The leading "* = " is part of the key as well as of the shown text.
        /// </summary>
        private static LocalizationBinding volumeLicenseFor = Localizer.Instance.CreateStaticTextBinding("* = Volume License for {0}");
        private static LocalizationBinding unlimited = Localizer.Instance.CreateStaticTextBinding("Unlimited");
        private static LocalizationBinding msgProfileChanged = Localizer.Instance.CreateStaticTextBinding("Profile has been changed. Save the changes?");
        /// <summary>
        /// One placeholder, {0}, for the count of running jobs.
        /// </summary>
        private static LocalizationBinding msgClearPrintJobs = Localizer.Instance.CreateStaticTextBinding("Please clear all print jobs before proceeding. There are {0} print jobs running.");
        /// <summary>
        /// Two placeholders: {0} is the printer and {1} the job count. A translation may reorder
        /// them by index but must keep both.
        /// </summary>
        private static LocalizationBinding msgClearPrintJobsForGroup = Localizer.Instance.CreateStaticTextBinding("Please clear all print jobs of the printer {0} before proceeding. There are {1} print jobs running.");
        private static LocalizationBinding msgAddGroupFailed = Localizer.Instance.CreateStaticTextBinding("Add new device line group failed");
        private static LocalizationBinding msgAddGroupCanceled = Localizer.Instance.CreateStaticTextBinding("Add new device line group canceled");
        private static LocalizationBinding msgDeleteGroupFailed = Localizer.Instance.CreateStaticTextBinding("Delete device line group failed");
        private static LocalizationBinding msgDeleteGroupCanceled = Localizer.Instance.CreateStaticTextBinding("Delete device line group canceled");
        private static LocalizationBinding msgAddEditDeleteLineCanceled = Localizer.Instance.CreateStaticTextBinding("Add/Edit/Delete device line canceled");
        private static LocalizationBinding msgRenameGroupFailed = Localizer.Instance.CreateStaticTextBinding("Rename device line group failed");
        private static LocalizationBinding msgRenameGroupCanceled = Localizer.Instance.CreateStaticTextBinding("Rename device line group canceled");
        private static LocalizationBinding msgSelectSingleLine = Localizer.Instance.CreateStaticTextBinding("Select a single device line.");
        /// <summary>
        /// The example ranges and the \n break belong to the key. This text and the next differ in
        /// their opening words, so each gets its own cache entry.
        /// </summary>
        private static LocalizationBinding toolTipEnterNewPortAddress = Localizer.Instance.CreateStaticTextBinding("Enter new Port or Address/ID.\nE.g.: USB=1...7, LAN=192.168.0.1 ... 192.168.1.20");
        private static LocalizationBinding toolTipEnterPortAddress = Localizer.Instance.CreateStaticTextBinding("Enter Port and Address/ID.\nE.g.: USB=1...7, LAN=192.168.0.1 ... 192.168.1.20");
        private static LocalizationBinding restoreButtonTextGroup = Localizer.Instance.CreateStaticTextBinding("Restore Group");
        private static LocalizationBinding restoreButtonTextLine = Localizer.Instance.CreateStaticTextBinding("Restore Line");
        /// <summary>
        /// Bound to the same source text that PortHelper.FillPorts translates through
        /// Localizer.GetTranslation, both with id 0. The two share one cache entry, so PortHelper
        /// can map the shown printer label back to Device.NATIVE_PORT_PRINTER by comparing against
        /// PortPrinter.Text.
        /// </summary>
        private static LocalizationBinding portPrinter = Localizer.Instance.CreateStaticTextBinding(Device.NATIVE_PORT_PRINTER);
        /// <summary>
        /// The caption bound on the next line goes with this message.
        /// </summary>
        private static LocalizationBinding msgNoILUControl = Localizer.Instance.CreateStaticTextBinding("This printer can't control the ILM/ILU laminator settings.");
        private static LocalizationBinding msgCaptionNoILUControl = Localizer.Instance.CreateStaticTextBinding("ILM/ILU Settings");
        private static LocalizationBinding newGroupName = Localizer.Instance.CreateStaticTextBinding("New Device Line Group Name");
        /// <summary>
        /// Title and filter name for choosing a license file; the file pattern itself is not part
        /// of this text.
        /// </summary>
        private static LocalizationBinding titleAddLicenses = Localizer.Instance.CreateStaticTextBinding("Select the license file");
        private static LocalizationBinding filterAddLicenses = Localizer.Instance.CreateStaticTextBinding("License files");
        private static LocalizationBinding msgAddLicensesSucceeded = Localizer.Instance.CreateStaticTextBinding("Updating license file succeeded.");
        private static LocalizationBinding msgAddLicensesFailed = Localizer.Instance.CreateStaticTextBinding("Updating license file failed.");
        private static LocalizationBinding msgNoProfile = Localizer.Instance.CreateStaticTextBinding("The printer's DevMode structure could not be retrieved. Was it created in Device Configurator and is the printer spooler running?");
        private static LocalizationBinding msgCannotFindInstallationDirectory = Localizer.Instance.CreateStaticTextBinding("Cannot find the installation directory. Please reinstall the product.");

        /// <summary>
        /// Computed once when the type initializes and not a binding, so it is never translated and
        /// does not follow a Culture change. A null or empty VendorProductName selects the fixed
        /// name; otherwise " Device Configurator" is appended, e.g. "Vendor" gives "Vendor Device
        /// Configurator".
        /// </summary>
        private static string brandedProductName = string.IsNullOrEmpty(WelviVik.Vendor.VendorData.VendorProductName) ? "EDIsecure Device Configurator" : WelviVik.Vendor.VendorData.VendorProductName + " Device Configurator";

        /// <summary>
        /// {0} is filled with the computer id; the rest of the text is shown as translated.
        /// </summary>
        private static LocalizationBinding msgCopyToClipboardClick = Localizer.Instance.CreateStaticTextBinding("Your Computer Id {0} has been copied to the clipboard. Please paste it with Ctrl+V in the mail you send to Belralio to obtain the required license file.");
        private static LocalizationBinding msgNoAcefPluginSelected = Localizer.Instance.CreateStaticTextBinding("Please select an ACEF plugin.");
        private static LocalizationBinding titleCopyToClipboardClick = Localizer.Instance.CreateStaticTextBinding("Computer Id");

        /// <summary>
        /// The local variant takes no argument; the remote one on the next line adds {0} for the
        /// other machine.
        /// </summary>
        private static LocalizationBinding updateLocalPcMessage = Localizer.Instance.CreateStaticTextBinding("Please update EDIsecure on your PC.");
        private static LocalizationBinding updateRemotePcMessage = Localizer.Instance.CreateStaticTextBinding("Please update EDIsecure on {0}.");
        /// <summary>
        /// A long single key; any edit to its wording needs a matching translation entry.
        /// </summary>
        private static LocalizationBinding remoteHardwareSettingMessage = Localizer.Instance.CreateStaticTextBinding("Action not supported for Smart Device Lines. Please modify the settings using the Device Configurator started on the embedded PC of the Smart Device Line.");

        /// <summary>
        /// Each property returns the shared static binding, so every CommonTranslationTexts object,
        /// including one assigned through Instance, exposes the same binding objects.
        /// </summary>
        public LocalizationBinding MsgCaptionGroupNotification
        {
            get { return msgCaptionGroupNotification; }
        }

        public LocalizationBinding MsgCaptionProfileChangeNotification
        {
            get { return msgCaptionProfileChangeNotification; }
        }

        public LocalizationBinding MsgCaptionProfileNotification
        {
            get { return msgCaptionProfileNotification; }
        }

        public LocalizationBinding MsgCaptionConfirmDelete
        {
            get { return msgCaptionConfirmDelete; }
        }

        public LocalizationBinding StateDefault
        {
            get { return stateDefault; }
        }

        public LocalizationBinding StateUnknown
        {
            get { return stateUnknown; }
        }

        public LocalizationBinding MsgDmpHungUp
        {
            get { return msgDmpHungUp; }
        }

        /// <summary>
        /// Text here is a format string with one {0}.
        /// </summary>
        public LocalizationBinding MsgNoConnection
        {
            get { return msgNoConnection; }
        }

        public LocalizationBinding MsgConfirmDeleteGroup
        {
            get { return msgConfirmDeleteGroup; }
        }

        public LocalizationBinding MsgNoGroupSelected
        {
            get { return msgNoGroupSelected; }
        }

        public LocalizationBinding MsgNoProductionLineSelected
        {
            get { return msgNoProductionLineSelected; }
        }

        public LocalizationBinding NoLicensesAvailable
        {
            get { return noLicensesAvailable; }
        }

        /// <summary>
        /// Text here is a format string with one {0}.
        /// </summary>
        public LocalizationBinding VolumeLicenseFor
        {
            get { return volumeLicenseFor; }
        }

        public LocalizationBinding Unlimited
        {
            get { return unlimited; }
        }

        public LocalizationBinding MsgProfileChanged
        {
            get { return msgProfileChanged; }
        }

        public LocalizationBinding MsgClearPrintJobs
        {
            get { return msgClearPrintJobs; }
        }

        /// <summary>
        /// Text here needs two arguments, in the order {0} then {1}.
        /// </summary>
        public LocalizationBinding MsgClearPrintJobsForGroup
        {
            get { return msgClearPrintJobsForGroup; }
        }

        public LocalizationBinding MsgAddGroupFailed
        {
            get { return msgAddGroupFailed; }
        }

        public LocalizationBinding MsgAddGroupCanceled
        {
            get { return msgAddGroupCanceled; }
        }

        public LocalizationBinding MsgDeleteGroupFailed
        {
            get { return msgDeleteGroupFailed; }
        }

        public LocalizationBinding MsgDeleteGroupCanceled
        {
            get { return msgDeleteGroupCanceled; }
        }

        public LocalizationBinding MsgAddEditDeleteLineCanceled
        {
            get { return msgAddEditDeleteLineCanceled; }
        }

        public LocalizationBinding MsgRenameGroupFailed
        {
            get { return msgRenameGroupFailed; }
        }

        public LocalizationBinding MsgRenameGroupCanceled
        {
            get { return msgRenameGroupCanceled; }
        }

        public LocalizationBinding MsgSelectSingleLine
        {
            get { return msgSelectSingleLine; }
        }

        public LocalizationBinding ToolTipEnterNewPortAddress
        {
            get { return toolTipEnterNewPortAddress; }
        }

        public LocalizationBinding ToolTipEnterPortAddress
        {
            get { return toolTipEnterPortAddress; }
        }

        public LocalizationBinding RestoreButtonTextGroup
        {
            get { return restoreButtonTextGroup; }
        }

        public LocalizationBinding RestoreButtonTextLine
        {
            get { return restoreButtonTextLine; }
        }
        /// <summary>
        /// PortHelper compares against this binding's Text, which changes with Culture, so the
        /// printer label it recognizes is always the current one.
        /// </summary>
        public LocalizationBinding PortPrinter
        {
            get { return portPrinter; }
        }

        public LocalizationBinding MsgNoILUControl
        {
            get { return msgNoILUControl; }
        }

        public LocalizationBinding MsgCaptionNoILUControl
        {
            get { return msgCaptionNoILUControl; }
        }

        public LocalizationBinding NewGroupName
        {
            get { return newGroupName; }
        }

        public LocalizationBinding TitleAddLicenses
        {
            get { return titleAddLicenses; }
        }

        public LocalizationBinding FilterAddLicenses
        {
            get { return filterAddLicenses; }
        }

        public LocalizationBinding MsgAddLicensesSucceeded
        {
            get { return msgAddLicensesSucceeded; }
        }

        public LocalizationBinding MsgAddLicensesFailed
        {
            get { return msgAddLicensesFailed; }
        }

        public LocalizationBinding MsgNoProfile
        {
            get { return msgNoProfile; }
        }

        public LocalizationBinding MsgCannotFindInstallationDirectory
        {
            get { return msgCannotFindInstallationDirectory; }
        }

        /// <summary>
        /// Returns a plain string fixed at type initialization, unlike the other properties.
        /// </summary>
        public string BrandedProductName
        {
            get { return brandedProductName; }
        }

        public LocalizationBinding MsgCopyToClipboardClick
        {
            get { return msgCopyToClipboardClick; }
        }

        public LocalizationBinding MsgNoAcefPluginSelected
        {
            get { return msgNoAcefPluginSelected; }
        }

        public LocalizationBinding TitleCopyToClipboardClick
        {
            get { return titleCopyToClipboardClick; }
        }

        public LocalizationBinding UpdateLocalPcMessage
        {
            get { return updateLocalPcMessage; }
        }

        /// <summary>
        /// Text here is a format string with one {0}.
        /// </summary>
        public LocalizationBinding UpdateRemotePcMessage
        {
            get { return updateRemotePcMessage; }
        }

        public LocalizationBinding RemoteHardwareSettingMessage
        {
            get { return remoteHardwareSettingMessage; }
        }

        /// <summary>
        /// Lazily created on first get; the static bindings exist independently of which object
        /// this property returns.
        /// </summary>
        public static CommonTranslationTexts Instance
        {
            // Replaces the shared object; assigning null makes the next get build a fresh one.
            set
            {
                instance_ = value;
            }
            get
            {
                if (instance_ == null)
                {
                    instance_ = new CommonTranslationTexts();
                }
                return instance_;
            }
        }
    }
}
