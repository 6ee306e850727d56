/*
 * Checks the Options page against the global options that PrinterDriver reads and writes. Each
 * check box is mapped to the XPath of its option element. Stored reads that option's value
 * attribute from the driver, so every assertion compares the screen with what was saved. Show
 * loads the plugin, and for a page plugin hosts it in a new shown form before selecting it.
 * Password dialogs are answered through Answer, which must be called before the click that opens
 * the ChangeAdminCenterPassword form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CalbeTix;
using WELVIVO.Common;
using WelviVik;
using WelviVik.Driver;
using WelviVik.Localization;
using WelviVik.Settings;
using Xunit;

namespace AdminCenter.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// {0} is filled with the option name through string.Format. Spool has no placeholder,
        /// because it names one debug option.
        /// </summary>
        const string Jm = "/options/module[@name=\"Job Monitor\"]/option[@name=\"{0}\"]";
        const string Dmp = "/options/module[@name=\"Driver Master Process\"]/option[@name=\"{0}\"]";
        const string Ac = "/options/module[@name=\"Device Configurator\"]/option[@name=\"{0}\"]";
        const string Spool = "/options/module[@name=\"Driver Master Process\"]/debug/option[@name=\"dbgRemoveSpoolFiles\"]";
        /// <summary>
        /// Maps a check box field name to its option. A box's Checked value, rendered as "true" or
        /// "false", is compared with the option's value attribute. There are seven entries.
        /// </summary>
        static readonly Dictionary<string, string> CheckBoxes = new Dictionary<string, string>
        {
            { "checkBoxStartWithNewJobs", string.Format(Jm, "start_with_print_job") },
            { "checkBoxStartRecoveredJobs", string.Format(Dmp, "start_recovered_jobs_automatically") },
            { "checkBoxStartJobsSuspended", string.Format(Dmp, "suspend_new_jobs") },
            { "checkBoxReprintButton", string.Format(Jm, "show_reprint_button") },
            { "checkBoxDeleteButton", string.Format(Jm, "show_delete_button") },
            { "checkBoxAutomaticReprint", string.Format(Dmp, "automatic_redistribution_on_error") },
            { "checkBoxEnableSmartDeviceLines", string.Format(Ac, "enable_smart_device_lines") },
        };

        public OptionsTests()
        {
            DriverFixture.Ensure();
            // The language table is loaded before any page is shown, so QueryLanguages below has
            // the names to compare with.
            Translator.Instance.LoadLanguageTable(Path.Combine(Preferences.Instance.CommonDriverDir, "texts.xml"));
        }

        /// <summary>
        /// The plugin as a new start of the program loads it from out/plugins; a page is selected
        /// into a shown form as the main window's tab bar selects it.
        /// </summary>
        internal static T Show<T>(string pluginName) where T : class
        {
            IPluginManagerV2 manager = DriverFixture.Plugins();
            IPluginV2 plugin = manager.GetPlugin(pluginName);
            // Only page plugins are hosted and selected. Any other plugin is returned as the
            // manager gives it.
            if (plugin is PluginPageBaseV2)
            {
                Form form = new Form();
                Panel host = new Panel { Parent = form, Dock = DockStyle.Fill };
                form.Show();
                plugin.SetHostControls(host, null);
                manager.SelectPlugin(pluginName);
            }
            return (T)plugin;
        }

        internal static T Get<T>(object o, string field)
        {
            // Only non-public instance fields declared on the object's runtime type are found. A
            // missing name makes GetField return null, and the GetValue call then throws.
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        internal static void Click(Control c)
        {
            // CheckBox has no public PerformClick, so the protected OnClick is invoked instead.
            // With the default AutoCheck, it flips a CheckBox or checks a RadioButton as a user
            // click does.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        static string Stored(string xpath)
        {
            XmlDocument doc;
            // A failed read fails the test rather than reporting the option as missing.
            Assert.True(PrinterDriver.GetGlobalOptions(out doc));
            XmlNode node = doc.SelectSingleNode(xpath + "/@value");
            // Null when the option or its value attribute is absent. The tests treat that as
            // "false".
            return node == null ? null : node.Value;
        }

        static void Answer(string oldPassword, string newPassword, string confirm)
        {
            // The handler matches the dialog by its type name, fills old, new and confirm, and
            // clicks OK.
            DriverFixture.OnForm<Form>(f =>
            {
                Get<TextBox>(f, "textOld").Text = oldPassword;
                Get<TextBox>(f, "textNew").Text = newPassword;
                Get<TextBox>(f, "textConfirm").Text = confirm;
                Get<Button>(f, "buttonOk").PerformClick();
            }, f => f.GetType().Name == "ChangeAdminCenterPassword");
        }

        [Fact]
        public void EveryOptionShowsTheStoredValueAndAMissingOneItsDefault()
        {
            XmlDocument doc;
            PrinterDriver.GetGlobalOptions(out doc);
            XmlNode smart = doc.SelectSingleNode(string.Format(Ac, "enable_smart_device_lines"));
            // The option is removed and the document saved, so the page must fall back to the
            // default for a missing option.
            smart.ParentNode.RemoveChild(smart);
            Assert.Equal(0, PrinterDriver.SetGlobalOptions(doc).ErrorCode);

            UserControl page = Show<UserControl>("Options");
            Assert.True(page.Enabled);
            foreach (var box in CheckBoxes)
                Assert.Equal(Stored(box.Value) ?? "false", Get<CheckBox>(page, box.Key).Checked.ToString().ToLowerInvariant());
            // Keep Spool Files is the inverse of dbgRemoveSpoolFiles: it is checked when the
            // stored value is "false".
            Assert.Equal(Stored(Spool) == "false", Get<CheckBox>(page, "checkBoxKeepSpoolFiles").Checked);
            Assert.Equal(Stored(string.Format(Jm, "show_error_message")) == "true", Get<RadioButton>(page, "radioButtonShowMessages").Checked);
            // The combo shows the language's display name, which is looked up by the current
            // language code.
            Assert.Equal(Translator.Instance.QueryLanguages()[Localizer.Instance.GetCurrentLanguage()], Get<ComboBox>(page, "comboBoxLanguages").Text);

            // A click saves the whole document, the missing option included.
            Click(Get<CheckBox>(page, "checkBoxStartWithNewJobs"));
            // Saving writes the option that was missing, with the value "false" that the page
            // showed.
            Assert.Equal("false", Stored(string.Format(Ac, "enable_smart_device_lines")));
            Assert.NotNull(Stored("/options/option[@name=\"language\"]"));
        }

        [Fact]
        public void EachChangeIsSavedAtOnceAndShownAfterARestart()
        {
            UserControl page = Show<UserControl>("Options");
            foreach (var box in CheckBoxes)
            {
                string before = Stored(box.Value) ?? "false";
                Click(Get<CheckBox>(page, box.Key));
                // The box name is the failure message, so a failing entry identifies itself.
                Assert.True(before != Stored(box.Value), box.Key);
            }
            string spool = Stored(Spool);
            Click(Get<CheckBox>(page, "checkBoxKeepSpoolFiles"));
            Assert.NotEqual(spool, Stored(Spool));

            Click(Get<RadioButton>(page, "radioButtonNoMessages"));
            Assert.Equal("false", Stored(string.Format(Jm, "show_error_message")));
            // Choosing no messages disables the reprint and delete buttons and enables automatic
            // reprint. The restarted page checks the reverse.
            Assert.False(Get<CheckBox>(page, "checkBoxReprintButton").Enabled);
            Assert.False(Get<CheckBox>(page, "checkBoxDeleteButton").Enabled);
            Assert.True(Get<CheckBox>(page, "checkBoxAutomaticReprint").Enabled);

            UserControl restarted = Show<UserControl>("Options");
            foreach (var box in CheckBoxes)
                Assert.Equal(Stored(box.Value), Get<CheckBox>(restarted, box.Key).Checked.ToString().ToLowerInvariant());
            Assert.Equal(Stored(Spool) == "false", Get<CheckBox>(restarted, "checkBoxKeepSpoolFiles").Checked);
            Assert.True(Get<RadioButton>(restarted, "radioButtonNoMessages").Checked);
            Click(Get<RadioButton>(restarted, "radioButtonShowMessages"));
            Assert.Equal("true", Stored(string.Format(Jm, "show_error_message")));
            Assert.True(Get<CheckBox>(restarted, "checkBoxReprintButton").Enabled);
            Assert.False(Get<CheckBox>(restarted, "checkBoxAutomaticReprint").Enabled);
        }

        [Fact]
        public void ResetSetsThePasswordAndAnEmptyOneRemovesIt()
        {
            // The admin password hash is stored under the option named last_window_pos.
            string hash = string.Format(Ac, "last_window_pos");
            UserControl page = Show<UserControl>("Options");
            Button reset = Get<Button>(page, "buttonReset");

            // The dialog answer and the message answer are both registered before the click on
            // Reset.
            Answer("", "secret", "secret");
            Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.OK);
            reset.PerformClick();
            Assert.Equal("The password has been successfully set.", message());
            Assert.Equal(Preferences.Instance.GetPasswordHash("secret"), Stored(hash));

            Answer("secret", "", "");
            DriverFixture.AnswerMessageBox(DialogResult.OK);
            reset.PerformClick();
            // Removing the password stores the hash of the empty string rather than deleting the
            // option.
            Assert.Equal(Preferences.Instance.GetPasswordHash(""), Stored(hash));
        }

        [Fact]
        public void ResetWithAnUnchangedPasswordBeforeAnySaveShowsNoMessage()
        {
            UserControl page = Show<UserControl>("Options");
            Answer("", "", "");
            Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.OK);
            Get<Button>(page, "buttonReset").PerformClick();
            // Null means no message box appeared.
            Assert.Null(message());
        }

        [Theory]
        [InlineData("wrong", "new", "new", "Wrong password.")]
        [InlineData("", "new", "other", "The new passwords do not match.")]
        public void ARefusedPasswordChangeStoresNothing(string oldPassword, string newPassword, string confirm, string expected)
        {
            string stored = Stored(string.Format(Ac, "last_window_pos"));
            UserControl page = Show<UserControl>("Options");
            Answer(oldPassword, newPassword, confirm);
            Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.OK);
            // After the message the dialog shows again and is cancelled.
            DriverFixture.OnForm<Form>(f => Get<Button>(f, "buttonCancel").PerformClick(), f => f.GetType().Name == "ChangeAdminCenterPassword" && message() != null);
            Get<Button>(page, "buttonReset").PerformClick();
            Assert.Equal(expected, message());
            // The stored hash equals its value from before the attempt.
            Assert.Equal(stored, Stored(string.Format(Ac, "last_window_pos")));
        }

        [Fact]
        public void ApplyStoresTheLanguageCodeOfThePickedName()
        {
            Dictionary<string, string> languages = Translator.Instance.QueryLanguages();
            Assert.True(languages.Count >= 2);
            string current = Localizer.Instance.GetCurrentLanguage();
            string other = null;
            // The loop keeps the last code that differs from the current one. At least two
            // languages guarantee that one is found.
            foreach (string code in languages.Keys)
                if (code != current) other = code;

            UserControl page = Show<UserControl>("Options");
            // The combo is set by display name. Apply must then store the matching code.
            Get<ComboBox>(page, "comboBoxLanguages").Text = languages[other];
            Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.OK);
            Get<Button>(page, "buttonApplyLanguage").PerformClick();
            Assert.StartsWith("Please restart", message());
            Assert.Equal(other, Localizer.Instance.GetCurrentLanguage());
            Assert.Equal(languages[other], Get<ComboBox>(Show<UserControl>("Options"), "comboBoxLanguages").Text);
            // The original language is set back for later tests.
            Localizer.Instance.SetCurrentLanguage(current);
        }

        [Fact]
        public void EnablingLegacyDevicesMarksTheLineTypesForReload()
        {
            UserControl page = Show<UserControl>("Options");
            // The flag is cleared first, so the assertion proves that the click set it.
            ProductionLineTypes.Instance.IsReloadRequired = false;
            Click(Get<CheckBox>(page, "checkBoxEnableLegacyDevices"));
            Assert.True(ProductionLineTypes.Instance.IsReloadRequired);
        }
    }
}
