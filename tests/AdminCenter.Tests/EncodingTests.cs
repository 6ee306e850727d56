/*
 * Tests for the EncodingSetup page plugin and for PrinterDriver's encoder calls. Each test starts
 * with a fresh plug-in folder "enctest" under CommonEncodingDir that holds a copy of the built
 * pi_demo.dll, and Dispose deletes that folder and every form the test opened. Show builds a new
 * plugin manager on every call, so a second Show reads everything again as a restart would.
 * Private controls are reached by reflection, and clicks are raised through Control.OnClick. Modal
 * dialogs are answered by timers that must be set up before the click. The pi_cfg.ini file in the
 * plug-in folder carries the plug-in's position and port list.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CalbeTix;
using WelviVik.Controls;
using WelviVik.Driver;
using WelviVik.Settings;
using Xunit;

namespace AdminCenter.Tests
{
    public class EncodingTests : IDisposable
    {
        const string Name = "enctest";
        /// <summary>
        /// Preferences paths use backslashes; they are turned into the platform separator.
        /// </summary>
        static readonly string Dir = Path.Combine(Preferences.Instance.CommonEncodingDir, Name).Replace('\\', Path.DirectorySeparatorChar);
        /// <summary>
        /// Reads the built plugin assembly from out/plugins, so that its helper and native-plugin
        /// types can be reached by name.
        /// </summary>
        static Assembly Part => Assembly.LoadFrom(Path.Combine(DriverFixture.RepoDir, "out", "plugins", "EncodingSetupPlugin", "EncodingSetupPlugin.dll"));

        public EncodingTests()
        {
            DriverFixture.Ensure();
            // A folder left by an earlier run is removed, so each test starts with only the one
            // plug-in DLL.
            if (Directory.Exists(Dir))
                Directory.Delete(Dir, true);
            Directory.CreateDirectory(Dir);
            // The DLL is named pi_<folder name>.dll, the naming that GetPluginName is checked
            // against in the last test.
            File.Copy(Path.Combine(DriverFixture.RepoDir, "out", "acef", "pi_demo.dll"), Path.Combine(Dir, "pi_" + Name + ".dll"));
        }

        /// <summary>
        /// Static and shared by all tests; Dispose disposes the forms and empties the list after
        /// each test.
        /// </summary>
        static readonly System.Collections.Generic.List<Form> forms = new System.Collections.Generic.List<Form>();

        public void Dispose()
        {
            forms.ForEach(f => f.Dispose());
            forms.Clear();
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// The page as a fresh plugin manager loads it from out/plugins (a restart), shown in a form.
        /// </summary>
        static PluginPageBaseV2 Show(bool selectPlugin = true)
        {
            // A private-constructor instance separate from Globals.PluginManagerV2Instance, so the
            // page does not come from the fixture's manager.
            Type type = typeof(WelviVik.Globals).Assembly.GetType("CalbeTix.PluginManagerV2");
            IPluginManagerV2 manager = (IPluginManagerV2)Activator.CreateInstance(type, true);
            type.GetField("PLUGINS_ROOT_DIRECTORY", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, Path.Combine(DriverFixture.RepoDir, "out", "plugins"));
            manager.DiscoverPlugins();
            PluginPageBaseV2 page = (PluginPageBaseV2)manager.GetPlugin("EncodingSetup");
            Form form = new Form();
            forms.Add(form);
            page.SetHostControls(new Panel { Parent = form, Dock = DockStyle.Fill }, null);
            form.Show();
            page.ShowPage();
            // Selecting the plug-in's name loads it and fills the template and port lists;
            // Show(false) leaves the selection empty.
            if (selectPlugin)
                Get<ListBox>(page, "listBoxInstalledPlugins").SelectedItem = Name;
            return page;
        }

        /// <summary>
        /// Only fields declared on the object's own class are found, because GetField does not
        /// return private fields of base classes, unlike DriverFixture.F.
        /// </summary>
        static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Raises the button's Click event through the protected OnClick, with no mouse needed.
        /// </summary>
        static void Click(object page, string button) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Control>(page, button), new object[] { EventArgs.Empty });

        static TableLayoutPanel Table(object page) => Get<TableLayoutPanel>(page, "tableProductionLines");

        /// <summary>
        /// Returns the first table control whose Text matches exactly, or null; lines, printers,
        /// hardware types and port labels are all looked up this way.
        /// </summary>
        static Control Find(TableLayoutPanel table, string text)
        {
            foreach (Control c in table.Controls)
                if (c.Text == text) return c;
            return null;
        }

        /// <summary>
        /// Clicks the table control with that text; the tests pass a printer name such as "Badge
        /// Printer".
        /// </summary>
        static void SelectLine(object page, string line) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find(Table(page), line), new object[] { EventArgs.Empty });

        [Fact]
        public void LinesPrintersAndEncoderPortsAreListed()
        {
            // The table is filled from the driver's seeded groups when the page is shown, and no
            // plug-in is selected.
            TableLayoutPanel table = Table(Show(false));
            Assert.NotNull(Find(table, "Office Line 1"));
            Assert.NotNull(Find(table, "Badge Printer"));
            Assert.NotNull(Find(table, "MC660"));
        }

        [Fact]
        public void InstalledPluginsAreListedAndReloaded()
        {
            PluginPageBaseV2 page = Show();
            ListBox list = Get<ListBox>(page, "listBoxInstalledPlugins");
            // Cast here is the ListBoxItems extension at the end of the file.
            Assert.Contains(Name, list.Items.Cast());
            string other = Path.Combine(Path.GetDirectoryName(Dir), "enctest2");
            Directory.CreateDirectory(other);
            // The second plug-in folder appears only after the reload. It is deleted right after
            // the reload, so Dispose does not need to remove it. The selection of enctest must
            // survive the reload.
            File.Copy(Path.Combine(Dir, "pi_" + Name + ".dll"), Path.Combine(other, "pi_enctest2.dll"), true);
            Click(page, "buttonReloadPlugins");
            Directory.Delete(other, true);
            Assert.Contains("enctest2", list.Items.Cast());
            Assert.Equal(Name, list.SelectedItem);
        }

        [Fact]
        public void SelectingLoadsThePluginWithTemplatesAndPorts()
        {
            // A template is a file ft_<name>.xml in the plug-in folder and is listed under <name>
            // alone.
            File.WriteAllText(Path.Combine(Dir, "ft_Badge.xml"), "<format_template/>");
            PluginPageBaseV2 page = Show();
            Assert.Equal(new[] { "Badge" }, Get<ListBox>(page, "listBoxFormatTemplates").Items.Cast());
            // With no ports line in pi_cfg.ini, the plug-in reports DEMO1 and DEMO2.
            Assert.Equal(new[] { "DEMO1", "DEMO2" }, Get<ListBox>(page, "listBoxPorts").Items.Cast());
            Assert.True(Get<Control>(page, "buttonSettings").Enabled);
        }

        [Fact]
        public void SettingsRunsThePluginsSettingsFunction()
        {
            Click(Show(), "buttonSettings");
            // The plug-in's settings function writes its position into pi_cfg.ini.
            Assert.Contains("position=contact", File.ReadAllText(Path.Combine(Dir, "pi_cfg.ini")));
        }

        [Fact]
        public void AddCreatesATemplateAndEditRunsOnIt()
        {
            PluginPageBaseV2 page = Show();
            ListBox templates = Get<ListBox>(page, "listBoxFormatTemplates");
            Click(page, "buttonAddFormatTemplate");
            // With no templates present, Add creates the first default name, Template1.
            Assert.Equal(new[] { "Template1" }, templates.Items.Cast());
            templates.SelectedIndex = 0;
            Click(page, "buttonEditFormatTemplate");
            // Editing goes through the plug-in, which rewrites the template file with revision 2.
            Assert.Contains("revision=\"2\"", File.ReadAllText(Path.Combine(Dir, "ft_Template1.xml")));
        }

        /// <summary>
        /// Answers the copy's dialogs in turn: each InputDialog with the next name, each message box
        /// with OK (Yes for the overwrite question); the message texts are collected.
        /// </summary>
        static System.Collections.Generic.List<string> AnswerCopy(params string[] names)
        {
            var messages = new System.Collections.Generic.List<string>();
            int next = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // The copy shows the same InputDialog again after each message (Mono keeps its
                    // last result meanwhile).
                    if (!f.Visible) continue;
                    // A name is given only once the message for the previous name has been
                    // collected (next == messages.Count), so the same InputDialog, still visible,
                    // is not answered twice.
                    if (f is InputDialog && next < names.Length && next == messages.Count)
                    {
                        Get<TextBox>(f, "textBoxInput_").Text = names[next++];
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None)
                    {
                        messages.Add(Get<string>(f, "msgbox_text"));
                        // A question, marked by a trailing "?", gets Yes; every other message gets
                        // OK.
                        f.DialogResult = messages[messages.Count - 1].EndsWith("?") ? DialogResult.Yes : DialogResult.OK;
                    }
                    else
                    {
                        continue;
                    }
                    // Each name is expected to draw exactly one message, so the timer stops after
                    // as many messages as names; only one form is handled per tick.
                    if (messages.Count == names.Length) timer.Stop();
                    return;
                }
            };
            timer.Start();
            return messages;
        }

        [Fact]
        public void CopyRefusesEmptyOrUnchangedNamesAsksToOverwriteAndDeleteConfirms()
        {
            File.WriteAllText(Path.Combine(Dir, "ft_A.xml"), "a");
            File.WriteAllText(Path.Combine(Dir, "ft_B.xml"), "b");
            PluginPageBaseV2 page = Show();
            ListBox templates = Get<ListBox>(page, "listBoxFormatTemplates");
            templates.SelectedItem = "A";
            // The empty name draws "Invalid name.", the unchanged name A draws "must be
            // different", and B draws the overwrite question, which is answered Yes.
            var messages = AnswerCopy("", "A", "B");
            Click(page, "buttonCopyFormatTemplate");
            Assert.Equal(new[] { "Invalid name.", "The new name must be different.", "The format template already exists. Overwrite?" }, messages);
            // ft_B.xml now holds A's content, and the list keeps one entry for each name.
            Assert.Equal("a", File.ReadAllText(Path.Combine(Dir, "ft_B.xml")));
            Assert.Equal(new[] { "A", "B" }, templates.Items.Cast());

            // The first delete is answered No and keeps ft_A.xml; the second is answered Yes and
            // removes the selected template A.
            DriverFixture.AnswerMessageBox(DialogResult.No);
            Click(page, "buttonDeleteFormatTemplate");
            Assert.True(File.Exists(Path.Combine(Dir, "ft_A.xml")));
            DriverFixture.AnswerMessageBox(DialogResult.Yes);
            Click(page, "buttonDeleteFormatTemplate");
            Assert.False(File.Exists(Path.Combine(Dir, "ft_A.xml")));
            Assert.Equal(new[] { "B" }, templates.Items.Cast());
        }

        [Fact]
        public void RescanReadsThePortsAgain()
        {
            PluginPageBaseV2 page = Show();
            // The file is changed after the page was loaded, so the new ports appear only after a
            // rescan.
            File.WriteAllText(Path.Combine(Dir, "pi_cfg.ini"), "ports=COM3\n");
            Click(page, "buttonRescanPorts");
            Assert.Equal(new[] { "COM3" }, Get<ListBox>(page, "listBoxPorts").Items.Cast());
        }

        [Fact]
        public void AssignNeedsALineAndShowsThePortAfterARestartAndClearRemovesIt()
        {
            PluginPageBaseV2 page = Show();
            // With no line selected, Assign only shows the message.
            Func<string> message = DriverFixture.AnswerMessageBox(DialogResult.OK);
            Click(page, "buttonAssignPortToDevice");
            Assert.Equal("Please select a device line.", message());

            // The line is selected but no port yet, so a different message follows.
            SelectLine(page, "Badge Printer");
            message = DriverFixture.AnswerMessageBox(DialogResult.OK);
            Click(page, "buttonAssignPortToDevice");
            Assert.Equal("Please select an encoder port.", message());

            Get<ListBox>(page, "listBoxPorts").SelectedItem = "DEMO2";
            Click(page, "buttonAssignPortToDevice");
            // A fresh Show reads the assignment back from the driver; the label names the port
            // with the plug-in's contact position.
            Assert.NotNull(Find(Table(Show(false)), "Contact encoder port: DEMO2"));

            // The menu belongs to the first page, and its Clear refreshes that page's table
            // without a restart.
            Control menu = ((PluginPageBaseV2)page).GetPluginMenuCallback();
            Get<ToolStripItem>(menu, "buttonClear").PerformClick();
            Assert.Null(Find(Table(page), "Contact encoder port: DEMO2"));
        }

        [Fact]
        public void MenusAssignSetsTheSelectedPortOnTheSelectedDevice()
        {
            PluginPageBaseV2 page = Show();
            SelectLine(page, "Badge Printer");
            Get<ListBox>(page, "listBoxPorts").SelectedItem = "DEMO1";
            Get<ToolStripItem>(page.GetPluginMenuCallback(), "buttonAssign").PerformClick();
            Assert.NotNull(Find(Table(page), "Contact encoder port: DEMO1"));
        }

        [Fact]
        public void PrinterDriverSetsAndClearsTheEncodersOfALine()
        {
            Assert.True(PrinterDriver.SetEncoderToLine("Office Line 2", null, 1, EncoderType_t.Contactless, "COM9"));
            Assert.False(PrinterDriver.SetEncoderToLine("Office Line 2", null, 7, EncoderType_t.Contact, "COM9"));
            XmlDocument lines = PrinterDriver.GetAllLines(null);
            // GetAllLines reports the encoder type in lowercase as the type attribute.
            Assert.Equal("COM9", lines.SelectSingleNode("/lines/line[@display_name='Office Line 2']/printers/printer[@device_id='1']/encoders/encoder[@type='contactless']/@port").Value);
            Assert.True(PrinterDriver.ClearEncodersInLine("Office Line 2", null));
            // Clearing removes every encoder element of the line.
            Assert.Null(PrinterDriver.GetAllLines(null).SelectSingleNode("/lines/line[@display_name='Office Line 2']//encoder"));

            // A line name with an apostrophe.
            ProductionLineGroup group = ProductionLineGroupFactory.CreateGroup("Quotes", "", false, "MC660", "", null);
            // One MC660 on LAN, with the port number holding an IP address.
            group.DeviceTypes.Add(new Device { DeviceId = 1, HardwareType = "MC660", NativePort = "LAN", PortNumber = "192.168.7.7" });
            ProductionLine line = ProductionLineFactory.GetNewProductionLine(group);
            line.DisplayName = "Bob's Line";
            // Setting and clearing must both succeed for a line name with an apostrophe, which
            // cannot sit inside a single-quoted XPath literal like the one above.
            PrinterDriver.AddGroup(new ProductionLineProfileCache(), group, line);
            try
            {
                Assert.True(PrinterDriver.SetEncoderToLine("Bob's Line", null, 1, EncoderType_t.Contact, "COM9"));
                Assert.True(PrinterDriver.ClearEncodersInLine("Bob's Line", null));
            }
            finally
            {
                // The group is deleted even when an assert fails, so later tests see only the
                // seeded groups.
                PrinterDriver.DeleteGroup("Quotes");
            }
        }

        [Fact]
        public void NativePluginReportsInfoAndPortsAndMissesAnUnknownExport()
        {
            Type type = Part.GetType("EncodingSetupPlugin.NativeEncodingPlugin");
            object plugin = Activator.CreateInstance(type, true);
            // Written before LoadPlugin, so the position contactless shows up as EncoderPosition 1
            // below.
            File.WriteAllText(Path.Combine(Dir, "pi_cfg.ini"), "position=contactless\nports=P1,P2\n");
            Assert.True((bool)type.GetMethod("LoadPlugin").Invoke(plugin, new object[] { Path.Combine(Dir, "pi_" + Name + ".dll") }));
            // InitializePlugin hands back its info structure through args[0].
            object[] args = new object[1];
            Assert.True((bool)type.GetMethod("InitializePlugin").Invoke(plugin, args));
            Assert.Equal(1, (int)args[0].GetType().GetField("EncoderPosition").GetValue(args[0]));
            Assert.Equal(new[] { "P1", "P2" }, (string[])type.GetMethod("PI_getPorts_wrapper").Invoke(plugin, null));
            object library = Get<object>(plugin, "unmanagedLibrary_");
            MethodInfo get = library.GetType().GetMethod("GetUnmanagedFunction").MakeGenericMethod(typeof(Action));
            // Looking up an export the library lacks yields null instead of throwing, while
            // _PI_unload@0 is found.
            Assert.Null(get.Invoke(library, new object[] { "_PI_missing@0" }));
            Assert.NotNull(get.Invoke(library, new object[] { "_PI_unload@0" }));
            // One that never loaded a plug-in is disposed as well.
            type.GetMethod("Dispose").Invoke(Activator.CreateInstance(type, true), null);
        }

        [Fact]
        public void TemplateAndPluginNamesFollowTheFileRules()
        {
            Type helper = Part.GetType("EncodingSetupPlugin.EncodingPluginHelper");
            Func<string, string, string> call = (m, a) => (string)helper.GetMethod(m).Invoke(null, new object[] { a });
            // The template file name adds the ft_ prefix and the .xml extension; the template name
            // strips the folder, the prefix and the extension; plugin path and plugin name convert
            // back and forth.
            Assert.Equal("ft_Badge.xml", call("GetFormatTemplateFileName", "Badge"));
            Assert.Equal("Badge", call("GetFormatTemplateName", "/x/ft_Badge.xml"));
            Assert.Equal("demo", call("GetPluginName", call("GetPluginPath", "demo")));
        }
    }

    static class ListBoxItems
    {
        /// <summary>
        /// Returns each item's ToString, so list contents compare as string arrays; Cast() with no
        /// type argument binds to this method.
        /// </summary>
        public static string[] Cast(this ListBox.ObjectCollection items)
        {
            string[] result = new string[items.Count];
            for (int i = 0; i < items.Count; i++) result[i] = items[i].ToString();
            return result;
        }
    }
}
