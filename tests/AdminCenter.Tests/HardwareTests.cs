using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CalbeTix;
using WelviVik;
using WelviVik.Controls;
using WelviVik.Driver;
using WelviVik.Settings;
using Xunit;

using static AdminCenter.Tests.DriverFixture;

namespace AdminCenter.Tests
{
    /// <summary>
    /// The hardware pages HardwareSettingsPrinterPlugin and HardwareSettingsILUPlugin and the device
    /// password page DevicePasswordControlPlugin, shown as tabs of the profiles page by the plugin manager and driven through their handlers.
    /// Seed: group "Office", "Office Line 1" (line_id 1): device 1 an MC-L DS printer, device 2 an ILU.
    /// </summary>
    public class HardwareTests
    {
        /// <summary>
        /// The top-level profiles page. Selector, Store and the apply, undo and restore handlers
        /// are all reached through it.
        /// </summary>
        readonly IPluginV2 profiles_;

        /// <summary>
        /// xUnit creates a new instance for each test, so this setup runs before every test. The
        /// group must be selected before the line, because the line is named by its display name
        /// within the selected group.
        /// </summary>
        public HardwareTests()
        {
            DriverFixture.Ensure();
            profiles_ = DriverFixture.ShowTopLevelPage("ProductionLineProfiles");
            Selector.SelectGroup("Office");
            // Call is given the page's private click handler and the line's display name, in place
            // of a click on that line's button.
            Call(profiles_, "_OnProductionLineButtonClicked", "Office Line 1");
        }

        /// <summary>
        /// These properties are read again on each use, so they follow whatever the page currently
        /// holds.
        /// </summary>
        GroupAndDeviceSelector Selector => (GroupAndDeviceSelector)F(profiles_, "groupAndDeviceSelector");
        SharedDataStore Store => (SharedDataStore)F(profiles_, "pluginData_");
        XmlDocument Profile => Store.Get<XmlDocument>(SharedDataStoreKey.DeviceProfile);
        string ProfileValue(string xpath) => Profile.SelectSingleNode(xpath)?.Value;

        /// <summary>
        /// The device is selected first, so the plugin manager offers the tabs for that device's
        /// hardware type. The assertion fails when SelectPlugin returns false, for example when the
        /// tab is not offered for this device.
        /// </summary>
        IPluginV2 Page(int device, string tab)
        {
            Selector.SelectDevice(device);
            Assert.True(Globals.PluginManagerV2Instance.SelectPlugin(tab));
            return Globals.PluginManagerV2Instance.GetPlugin(tab);
        }

        /// <summary>The picklist beside the caption in the page's sections.</summary>
        static ACSettingsPicklistBox Box(IPluginV2 page, string caption)
        {
            // Every child of panelFlowLayout must be an ACSettingsSection, or the foreach cast
            // throws. The picklist is taken from column 1 of the row that holds the ACLabel
            // carrying the caption.
            foreach (ACSettingsSection section in ((Control)F(page, "panelFlowLayout")).Controls)
                foreach (Control label in section.tableLayoutPanel.Controls)
                    if (label is ACLabel && label.Text == caption)
                        return (ACSettingsPicklistBox)section.tableLayoutPanel.GetControlFromPosition(1, section.tableLayoutPanel.GetRow(label));
            // Null means no section has that caption. Tests rely on this to check that a setting
            // is absent from the current layout.
            return null;
        }

        /// <summary>
        /// Button.PerformClick raises Click only when the button can be selected, so a disabled
        /// button does nothing here.
        /// </summary>
        static void Click(IPluginV2 page, string button) => ((Button)F(page, button)).PerformClick();

        /// <summary>
        /// The answer is registered before the action, because the message box opens during the
        /// action. The returned text is read only after the action has finished.
        /// </summary>
        static string AnsweredMessage(System.Action action)
        {
            System.Func<string> text = DriverFixture.AnswerMessageBox(DialogResult.OK);
            action();
            return text();
        }

        [Fact]
        public void PrinterTabShowsTheLayoutWithTheProfilesValues()
        {
            IPluginV2 page = Page(1, "HardwareSettingsPrinter");
            // A section's heading is its single Label that is not an ACLabel. Single throws if a
            // section has none or several. The three headings are compared in display order.
            Assert.Equal(new[] { "Ink settings", "Adjusting", "Card handling" }, ((Control)F(page, "panelFlowLayout")).Controls.Cast<Control>().Select(c => c.Controls.Cast<Control>().Single(l => l is Label && !(l is ACLabel)).Text));
            // SelectedValue is the stored value ("hopper"), while Text is the caption shown for it
            // ("Hopper").
            Assert.Equal("hopper", Box(page, "Card input").SelectedValue);
            Assert.Equal("Hopper", Box(page, "Card input").Text);
            Assert.True(((CheckBox)F(page, "checkBoxSendWithPrintJob")).Checked);
        }

        [Fact]
        public void PrinterTabShowsTheLayoutOfTheDeviceChosenWhileAnotherTabWasShown()
        {
            IPluginV2 page = Page(1, "HardwareSettingsPrinter");
            Assert.NotNull(Box(page, "Overlay contrast"));
            // The group changes while the printer tab is shown. Selecting the tab again must
            // rebuild the layout for the new group's device: "Overlay contrast" disappears and
            // "Buzzer" and a material list with "Polycarbonate card" appear.
            Selector.SelectGroup("Cards");
            Assert.True(Globals.PluginManagerV2Instance.SelectPlugin("HardwareSettingsPrinter"));
            Assert.Null(Box(page, "Overlay contrast"));
            Assert.NotNull(Box(page, "Buzzer"));
            // The material picklist's items_ is checked by key through IDictionary.Contains.
            Assert.True(((System.Collections.IDictionary)F(F(page, "selectionBoxMaterial"), "items_")).Contains("Polycarbonate card"));
        }

        [Fact]
        public void AnEditMarksTheProfileChangedAndApplyStoresIt()
        {
            IPluginV2 page = Page(1, "HardwareSettingsPrinter");
            // Setting SelectedValue in code, without a click, is enough to enable Apply.
            Box(page, "Black contrast").SelectedValue = "7";
            Assert.True(((ToolStripItem)F(F(profiles_, "pluginActionMenu_"), "buttonApply")).Enabled);
            Call(profiles_, "_OnApplyClicked");
            // Leaving and re-entering the group, then reopening the line and the tab, makes the
            // page show what the driver stored rather than the edited copy.
            Selector.SelectGroup("Badges");
            Selector.SelectGroup("Office");
            Call(profiles_, "_OnProductionLineButtonClicked", "Office Line 1");
            page = Page(1, "HardwareSettingsPrinter");
            Assert.Equal("7", Box(page, "Black contrast").SelectedValue);
            // Restore removes the applied custom profile, so later tests see the seeded contrast
            // again.
            Call(profiles_, "_OnRestoreClicked");
        }

        [Fact]
        public void APreDefinedMaterialIsMergedIntoTheProfileAndShown()
        {
            IPluginV2 page = Page(1, "HardwareSettingsPrinter");
            ACSettingsPicklistBox materials = (ACSettingsPicklistBox)F(page, "selectionBoxMaterial");
            materials.SelectedValue = "Thin card";
            // The handler is invoked with a null sender and the template name, after the picklist
            // already shows that name. The template's values are then checked in the profile XML:
            // ymc_contrast "-4", material_template "Thin card" and card input "manual".
            Call(page, "_AssignMaterialTemplate", null, "Thin card");
            Assert.Equal("-4", ProfileValue("/device_profile/printer_settings/ink_settings/@ymc_contrast"));
            Assert.Equal("Thin card", ProfileValue("/device_profile/printer_settings/@material_template"));
            Assert.Equal("manual", Box(page, "Card input").SelectedValue);

            // Printer settings without the enabled attribute take a material as well.
            ((XmlElement)Profile.SelectSingleNode("/device_profile/printer_settings")).RemoveAttribute("enabled");
            materials.SelectedValue = "Composite card";
            Call(page, "_AssignMaterialTemplate", null, "Composite card");
            Assert.Equal("Composite card", ProfileValue("/device_profile/printer_settings/@material_template"));
            // Undo drops both material merges from the profile.
            Call(profiles_, "_OnUndoClicked");
        }

        [Fact]
        public void FromDeviceShowsTheDevicesSettingsOrTheDriversError()
        {
            IPluginV2 page = Page(1, "HardwareSettingsPrinter");
            Click(page, "buttonFromDevice");
            // "15" comes from the device's settings, not from the profile. A successful read also
            // enables "To Device".
            Assert.Equal("15", Box(page, "Sleep time (min)").SelectedValue);
            Assert.True(((Button)F(page, "buttonToDevice")).Enabled);

            // A device with id 9, which the line does not hold, replaces the selected device in
            // the shared store. The driver's error is then shown in a message box, and its text is
            // compared.
            Store.Set(SharedDataStoreKey.SelectedDevice, new Device { DeviceId = 9, HardwareType = "MC-L DS", NativePort = "USB" });
            Assert.Equal("The device 9 is not in this line.", AnsweredMessage(() => Click(page, "buttonFromDevice")));
            Call(profiles_, "_OnUndoClicked");
        }

        [Fact]
        public void ToDeviceWritesTheShownSettingsAndFromDeviceReadsThemBack()
        {
            IPluginV2 page = Page(1, "HardwareSettingsPrinter");
            Box(page, "Print offset Y").SelectedValue = "-3";
            // Round trip: "-3" is written, the screen is changed to "5", and reading back must
            // restore "-3".
            Click(page, "buttonToDevice");
            Box(page, "Print offset Y").SelectedValue = "5";
            Click(page, "buttonFromDevice");
            Assert.Equal("-3", Box(page, "Print offset Y").SelectedValue);
            Call(profiles_, "_OnUndoClicked");
            // With "*", the whole group, both transfer buttons are disabled.
            Call(profiles_, "_OnProductionLineButtonClicked", "*");
            Assert.False(((Button)F(page, "buttonFromDevice")).Enabled);
            Assert.False(((Button)F(page, "buttonToDevice")).Enabled);
        }

        [Fact]
        public void TheAdjustingValuesOfANetworkedXidPrinterAreNotReadNorWritten()
        {
            IPluginV2 page = Page(1, "HardwareSettingsPrinter");
            // Device 1 is presented as an XID8300DS on LAN. For that combination the adjusting
            // values show "-" after a read.
            Store.Set(SharedDataStoreKey.SelectedDevice, new Device { DeviceId = 1, HardwareType = "XID8300DS", NativePort = "LAN" });
            Click(page, "buttonFromDevice");
            Assert.Equal("-", Box(page, "Print offset X").SelectedValue);
            Click(page, "buttonToDevice");
            // The device's settings are read straight from the driver, to show that "To Device"
            // did not write the "-" shown on screen.
            XmlDocument device = PrinterDriver.GetHardwareSettingsFromDevice("Office", Store.Get<ProductionLine>(SharedDataStoreKey.SelectedProductionLine), new Device { DeviceId = 1 }).DocResult;
            Assert.NotEqual("-", device.SelectSingleNode("//adjusting/@print_offset_x").Value);
            Call(profiles_, "_OnUndoClicked");
        }

        [Fact]
        public void TheIluTabShowsEditsAndTransfersTheIluSettings()
        {
            IPluginV2 page = Page(2, "HardwareSettingsILU");
            // "clear" is the seeded patch type of device 2.
            Assert.Equal("clear", Box(page, "Patch type").SelectedValue);
            Box(page, "Patch type").SelectedValue = "hologram";
            Assert.True(((ToolStripItem)F(F(profiles_, "pluginActionMenu_"), "buttonApply")).Enabled);
            // The settings travel with the print job: no direct transfer until that is unticked.
            Assert.False(((Button)F(page, "buttonFromDevice")).Enabled);
            ((CheckBox)F(page, "checkBoxSendWithJob")).Checked = false;
            Assert.True(((Button)F(page, "buttonFromDevice")).Enabled);
            Click(page, "buttonFromDevice");
            // Reading from the device replaces the unsaved "hologram" edit with the device's
            // "clear".
            Assert.Equal("clear", Box(page, "Patch type").SelectedValue);
            Box(page, "Speed").SelectedValue = "9";
            Click(page, "buttonToDevice");
            // The screen is changed to "2" after "9" was written, so the later read can prove that
            // the device kept "9".
            Box(page, "Speed").SelectedValue = "2";
            // The settings read from the device tick it again.
            ((CheckBox)F(page, "checkBoxSendWithJob")).Checked = false;
            Click(page, "buttonFromDevice");
            Assert.Equal("9", Box(page, "Speed").SelectedValue);
            Call(profiles_, "_OnUndoClicked");
        }

        [Fact]
        public void TheLockingPasswordIsSetChangedCheckedAndRemoved()
        {
            IPluginV2 page = Page(1, "DevicePasswordControl");
            // Each call fills the three password boxes, clicks Set and returns the message shown.
            // The steps below depend on their order: "" to abc, a mismatched x/y leaves abc, a
            // wrong old password fails, abc to x, and x to empty deletes the lock.
            System.Func<string, string, string, string> set = (oldPw, new1, new2) =>
            {
                ((TextBox)F(page, "textBoxPasswordOld")).Text = oldPw;
                ((TextBox)F(page, "textBoxPasswordNew1")).Text = new1;
                ((TextBox)F(page, "textBoxPasswordNew2")).Text = new2;
                return AnsweredMessage(() => Click(page, "buttonSetDevicePassword"));
            };
            Assert.StartsWith("New password set to device.", set("", "abc", "abc"));
            Assert.Equal("Typing error in the new password.", set("abc", "x", "y"));
            Assert.Equal("Update device password failed.", set("wrong", "x", "x"));
            Assert.StartsWith("New password set to device.", set("abc", "x", "x"));
            Assert.Equal("Locking password deleted.", set("x", "", ""));
        }

        [Fact]
        public void TheInfoTooltipMeasuresItsText()
        {
            IPluginV2 page = Page(1, "HardwareSettingsPrinter");
            string text = ((ToolTip)F(page, "toolTip")).GetToolTip((Control)F(page, "pictureBoxInfo"));
            Assert.StartsWith("\"To Device\"", text);
            int width = 0, height = 0;
            // Both sizes start at 0 and are filled through ref. The bounds only show that the text
            // was measured to a non-trivial box.
            WelviVik.ToolTip.HTMLToolTip.GetSize(text, ref width, ref height);
            Assert.True(width > 100 && height > 10);
        }

        [Fact]
        public void LayoutManagerBuildsSectionsAndBindsEachSettingToTheProfile()
        {
            XmlDocument layout = new XmlDocument();
            // Setting V binds x/y/@v with default 2, range 1 to 5 and step 2, so its choices are
            // 1, 3 and 5. Setting W binds @w with the choices a/Aa and b/Bb.
            layout.LoadXml("<s><section caption='A'><setting path='x/y/@v' caption='V' default='2' min='1' max='5' step='2'/><setting path='@w' caption='W' default='a'><choice value='a' caption='Aa'/><choice value='b' caption='Bb'/></setting></section></s>");
            XmlDocument profile = new XmlDocument();
            profile.LoadXml("<p><s w='b'><x><y v='5'/></x></s></p>");
            DataItems items = new DataItems();
            Panel parent = new Panel();
            // A Label is placed in the panel beforehand. The Single call below then passes only if
            // CreateLayout leaves the section as the panel's one control.
            parent.Controls.Add(new Label());
            ((Control)profiles_).FindForm().Controls.Add(parent);
            // The profile node passed is <s>, the first child of <p>, with "/p/s" as its path.
            // Both settings resolve relative to it.
            LayoutManager.CreateLayout(layout.DocumentElement, profile.DocumentElement.FirstChild, items, "/p/s", parent, null);
            ACSettingsSection section = (ACSettingsSection)parent.Controls.Cast<Control>().Single();
            ACSettingsPicklistBox v = (ACSettingsPicklistBox)section.tableLayoutPanel.GetControlFromPosition(1, 0);
            ACSettingsPicklistBox w = (ACSettingsPicklistBox)section.tableLayoutPanel.GetControlFromPosition(1, 1);
            // "5" comes from the profile, not from the default "2".
            Assert.Equal("5", v.SelectedValue);
            Assert.Equal("Bb", w.Text);
            w.SelectedValue = "a";
            // DataToXml writes the picklists back into the profile document. Only w changes, from
            // b to a, and v stays "5".
            items.DataToXml(profile);
            Assert.Equal("<p><s w=\"a\"><x><y v=\"5\" /></x></s></p>", profile.OuterXml);
            // Disposing the panel also removes it from the form.
            parent.Dispose();
        }

        [Fact]
        public void TheStandInKeepsWhatWasSetPerDevice()
        {
            ProductionLine line = Store.Get<ProductionLine>(SharedDataStoreKey.SelectedProductionLine);
            XmlDocument settings = new XmlDocument();
            settings.LoadXml("<device_profile><ilu_settings><lamination temperature='170'/></ilu_settings><color/></device_profile>");
            // Settings are written for device 2 only. The document includes a <color> element,
            // which the read-back shows is not kept for that device.
            Assert.True(PrinterDriver.SetHardwareSettingsToDevice("Office", line, new Device { DeviceId = 2 }, settings));
            XmlDocument ilu = PrinterDriver.GetHardwareSettingsFromDevice("Office", line, new Device { DeviceId = 2 }).DocResult;
            XmlDocument printer = PrinterDriver.GetHardwareSettingsFromDevice("Office", line, new Device { DeviceId = 1 }).DocResult;
            Assert.Equal("170", ilu.SelectSingleNode("/device_profile/ilu_settings/lamination/@temperature").Value);
            // Speed "5" was not in the written document, so the earlier value is kept alongside
            // the new temperature.
            Assert.Equal("5", ilu.SelectSingleNode("/device_profile/ilu_settings/lamination/@speed").Value);
            Assert.Null(ilu.SelectSingleNode("//color"));
            // Device 1's settings get no ilu_settings from a write to device 2.
            Assert.Null(printer.SelectSingleNode("//ilu_settings"));
        }
    }
}
