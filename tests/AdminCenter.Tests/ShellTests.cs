/*
 * Tests that start the Admin Center by calling Program's non-public Main or RunAdminCenter through
 * reflection, and that check the library classes the start and the plugins rely on. Each dialog
 * the start raises is answered by a DriverFixture hook, registered before the run because the
 * windows appear during it. The tests share state: the driver's global options file, the static
 * SdkHelper.remoteAddress, and the Translator and Localizer singletons. Tests that change any of
 * these put it back in a finally block. TestPage gives PluginManagerV2 real plugins to discover
 * and records the show and hide calls it receives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AdminCenter.UI;
using CalbeTix;
using WELVIVO;
using WELVIVO.Common;
using WelviVik;
using WelviVik.Controls;
using WelviVik.Driver;
using WelviVik.Localization;
using WelviVik.Settings;
using WelviVik.Vendor;
using Xunit;

namespace AdminCenter.Tests
{
    /// <summary>
    /// The start of the program through Program's own RunAdminCenter, and the library
    /// rules that the start and the plugins rest on.
    /// </summary>
    public class ShellTests
    {
        private const string MODULE = "/options/module[@name=\"Device Configurator\"]";

        /// <summary>
        /// xUnit builds a new instance for every test, so the fixture check and the remoteAddress
        /// reset run before each test.
        /// </summary>
        public ShellTests()
        {
            DriverFixture.Ensure();
            SdkHelper.remoteAddress = "";
        }

        /// <summary>
        /// Runs Program's start after the driver is found, or from Main, which first opens the log
        /// file; the process-wide instance mutex is let go afterwards, as the end of the process would, so that the next test starts anew.
        /// </summary>
        private static void RunAdminCenter(bool fromMain = false)
        {
            DriverFixture.ResetPlugins();
            // Program is found by its name through mainForm's assembly. Both entry points are
            // bound with NonPublic | Static.
            Type program = typeof(mainForm).Assembly.GetType("AdminCenter.Program");
            if (fromMain)
            {
                // The empty args array is wrapped in object[]. A bare string[] would convert to
                // object[] and be read as an empty argument list, so the argument count would not
                // match Main.
                program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
            }
            else
            {
                program.GetMethod("RunAdminCenter", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            // acSingleton is disposed only if the run created it. It is then set to null so the
            // next start in the same process creates its own instance.
            FieldInfo mutex = program.GetField("acSingleton", BindingFlags.NonPublic | BindingFlags.Static);
            ((Mutex)mutex.GetValue(null))?.Dispose();
            mutex.SetValue(null, null);
        }

        /// <summary>
        /// Answers the main window by reading its title and tabs, then closes it.
        /// </summary>
        private static Func<string> CloseMainFormWhenShown(Action<mainForm> inspect = null)
        {
            // title stays null unless the main window is shown. Tests read a null title as proof
            // the start ended before the main window.
            string title = null;
            DriverFixture.OnForm<mainForm>(form =>
            {
                title = form.Text;
                inspect?.Invoke(form);
                form.Close();
            });
            // This is returned as a delegate because title is only assigned when the handler runs
            // inside the start, after this method has returned.
            return () => title;
        }

        /// <summary>
        /// Writes the given hash into the option named "last_window_pos" under the module.
        /// CreateNodeFromXPath makes sure the element exists before it is selected and written, and
        /// the save must report error code 0.
        /// </summary>
        private static void SetPasswordHash(string hash)
        {
            XmlDocument doc;
            Assert.True(PrinterDriver.GetGlobalOptions(out doc));
            XmlHelper.CreateNodeFromXPath(doc, MODULE + "/option[@name=\"last_window_pos\"]");
            ((XmlElement)doc.SelectSingleNode(MODULE + "/option[@name=\"last_window_pos\"]")).SetAttribute("value", hash);
            Assert.Equal(0, PrinterDriver.SetGlobalOptions(doc).ErrorCode);
        }

        /// <summary>
        /// The first IPv4 address of any interface that is not loopback. First throws
        /// InvalidOperationException if the machine has none, so the remote test fails there.
        /// </summary>
        private static string LocalNonLoopbackAddress()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(a => a.Address)
                .First(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)).ToString();
        }

        [Fact]
        public void Start_OpensTheMainWindowWithProductNameAndDriverVersion()
        {
            List<string> tabs = null;
            // Tab texts are read from every ActionTabBar inside the RaisedPanel children of the
            // main form, in their display order.
            Func<string> title = CloseMainFormWhenShown(form => tabs = form.Controls.OfType<RaisedPanel>().SelectMany(p => p.Controls.OfType<ActionTabBar>())
                .SelectMany(bar => bar.Items.Cast<ToolStripItem>()).Select(tab => tab.Text).ToList());

            // Starts through Main, so the log file check below applies to this run.
            RunAdminCenter(true);

            // The tabs must equal the display names of the top-level plugins
            // (GetChildPlugins(null)), in the same order.
            Assert.Equal(DriverFixture.Plugins().GetChildPlugins(null).Select(p => p.Config.DisplayName), tabs);
            // For example, a driver version of 1.2 gives the title "<branded name> v1.2".
            Assert.Equal(CommonTranslationTexts.Instance.BrandedProductName + " v" + PrinterDriver.GetDriverVersion(), title());
            // Backslashes are turned into forward slashes before the folder is searched for
            // "Device Configurator_*.log".
            Assert.NotEmpty(Directory.GetFiles(Preferences.Instance.LogDir.Replace('\\', '/'), "Device Configurator_*.log"));
        }

        [Fact]
        public void Start_WithoutGlobalOptionsFile_ReportsItMissing()
        {
            string options = Path.Combine(DriverFixture.DataDir, "global_options.xml");
            // The options file is renamed rather than deleted. The finally block renames it back
            // even if an assertion fails.
            File.Move(options, options + ".away");
            try
            {
                Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.OK);
                Func<string> title = CloseMainFormWhenShown();

                RunAdminCenter();

                Assert.Equal("global_options.xml is missing!", message());
                // A null title shows the start stopped after the message and never showed the main
                // window.
                Assert.Null(title());
            }
            finally
            {
                File.Move(options + ".away", options);
            }
        }

        [Fact]
        public void PasswordGate_RefusesAWrongPasswordThenOpensWithTheRightOne()
        {
            // A hash of "secret" makes the start ask for a password in AccessCheckDialog.
            SetPasswordHash(Preferences.Instance.GetPasswordHash("secret"));
            try
            {
                string wrongPasswordMessage = null;
                DriverFixture.OnForm<AccessCheckDialog>(dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "guess";
                    // The message box hook is set before the click because the wrong-password
                    // message appears during PerformClick.
                    Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.OK);
                    dialog.AcceptButton.PerformClick();
                    // A second hook waits for the dialog to be shown again after the refusal. The
                    // message is read inside it, because by then the box has been answered.
                    DriverFixture.OnForm<AccessCheckDialog>(again =>
                    {
                        wrongPasswordMessage = message();
                        again.Controls.OfType<TextBox>().Single().Text = "secret";
                        again.AcceptButton.PerformClick();
                    });
                });
                Func<string> title = CloseMainFormWhenShown();

                RunAdminCenter();

                Assert.Equal("Wrong password.", wrongPasswordMessage);
                Assert.NotNull(title());
            }
            finally
            {
                // Written back whether or not the asserts pass, so the stored hash does not carry
                // over into later tests.
                SetPasswordHash(Preferences.Instance.GetPasswordHash(""));
            }
        }

        [Fact]
        public void PasswordGate_CancelEndsWithoutMainWindow()
        {
            SetPasswordHash(Preferences.Instance.GetPasswordHash("secret"));
            try
            {
                // Cancel on the password dialog must end the start without showing the main
                // window.
                DriverFixture.OnForm<AccessCheckDialog>(dialog => dialog.CancelButton.PerformClick());
                Func<string> title = CloseMainFormWhenShown();

                RunAdminCenter();

                Assert.Null(title());
            }
            finally
            {
                SetPasswordHash(Preferences.Instance.GetPasswordHash(""));
            }
        }

        [Fact]
        public void RemoteStart_FailedAddressNamesItThenConnectsToTheTypedAddress()
        {
            string local = LocalNonLoopbackAddress();
            // An address in the range reserved for documentation. The test expects the first
            // connection to fail with a message that names it.
            SdkHelper.remoteAddress = "203.0.113.7";
            try
            {
                Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.OK);
                string prefilled = null;
                DriverFixture.OnForm<RemoteAddressDialog>(dialog =>
                {
                    TextBox address = dialog.Controls.OfType<TextBox>().Single();
                    // The address dialog must come prefilled with the address that failed. It is
                    // then replaced with the local address and accepted.
                    prefilled = address.Text;
                    address.Text = local;
                    dialog.AcceptButton.PerformClick();
                });
                Func<string> title = CloseMainFormWhenShown();

                RunAdminCenter();

                Assert.Contains("203.0.113.7", message());
                Assert.Equal("203.0.113.7", prefilled);
                Assert.NotNull(title());
                // The typed address replaces the static remoteAddress.
                Assert.Equal(local, SdkHelper.remoteAddress);
                // Commands built afterwards carry it as the remote attribute.
                Assert.Contains("remote=\"" + local + "\"", SdkHelper.Instance.MakeXmlCommandString("get_all_lines", null, null));
            }
            finally
            {
                SdkHelper.remoteAddress = "";
            }
        }

        [Fact]
        public void RemoteStart_CancelInTheAddressDialogEnds()
        {
            SdkHelper.remoteAddress = "203.0.113.7";
            try
            {
                // The error box must still be answered, but its text is not checked here.
                DriverFixture.AnswerMessageBox(DialogResult.OK);
                DriverFixture.OnForm<RemoteAddressDialog>(dialog => dialog.CancelButton.PerformClick());
                Func<string> title = CloseMainFormWhenShown();

                RunAdminCenter();

                Assert.Null(title());
            }
            finally
            {
                SdkHelper.remoteAddress = "";
            }
        }

        [Fact]
        public void ErrorReporting_UiThreadExceptionShowsAbortRetryIgnore()
        {
            Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.Ignore);

            // The private UI-thread exception handler is called directly with a null sender.
            // Ignore is the answer given to its box.
            typeof(Utils.ExceptionHandler).GetMethod("OnThreadExceptionShowDialog", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException("broken page")) });
            // A separate hook is set for the second box, which comes from ExceptionView.MsgBox.
            Func<string> view = DriverFixture.AnswerMessageBox(DialogResult.OK);
            ExceptionView.MsgBox(new InvalidOperationException("reached Main"));

            Assert.Contains("broken page", message());
            Assert.Contains("reached Main", view());
        }

        [Fact]
        public void SdkCallResult_ParsesSuccessErrorSeveralRootsAndNoReply()
        {
            // 100000 is the code the result keeps when no reply is parsed, as the last case shows.
            SdkCallResult ok = new SdkCallResult(100000);
            ok.ParseResult("<?xml version=\"1.0\"?><options a=\"1\"/>");
            Assert.Equal(0, ok.ErrorCode);
            Assert.Equal("options", ok.DocResult.FirstChild.Name);

            SdkCallResult error = new SdkCallResult(100000);
            // An error_output root yields no document, and its code and message attributes are
            // read.
            error.ParseResult("<error_output code=\"42\" message=\"bad\"/>");
            Assert.Null(error.DocResult);
            Assert.Equal(42, error.ErrorCode);
            Assert.Equal("bad", error.ErrorMessage);

            SdkCallResult several = new SdkCallResult(100000);
            // Two root elements are wrapped under MULTIROOT_OUTPUT_TAG, which holds both as
            // children.
            several.ParseResult("<a/><b/>");
            Assert.Equal(SdkHelper.MULTIROOT_OUTPUT_TAG, several.DocResult.DocumentElement.Name);
            Assert.Equal(2, several.DocResult.DocumentElement.ChildNodes.Count);

            SdkCallResult none = new SdkCallResult(100000);
            // A null reply leaves DocResult null and ErrorCode at the constructor's 100000.
            none.ParseResult(null);
            Assert.Null(none.DocResult);
            Assert.Equal(100000, none.ErrorCode);
        }

        [Fact]
        public void XmlHelper_CreateNodeFromXPath_AddsMissingStepsWithTheirNames()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<options><module name=\"Job Monitor\"/></options>");

            // Only the last step is missing. The existing module must be reused, not duplicated,
            // and the node returned is the one the same path selects.
            XmlNode node = XmlHelper.CreateNodeFromXPath(doc, "/options/module[@name=\"Job Monitor\"]/option[@name=\"x\"]");

            Assert.Same(node, doc.SelectSingleNode("/options/module[@name=\"Job Monitor\"]/option[@name=\"x\"]"));
            Assert.Single(doc.SelectNodes("/options/module"));
        }

        [Fact]
        public void Translator_TranslatesKnownTextsAndListsLanguages()
        {
            Translator translator = Translator.Instance;
            // Loading an empty path still returns 0, and text passes through untranslated.
            Assert.Equal(0, translator.LoadLanguageTable(""));
            Assert.Equal("Ready", translator.Translate("Ready", 0));

            Assert.Equal(0, translator.LoadLanguageTable(Path.Combine(DriverFixture.RepoDir, "stubs", "Driver", "seed", "texts.xml")));
            Dictionary<string, string> languages = translator.QueryLanguages();
            Assert.True(languages.Count >= 2);
            Assert.Contains("enu", languages.Keys);
            // Any language other than "enu" is chosen, so "Cancel" must come out changed.
            string other = languages.Keys.First(code => code != "enu");
            try
            {
                Assert.Equal(0, translator.SetDestinationLanguage(other));
                Assert.NotEqual("Cancel", translator.Translate("Cancel", 0));
                // Text with no entry in the table comes back unchanged.
                Assert.Equal("no such text", translator.Translate("no such text", 0));
            }
            finally
            {
                // Translator is a singleton, so "enu" is set back for the tests that follow.
                translator.SetDestinationLanguage("enu");
            }
        }

        [Fact]
        public void Driver_SetThenGetThroughPrinterDriverAndLocalizer()
        {
            XmlDocument doc;
            Assert.True(PrinterDriver.GetGlobalOptions(out doc));
            ((XmlElement)XmlHelper.CreateNodeFromXPath(doc, MODULE + "/option[@name=\"test_marker\"]")).SetAttribute("value", "7");
            Assert.Equal(0, PrinterDriver.SetGlobalOptions(doc).ErrorCode);

            Assert.True(PrinterDriver.GetGlobalOptions(out doc));
            Assert.Equal("7", doc.SelectSingleNode(MODULE + "/option[@name=\"test_marker\"]/@value").Value);

            string language = Localizer.Instance.GetCurrentLanguage();
            // The current language is saved first and restored after, since Localizer is shared.
            Localizer.Instance.SetCurrentLanguage("deu");
            Assert.Equal("deu", Localizer.Instance.GetCurrentLanguage());
            Localizer.Instance.SetCurrentLanguage(language);

            Assert.NotEmpty(PrinterDriver.GetAllLines(null).SelectNodes("//line"));
            Assert.NotEmpty(VendorData.VendorProductName);
        }

        [Fact]
        public void DataItems_RoundTripKeepsValuesAndCreatesMissingNodes()
        {
            DataItems items = new DataItems();
            DataItem color = new DataItem(items, "/device_profile/printer_settings", "color", "on");
            DataItem speed = new DataItem(items, "/device_profile/printer_settings", "speed", "1");
            XmlDocument profile = new XmlDocument();
            profile.LoadXml("<device_profile><printer_settings speed=\"3\"/></device_profile>");

            // color has no attribute in the profile and keeps its default "on". speed is read as
            // "3".
            items.XmlToData(profile);
            Assert.Equal("on", color.Value3);
            Assert.Equal("3", speed.Value3);

            speed.Value3 = "5";
            XmlDocument saved = new XmlDocument();
            saved.LoadXml("<device_profile/>");
            // DataToXml creates the missing printer_settings element under the bare root and
            // writes both attributes.
            items.DataToXml(saved);
            Assert.Equal("5", saved.SelectSingleNode("/device_profile/printer_settings/@speed").Value);
            Assert.Equal("on", saved.SelectSingleNode("/device_profile/printer_settings/@color").Value);
        }

        [Fact]
        public void SettingsManager_MergeElementsCopiesAttributesAndCreatesElements()
        {
            XmlDocument current = new XmlDocument();
            current.LoadXml("<device_profile><printer_settings speed=\"1\" color=\"on\"/></device_profile>");
            XmlDocument change = new XmlDocument();
            change.LoadXml("<device_profile><printer_settings speed=\"4\"><ribbon type=\"K\"/></printer_settings></device_profile>");

            // speed is overwritten with "4". color, absent from the change, keeps "on". The ribbon
            // child is created.
            SettingsManager.MergeElements(current.DocumentElement, change.DocumentElement);

            Assert.Equal("4", current.SelectSingleNode("//printer_settings/@speed").Value);
            Assert.Equal("on", current.SelectSingleNode("//printer_settings/@color").Value);
            Assert.Equal("K", current.SelectSingleNode("//printer_settings/ribbon/@type").Value);
        }

        [Fact]
        public void PluginConfig_VisibilityFollowsHardwareTypes()
        {
            TestPage page = TestPage.Create("Page", "", "<VisibleHardwareTypes><VisibleHardwareType>MC-L DS</VisibleHardwareType></VisibleHardwareTypes>"
                + "<EnabledHardwareTypes><EnabledHardwareType>MC-L DS</EnabledHardwareType></EnabledHardwareTypes><NeedsSelectedHardwareType>true</NeedsSelectedHardwareType>");

            // Hardware type matching ignores case: "MC-L DS" in the manifest matches "mc-l ds".
            Assert.True(PluginPageBaseV2.IsSelectableForHardwareType(page, "mc-l ds"));
            Assert.False(PluginPageBaseV2.IsSelectableForHardwareType(page, "ILU"));
            // With NeedsSelectedHardwareType true, an empty type is not selectable.
            Assert.False(PluginPageBaseV2.IsSelectableForHardwareType(page, ""));
            // With NeedsSelectedHardwareType false, any type is selectable, even one not listed.
            Assert.True(PluginPageBaseV2.IsSelectableForHardwareType(TestPage.Create("Any", "", "<NeedsSelectedHardwareType>false</NeedsSelectedHardwareType>"), "ILU"));
        }

        [Fact]
        public void PluginManager_DiscoveryLoadsGoodManifestsAndKeepsOrphansTopLevel()
        {
            IPluginManagerV2 manager = TestPage.ManagerFor(
                TestPage.Manifest("Top", "", 1),
                TestPage.Manifest("Child", "Top", 2),
                TestPage.Manifest("Orphan", "Missing", 3));

            // "Orphan" names a parent that no manifest defines, so it is listed at the top level
            // after "Top" (order 3 follows 1).
            Assert.Equal(new[] { "Top", "Orphan" }, manager.GetChildPlugins(null).Select(p => p.GetName()));
            Assert.Equal(new[] { "Child" }, manager.GetChildPlugins("Top").Select(p => p.GetName()));

            // A manifest that begins with an XML declaration must yield no plugins from discovery.
            IPluginManagerV2 broken = TestPage.ManagerFor("<?xml version=\"1.0\"?>" + TestPage.Manifest("Top", "", 1));
            Assert.Empty(broken.GetChildPlugins(null));
        }

        [Fact]
        public void PluginManager_SelectionHidesTheOldPathUnlessItRefuses()
        {
            IPluginManagerV2 manager = TestPage.ManagerFor(
                TestPage.Manifest("A", "", 1), TestPage.Manifest("A1", "A", 2), TestPage.Manifest("B", "", 3));
            TestPage a = (TestPage)manager.GetPlugin("A"), a1 = (TestPage)manager.GetPlugin("A1"), b = (TestPage)manager.GetPlugin("B");

            // Selecting A1 shows its parent A first, then A1.
            Assert.True(manager.SelectPlugin("A1"));
            Assert.Equal(new[] { "show" }, a.Calls);
            Assert.Equal(new[] { "show" }, a1.Calls);

            // While A1 refuses invalidation, selecting B fails and B is never shown.
            a1.SetInvalidateResult(false);
            Assert.False(manager.SelectPlugin("B"));
            Assert.Empty(b.Calls);

            a1.SetInvalidateResult(true);
            Assert.True(manager.SelectPlugin("B"));
            // Once A1 allows it, the old path's A is hidden before B is shown.
            Assert.Equal(new[] { "show", "hide" }, a.Calls);
            Assert.Equal(new[] { "show" }, b.Calls);

            // A selection that throws (of a name that no manifest gave) leaves the next one working.
            Assert.ThrowsAny<Exception>(() => manager.SelectPlugin("Missing"));
            // After the failed selection, A can still be selected and is shown again.
            Assert.True(manager.SelectPlugin("A"));
            Assert.Equal(new[] { "show", "hide", "show" }, a.Calls);
        }
    }

    /// <summary>
    /// A page plugin of the test assembly, loaded by PluginManagerV2 from manifests in a folder of
    /// its own, that records what the manager asks of it.
    /// </summary>
    public class TestPage : PluginPageBaseV2
    {
        /// <summary>
        /// Each callback the manager makes is appended in order: "show" or "hide".
        /// </summary>
        public List<string> Calls = new List<string>();

        public override void ShowPageCallback() { Calls.Add("show"); }
        public override void HidePageCallback() { Calls.Add("hide"); }

        public static string Manifest(string name, string parent, int order, string extra = "")
        {
            // DllName is this test assembly and ClassName is TestPage, so the manager creates
            // TestPage instances. extra is inserted just before the closing tag.
            return "<PluginConfig><PluginName>" + name + "</PluginName><DisplayName>" + name + "</DisplayName><ParentName>" + parent
                + "</ParentName><Order>" + order + "</Order><DllName>" + typeof(TestPage).Assembly.Location + "</DllName><ClassName>"
                + typeof(TestPage).FullName + "</ClassName>" + extra + "</PluginConfig>";
        }

        public static TestPage Create(string name, string parent, string extra)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Manifest(name, parent, 1, extra));
            // Builds the page from a one-off manifest with order 1, without going through a
            // manager.
            return new TestPage { Config = PluginConfig.CreateFromXml(doc.DocumentElement, "") };
        }

        public static IPluginManagerV2 ManagerFor(params string[] manifests)
        {
            // A new folder for each call, named with a 32-digit GUID, so managers from different
            // tests never share manifests.
            string root = Path.Combine(DriverFixture.DataDir, "plugins-" + Guid.NewGuid().ToString("N"));
            for (int i = 0; i < manifests.Length; i++)
            {
                Directory.CreateDirectory(Path.Combine(root, "p" + i));
                // Each manifest goes in its own subfolder (p0, p1, ...) as plugin.config.
                File.WriteAllText(Path.Combine(root, "p" + i, "plugin.config"), manifests[i]);
            }
            Type type = typeof(Globals).Assembly.GetType("CalbeTix.PluginManagerV2");
            // The true argument lets Activator use a non-public constructor.
            IPluginManagerV2 manager = (IPluginManagerV2)Activator.CreateInstance(type, true);
            // The root folder is set on the private field before DiscoverPlugins, so discovery
            // reads only this test's manifests.
            type.GetField("PLUGINS_ROOT_DIRECTORY", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, root);
            manager.DiscoverPlugins();
            return manager;
        }
    }
}
