/*
 * Drives the production-line grouping page through reflection and checks what it shows and what it
 * writes to the driver. The constructor shows the page and runs its show callback. The helpers
 * then look up the plugin's internal types by name in the page's own assembly, invoke its
 * non-public handlers and read its list boxes back as text. Most tests add a group through the
 * page, check both the list boxes and the driver's XML, and remove the group in a finally block.
 * Dialogs are answered by handlers registered with DriverFixture.OnForm before the call that opens
 * them, so that order matters throughout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CalbeTix;
using WelviVik;
using WelviVik.Driver;
using Xunit;

using static AdminCenter.Tests.DriverFixture;

namespace AdminCenter.Tests
{
    /// <summary>
    /// The grouping tab (ProductionLineGroupingPlugin), loaded by the plugin manager from out/plugins and driven through its
    /// own handlers and dialogs against the stand-in driver. Each test removes the groups it adds,
    /// so the seed's groups "Office", "Badges" and "Cards" stay as they are for the other tests.
    /// </summary>
    public class GroupingTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each fact, so every test gets a freshly shown
        /// page.
        /// </summary>
        readonly IPluginV2 page_;

        public GroupingTests()
        {
            DriverFixture.Ensure();
            page_ = DriverFixture.ShowTopLevelPage("ProductionLineGrouping");
            // The tests read the group and line lists straight after construction, so the page's
            // show callback is invoked here first.
            Call(page_, "ShowPageCallback");
        }

        /// <summary>
        /// Prefixes the plugin namespace, so names such as "AddPrinterWizard.Validators" resolve as
        /// paths below it. Passing true makes GetType throw on an unknown name instead of returning
        /// null, so a renamed type fails here rather than later.
        /// </summary>
        Type T(string name) => page_.GetType().Assembly.GetType("ProductionLineGroupingPlugin." + name, true);

        /// <summary>
        /// Takes either visibility but only static methods, invoked with a null target. GetMethod
        /// throws if the name is overloaded, and exceptions raised inside arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        object Static(string type, string name, params object[] args) =>
            T(type).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, args);

        /// <summary>
        /// Codes are compared by their string form, so tests match on names such as "NO_ERROR" or
        /// "CONNECTION_WRONG_ADDRESS".
        /// </summary>
        static string ErrorCode(object validationResult) => F(validationResult, "errorCode").ToString();

        /// <summary>
        /// Entries hold the group name, two spaces and the type in parentheses, e.g. "Reception
        /// (MC660/630 Printer)". ToList takes a snapshot, so later page changes don't alter a list
        /// already read.
        /// </summary>
        IList<string> Groups => ((ListBox)F(page_, "listBoxGroups_")).Items.Cast<string>().ToList();
        IList<string> Lines => ((ListBox)F(page_, "listBoxLines_")).Items.Cast<string>().ToList();
        /// <summary>
        /// Yields null when no line carries that display name, which the rename test checks through
        /// NotNull.
        /// </summary>
        static XmlElement LineInDriver(string name) => (XmlElement)PrinterDriver.GetAllLines().SelectSingleNode("/lines/line[@display_name='" + name + "']");

        /// <summary>
        /// Matching on the name plus two spaces keeps "Office" from matching a longer name. An
        /// unknown name gives FindIndex -1, which clears the selection.
        /// </summary>
        void SelectGroup(string name) => ((ListBox)F(page_, "listBoxGroups_")).SelectedIndex = Groups.ToList().FindIndex(g => g.StartsWith(name + "  "));

        /// <summary>
        /// Rename Group of the page's menu, answering its name prompt with the given name.
        /// </summary>
        void RenameSelectedGroup(string newName)
        {
            // The handler must be registered before RenameGroup opens the prompt. Single throws if
            // the prompt ever holds more than one text box.
            DriverFixture.OnForm<WelviVik.Controls.InputDialog>(dialog =>
            {
                dialog.Controls.OfType<TextBox>().Single().Text = newName;
                dialog.AcceptButton.PerformClick();
            });
            Call(page_, "RenameGroup");
        }

        static Device NewDevice(int id, string hardwareType, string port, string address) =>
            new Device { DeviceId = id, HardwareType = hardwareType, NativePort = port, PortNumber = address };

        /// <summary>
        /// Adds a one-printer group through the page's own add path (the driver installation dialog
        /// runs and closes by itself).
        /// </summary>
        void AddPrinter(string groupName, string address)
        {
            // The group and its line both get an MC660 LAN device with the same address, so the
            // page sees matching data. The add path then also runs the driver installation, which
            // the install-file test checks.
            ProductionLineGroup group = ProductionLineGroupFactory.CreateGroup(groupName, "", false, "MC660", "", null);
            group.DeviceTypes.Add(NewDevice(1, "MC660", "LAN", address));
            ProductionLine line = ProductionLineFactory.GetNewProductionLine(group);
            line.Devices[0].CopyFrom(NewDevice(1, "MC660", "LAN", address), Device.CloneType.Device);
            Call(page_, "_AddGroup", group, line);
        }

        static void Delete(string groupName)
        {
            // The existence check lets finally blocks call this even when a test failed before its
            // group was added.
            if (PrinterDriver.QueryAllGroups().Any(g => g.GroupName == groupName))
            {
                PrinterDriver.DeleteGroup(groupName);
            }
        }

        /// <summary>
        /// Addresses are consumed in order, one per active device, across every device group, and
        /// inactive devices keep their port. With ("ML0DS4711", "7") the printer gets the first
        /// address and the only active encoder gets the second. Too few addresses throws
        /// IndexOutOfRangeException.
        /// </summary>
        object WizardSettings(string groupName, params string[] addresses)
        {
            object settings = Activator.CreateInstance(T("AddPrinterWizard.ProductionLineSettings"));
            IList deviceTypes = (IList)ProductionLineTypes.Instance.GetDevicesTypesForProductionLineType("MCL_DS_FEM");
            Array groups = (Array)Static("AddPrinterWizard.DeviceGroupTools", "CreateDeviceGroups", deviceTypes, "MCL_DS_FEM");
            int i = 0;
            foreach (object deviceGroup in groups)
                foreach (Device device in (IList<Device>)F(deviceGroup, "devices"))
                    if (device.IsActive) device.PortNumber = addresses[i++];
            // GetField without binding flags finds only public instance fields, so these settings
            // fields must stay public.
            settings.GetType().GetField("deviceGroups").SetValue(settings, groups);
            settings.GetType().GetField("productionLineType").SetValue(settings, "MCL_DS_FEM");
            settings.GetType().GetField("groupName").SetValue(settings, groupName);
            return settings;
        }

        [Fact]
        public void TheTabIsListedFirstAndListsTheGroupsAndLinesOfTheDriver()
        {
            Assert.Equal("ProductionLineGrouping", Globals.PluginManagerV2Instance.GetChildPlugins("").First().GetName());
            // Each entry is cut at its double space, so only the names are compared, in the page's
            // order.
            Assert.Equal(new[] { "Office", "Badges", "Cards" }, Groups.Select(g => g.Substring(0, g.IndexOf("  "))));
            Assert.StartsWith("Office Line 1:  MC-L DS USB ML0DS4711;", Lines[0]);
        }

        [Fact]
        public void NewPrinterDialogRefusesAnEmptyNameAndAnInvalidAddress()
        {
            using (Form dialog = (Form)Activator.CreateInstance(T("AddPrinterWizardDialog")))
            {
                // Show rather than ShowDialog keeps the test running while the dialog's change
                // handlers react to each property set, so the OK state can be read after every
                // step.
                dialog.Show();
                ListBox types = (ListBox)F(dialog, "listBoxSingleDeviceProductionLines");
                types.SelectedItem = "MC660";
                ComboBox port = (ComboBox)F(dialog, "comboBoxPort_");
                TextBox address = (TextBox)F(dialog, "textPortNumber_");
                Button ok = (Button)F(dialog, "buttonOk");
                port.SelectedItem = "LAN";
                address.Text = "10.1.2.3";
                Assert.True(ok.Enabled);
                address.Text = "10.1.2.x";
                // A non-numeric octet disables OK even with the port and type set.
                Assert.False(ok.Enabled);
                address.Text = "10.1.2.3";
                ((TextBox)F(dialog, "textGroupName")).Text = " ";
                // A whitespace-only group name disables OK even though the address is valid again.
                Assert.False(ok.Enabled);
            }
        }

        [Fact]
        public void NewPrinterTakesAUsbSerialNumberRightAfterTheTypeIsPicked()
        {
            using (Form dialog = (Form)Activator.CreateInstance(T("AddPrinterWizardDialog")))
            {
                dialog.Show();
                ((ListBox)F(dialog, "listBoxSingleDeviceProductionLines")).SelectedItem = "MC660";
                TextBox serial = (TextBox)F(dialog, "textPortNumber_");
                // Picking the type alone preselects USB and enables the serial field, so a serial
                // can be typed without touching the port.
                Assert.Equal("USB", ((ComboBox)F(dialog, "comboBoxPort_")).Text);
                Assert.True(serial.Enabled);
                serial.Text = "MC6A02";
                Assert.True(((Button)F(dialog, "buttonOk")).Enabled);
            }
        }

        [Fact]
        public void NewPrinterGoesBackToTheWizardWhenTheSummaryIsDeclined()
        {
            using (Form dialog = (Form)Activator.CreateInstance(T("AddPrinterWizardDialog")))
            {
                // The wizard is matched by identity. Inside it, the summary handler is registered
                // before the OK click that opens the summary. After the summary is cancelled, the
                // third handler answers the reshown wizard with Abort. That Abort reaching
                // ShowDialog proves the wizard came back instead of closing.
                DriverFixture.OnForm<Form>(wizard =>
                {
                    ((ListBox)F(wizard, "listBoxSingleDeviceProductionLines")).SelectedItem = "MC660";
                    ((TextBox)F(wizard, "textPortNumber_")).Text = "MC6A02";
                    DriverFixture.OnForm<Form>(summary => summary.DialogResult = DialogResult.Cancel, f => f.GetType().Name == "AddPrinterSummaryDialog");
                    ((Button)F(wizard, "buttonOk")).PerformClick();
                    DriverFixture.OnForm<Form>(again => again.DialogResult = DialogResult.Abort, f => f == wizard);
                }, f => f == dialog);
                Assert.Equal(DialogResult.Abort, dialog.ShowDialog());
            }
        }

        [Fact]
        public void NewPrinterAddsTheGroupWithItsLineAndInstallsItsDriver()
        {
            string installed = Path.Combine(DriverFixture.RepoDir, "out", "installation", "installed_drivers.txt");
            // The file is removed first so the exact-content check sees only this add's
            // installation.
            File.Delete(installed);
            try
            {
                AddPrinter("Reception", "10.9.8.7");
                Assert.Contains("Reception  (MC660/630 Printer)", Groups);
                Assert.Equal(new[] { "MC660 Line 1:  MC660 LAN 10.9.8.7;" }, Lines);
                Assert.Equal("10.9.8.7", ((XmlElement)LineInDriver("MC660 Line 1").SelectSingleNode("printers/printer")).GetAttribute("port_number"));
                Assert.Equal(new[] { "MC660" }, File.ReadAllLines(installed));
                // The answerer is registered before the second add. That name differs only in
                // case, and it is still refused as already used.
                Func<string> refused = DriverFixture.AnswerMessageBox(DialogResult.OK);
                AddPrinter("reception", "10.9.8.6");
                Assert.Contains("already used", refused());
            }
            finally
            {
                // Only "Reception" needs removing, because the lower-case duplicate was refused.
                Delete("Reception");
            }
        }

        [Fact]
        public void WizardRulesKindsConnectionsAndName()
        {
            // An empty kinds list yields no line type at all.
            Assert.Equal("DEVICE_KINDS_NO_RESULTING_PRODUCTION_LINE_TYPES", ErrorCode(Static("AddPrinterWizard.Validators", "ValidateDeviceKinds", new List<string>())));
            Assert.Equal(new[] { "MCL_DS_FEM" }, (IList<string>)Call(T("AddPrinterWizard.VisibleProductionLineTypes").GetProperty("Instance").GetValue(null),
                "GetProductionLineTypesMatchingKindOfDevices", new List<string> { "Encoder", "Printer" }));
            Assert.Equal("CONNECTION_WRONG_ADDRESS", ErrorCode(Static("AddPrinterWizard.Validators", "ValidateConnection", NewDevice(1, "MC660", "LAN", "1.2.x"))));
            // "A1" is refused for a FEM8000 on USB while "ML0DS4711" passes for the MC-L DS, so
            // address rules depend on the hardware type.
            Assert.Equal("CONNECTION_WRONG_ADDRESS", ErrorCode(Static("AddPrinterWizard.Validators", "ValidateConnection", NewDevice(1, "FEM8000", "USB", "A1"))));
            Assert.Equal("NO_ERROR", ErrorCode(Static("AddPrinterWizard.Validators", "ValidateConnection", NewDevice(1, "MC-L DS", "USB", "ML0DS4711"))));
            Assert.Equal("CONNECTION_EMPTY_ADDRESS", ErrorCode(Static("AddPrinterWizard.Validators", "ValidateConnection", NewDevice(1, "MC660", "LAN", ""))));
            // An empty printer name is reported with the already-exists code.
            Assert.Equal("PRINTER_NAME_ALREADY_EXISTS", ErrorCode(Static("AddPrinterWizard.Validators", "ValidatePrinterName", "")));
        }

        [Fact]
        public void DeviceGroupsOfALineWithADynamicGroupAndTheirFlattening()
        {
            object settings = WizardSettings("x", "ML0DS4711", "7");
            Array groups = (Array)F(settings, "deviceGroups");
            // The line type gives two device groups: the printer, then the encoders.
            Assert.Equal(2, groups.Length);
            IList<Device> encoders = (IList<Device>)F(groups.GetValue(1), "devices");
            Assert.Equal(new[] { 2, 3, 4 }, encoders.Select(d => d.DeviceId));
            // Only the first encoder carries a BeginGroupOf value (3), and only the last encoder
            // is active, so it alone received "7".
            Assert.Equal(new[] { 3, 0, 0 }, encoders.Select(d => d.BeginGroupOf));
            Assert.Equal(new[] { false, false, true }, encoders.Select(d => d.IsActive));
            Assert.All(encoders, d => Assert.Equal("USB", d.NativePort));
            IList<Device> flat = (IList<Device>)Static("AddPrinterWizard.DeviceGroupTools", "DeviceGroupsToDevices", groups);
            // Flattening yields all four devices in order, with the two inactive encoders keeping
            // "0" as their port.
            Assert.Equal(new[] { "ML0DS4711", "0", "0", "7" }, flat.Select(d => d.PortNumber));
        }

        [Fact]
        public void NewDeviceLineFromTheWizardSettingsAddsTheGroupWithItsLine()
        {
            object settings = WizardSettings("Encoding", "ML0DS4711", "7");
            // The summary is RTF carrying the group name and the devices numbered by kind.
            string summary = (string)Call(T("AddPrinterWizard.PrinterWizardHelper").GetProperty("Instance").GetValue(null), "MakeRtfSummary", settings);
            Assert.StartsWith(@"{\rtf1", summary);
            Assert.Contains("Encoding", summary);
            Assert.Contains("2. Encoder", summary);
            object data = Activator.CreateInstance(T("AddPrinterWizard.AddGroupData"), settings);
            ProductionLine line = (ProductionLine)F(data, "productionLine_");
            Assert.Equal("MC-L DS + FEM8000 Line 1", line.DisplayName);
            try
            {
                Call(page_, "_AddGroup", F(data, "group_"), line);
                Assert.Equal(new[] { "MC-L DS + FEM8000 Line 1:  MC-L DS USB ML0DS4711;  FEM8000 USB 7;" }, Lines);
                // Only the two active devices count, although the line holds four printer entries.
                Assert.Equal(2, LineInDriver("MC-L DS + FEM8000 Line 1").SelectNodes("printers/printer[not(@active='false')]").Count);
                settings.GetType().GetField("productionLineName").SetValue(settings, "Own Name");
                Assert.Equal("Own Name", ((ProductionLine)F(Activator.CreateInstance(T("AddPrinterWizard.AddGroupData"), settings), "productionLine_")).DisplayName);
            }
            finally
            {
                Delete("Encoding");
            }
        }

        [Fact]
        public void EditLineChangesAddressesAndTheNumberOfDynamicDevices()
        {
            try
            {
                object data = Activator.CreateInstance(T("AddPrinterWizard.AddGroupData"), WizardSettings("Edit", "ML0DS4711", "7"));
                Call(page_, "_AddGroup", F(data, "group_"), F(data, "productionLine_"));
                ProductionLine line = (ProductionLine)Call(page_, "get_SelectedLine");
                using (Form dialog = (Form)Activator.CreateInstance(T("ProductionLineSetupDialog"), line))
                {
                    dialog.Show();
                    Call(dialog, "OnDynamicDeviceGroupCountChanged", 2, 3);
                    // After the dynamic count change, every one of the four devices is active.
                    Assert.Equal(new[] { true, true, true, true }, line.Devices.Select(d => d.IsActive));
                    TableLayoutPanel table = (TableLayoutPanel)F(dialog, "tableDevices_");
                    // Address fields are the editable combo boxes, and the last one belongs to the
                    // last encoder.
                    table.Controls.OfType<ComboBox>().Where(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Last().Text = "x";
                    Func<string> refused = DriverFixture.AnswerMessageBox(DialogResult.OK);
                    // An invalid address shows "Invalid address." and leaves the dialog open, so
                    // the corrected value can be confirmed on the same dialog.
                    Call(dialog, "_OnButtonOk_Click", null, EventArgs.Empty);
                    Assert.Equal("Invalid address.", refused());
                    table.Controls.OfType<ComboBox>().Where(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Last().Text = "9";
                    Call(dialog, "_OnButtonOk_Click", null, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                Call(page_, "_SaveLines");
                // After saving, the two newly activated encoders show "0" because they never got
                // an address.
                Assert.Equal(new[] { "MC-L DS + FEM8000 Line 1:  MC-L DS USB ML0DS4711;  FEM8000 USB 0;  FEM8000 USB 0;  FEM8000 USB 9;" }, Lines);
            }
            finally
            {
                Delete("Edit");
            }
        }

        [Fact]
        public void RenameLineRefusesANameInUseAndShowsTheNewName()
        {
            try
            {
                AddPrinter("Rename", "10.9.8.1");
                // The answerer is registered before OK so the refusal is captured. The dialog
                // stays open afterwards, so a second handler, matched by identity, enters a free
                // name.
                DriverFixture.OnForm<Form>(dialog =>
                {
                    Func<string> refused = DriverFixture.AnswerMessageBox(DialogResult.OK);
                    ((TextBox)F(dialog, "textProductionLineName")).Text = "Office Line 1";
                    ((Button)F(dialog, "buttonOk")).PerformClick();
                    Assert.Contains("already exists", refused());
                    // The dialog stays open for another name.
                    DriverFixture.OnForm<Form>(again =>
                    {
                        ((TextBox)F(again, "textProductionLineName")).Text = "Front Line";
                        ((Button)F(again, "buttonOk")).PerformClick();
                    }, f => f == dialog);
                }, f => f.GetType().Name == "UniqueProductionLineNameDialog");
                // Renaming the line opens the dialog answered above, and the new name shows in
                // both the list and the driver.
                Call(page_, "RenameLine");
                Assert.Equal(new[] { "Front Line:  MC660 LAN 10.9.8.1;" }, Lines);
                Assert.NotNull(LineInDriver("Front Line"));
            }
            finally
            {
                Delete("Rename");
            }
        }

        [Fact]
        public void RenameGroupShowsTheNewNameAndRefusesATakenOne()
        {
            try
            {
                AddPrinter("Old Name", "10.9.8.2");
                SelectGroup("Old Name");
                RenameSelectedGroup("New Name");
                Assert.Contains(Groups, g => g.StartsWith("New Name  "));
                // In the driver the renamed group keeps its place after the three seed groups.
                Assert.Equal(new[] { "Office", "Badges", "Cards", "New Name" }, PrinterDriver.QueryAllGroups().Select(g => g.GroupName));
                Func<string> refused = DriverFixture.AnswerMessageBox(DialogResult.OK);
                RenameSelectedGroup("Office");
                // A taken name is refused, and the selection still shows the group under "New
                // Name".
                Assert.Equal("Rename device line group failed", refused());
                Assert.Equal("New Name", ((ProductionLineGroup)Call(page_, "get_SelectedGroup")).GroupName);
            }
            finally
            {
                Delete("New Name");
            }
        }

        /// <summary>
        /// Answers the next message boxes in turn and collects their texts.
        /// </summary>
        static List<string> Answer(params DialogResult[] results)
        {
            List<string> texts = new List<string>();
            Action<int> next = null;
            // Each handler registers the next only after answering its own box, so the boxes are
            // answered in turn. The filter skips a box whose text was already collected, so one
            // box is never answered twice.
            next = i =>
            {
                if (i < results.Length)
                    DriverFixture.OnForm<Form>(f => { texts.Add((string)F(f, "msgbox_text")); f.DialogResult = results[i]; next(i + 1); },
                        f => f.GetType().Name == "MessageBoxForm" && !texts.Contains((string)F(f, "msgbox_text")));
            };
            next(0);
            // The list fills later, as the boxes actually appear during the following page call.
            return texts;
        }

        [Fact]
        public void DeleteGroupAsksToClearPrintJobsFirstAndThenDeletes()
        {
            string jobs = Path.Combine(DriverFixture.DataDir, "print_jobs.xml");
            try
            {
                AddPrinter("Busy", "10.9.8.3");
                File.WriteAllText(jobs, "<print_jobs><group name=\"Busy\" waiting=\"2\" printing=\"1\"/></print_jobs>");
                // Two waiting plus one printing makes three jobs. Yes confirms the delete, Cancel
                // declines clearing the jobs, and OK acknowledges the cancel notice.
                List<string> texts = Answer(DialogResult.Yes, DialogResult.Cancel, DialogResult.OK);
                Call(page_, "DeleteGroup");
                // Skip(2) leaves only the third text, the cancel notice.
                Assert.Equal(new[] { "Delete device line group canceled" }, texts.Skip(2));
                Assert.Contains("There are 3 print jobs running.", texts[1]);
                Assert.Contains("Busy  (MC660/630 Printer)", Groups);
                File.Delete(jobs);
                // With the jobs file gone, a single confirmation deletes the group.
                Answer(DialogResult.Yes);
                Call(page_, "DeleteGroup");
                Assert.DoesNotContain("Busy  (MC660/630 Printer)", Groups);
            }
            finally
            {
                // Repeated here so a failed assertion still leaves no jobs file or group behind.
                File.Delete(jobs);
                Delete("Busy");
            }
        }

        [Fact]
        public void DriverInstallationReportsTheInstallersResult()
        {
            // The list holds "MC660" and an empty entry, and ShowDialog returns once the
            // installation finishes.
            using (Form dialog = (Form)Activator.CreateInstance(T("DriverInstallationDialog"), new List<string> { "MC660", "" }))
            {
                dialog.ShowDialog();
                // Only the low eight bits of the first driver's code are expected back as the exit
                // code.
                Assert.Equal((668190 + 1) & 0xFF, (int)F(Call(dialog, "GetInstallationResult"), "exitCode"));
            }
            // The page's message words the installer's code: 668190 + n for the n-th driver, up to
            // the tenth.
            Assert.Equal(WELVIVO.Common.ge_driver_inst.sInstallationFailedOnDriverArg_begin, WELVIVO.Common.ge_driver_inst.GetDescription(668190));
            Assert.True(WELVIVO.Common.ge_driver_inst.IsInRange(668190 + 9));
        }
    }
}
