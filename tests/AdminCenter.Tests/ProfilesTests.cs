/*
 * Drives the production line profiles page with its Color and ColorCorrection child pages, and
 * also uses ProductionLineProfileCache directly. The constructor returns the page to a known state
 * before each test: it undoes an AllCustomized group, reloads the groups when a refresh is
 * flagged, and selects group Office and device 1. Values are changed through ColorCorrection's
 * track bars. Results are checked through the profile XML in the page's shared data store and
 * through the action menu's buttons. Tests that edit or apply end with undo or restore, so the
 * seeded profiles stay as the next test expects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CalbeTix;
using WelviVik;
using WelviVik.Controls;
using WelviVik.Driver;
using Xunit;

using static AdminCenter.Tests.DriverFixture;

namespace AdminCenter.Tests
{
    /// <summary>
    /// The profiles page with Color and ColorCorrection, loaded by the plugin
    /// manager from out/plugins and driven through their own handlers against the stand-in driver.
    /// Seed: group "Office" (lines "Office Line 1", "Office Line 2" with a custom profile; devices
    /// 1 = colour printer, 2 = laminator), group "Badges" (one line, a printer without colour).
    /// </summary>
    public class ProfilesTests
    {
        const string COLOR_PRINTER = "MC-L DS";
        const string LAMINATOR = "ILU";
        readonly IPluginV2 page_;

        public ProfilesTests()
        {
            DriverFixture.Ensure();
            page_ = DriverFixture.ShowTopLevelPage("ProductionLineProfiles");
            // A group left fully customized by an earlier test is undone first.
            if (Selector.SelectedGroup.State == ProductionLineGroup.ProfileState.AllCustomized)
            {
                Call(page_, "UndoProfileChanges");
            }
            if ((bool)F(page_, "isGroupsRefreshRequired_"))
            {
                // Another test changed the groups while the page was shown: the next show reloads them.
                ShowAgain();
            }
            if (Selector.SelectedGroup.GroupName != "Office")
            {
                Selector.SelectGroup("Office");
            }
            // Device 1 is the colour printer, so the Color tabs are offered.
            Selector.SelectDevice(1);
        }

        GroupAndDeviceSelector Selector => (GroupAndDeviceSelector)F(page_, "groupAndDeviceSelector");
        ProductionLine Line => (ProductionLine)F(page_, "selectedProductionLine_");
        ToolStripItem MenuButton(string name) => (ToolStripItem)F(F(page_, "pluginActionMenu_"), name);
        /// <summary>
        /// The display names of the line buttons, in on-screen order.
        /// </summary>
        IList<string> LineButtons => ((Control)F(page_, "tableLayoutPanelProductionLines")).Controls.OfType<ProductionLineButton>().Select(b => b.GetNativeProductionLineDisplayName()).ToList();
        /// <summary>
        /// Each tab item's Tag holds its plugin name.
        /// </summary>
        IList<string> Tabs => ((ToolStrip)F(page_, "pluginBar")).Items.Cast<ToolStripItem>().Select(i => (string)i.Tag).ToList();
        static object ColorCorrection => Globals.PluginManagerV2Instance.GetPlugin("ColorCorrection");
        static TrackBar Track(string name) => (TrackBar)F(ColorCorrection, name);
        XmlDocument Profile => ((SharedDataStore)F(page_, "pluginData_")).Get<XmlDocument>(SharedDataStoreKey.DeviceProfile);
        /// <summary>
        /// Empty when the color_correction element is missing, so a comparison never meets null.
        /// </summary>
        string Brightness => ((XmlElement)Profile.SelectSingleNode("/device_profile/color/color_correction"))?.GetAttribute("brightness") ?? "";

        void SelectLine(string name) => Call(page_, "_OnProductionLineButtonClicked", name);

        /// <summary>
        /// Hides and shows the page, and lets its tab bar show its checked tab's page again.
        /// </summary>
        void ShowAgain()
        {
            page_.HidePage();
            page_.ShowPage();
            // DoEvents runs queued window messages, so the tab bar's reaction to the show finishes
            // before the next check.
            Application.DoEvents();
        }

        [Fact]
        public void OpeningTheTabListsTheGroupsAndSelectsTheFirstGroupAndDevice()
        {
            IList<ProductionLineGroup> groups = (IList<ProductionLineGroup>)F(page_, "groups_");
            // The groups are listed in seeded order, and the first group's first device is the
            // colour printer.
            Assert.Equal(new[] { "Office", "Badges", "Cards" }, groups.Select(g => g.GroupName));
            Assert.Equal(COLOR_PRINTER, Selector.SelectedDevice.HardwareType);
        }

        [Fact]
        public void SelectingAGroupShowsItsLinesAndDevices()
        {
            // "*" stands for the whole group and comes before the lines.
            Assert.Equal(new[] { "*", "Office Line 1", "Office Line 2" }, LineButtons);
            Assert.Equal(2, Selector.SelectedGroup.DeviceTypes.Count);
            Selector.SelectGroup("Badges");
            // Badges has one line, and selecting the group selects that line.
            Assert.Equal(new[] { "Badge Printer" }, LineButtons);
            Assert.Equal("Badge Printer", Line.DisplayName);
        }

        [Fact]
        public void SelectingADeviceLoadsItsProfileAndTheTabsOfItsHardwareType()
        {
            Assert.Contains("Color", Tabs);
            Assert.Equal("device_profile", Profile.DocumentElement.Name);
            Selector.SelectDevice(2);
            Assert.Equal(LAMINATOR, Selector.SelectedDevice.HardwareType);
            // The laminator's hardware type gets no Color tab.
            Assert.DoesNotContain("Color", Tabs);
        }

        [Fact]
        public void SelectingALineShowsItsProfileAndTheRestoreButtonForIt()
        {
            SelectLine("Office Line 2");
            Assert.Equal("Office Line 2", Line.DisplayName);
            Assert.Equal(10, Track("trackBrightness").Value);
            Assert.Equal("Restore Line", MenuButton("buttonRestore").Text);
            Assert.True(MenuButton("buttonRestore").Enabled);
            SelectLine("Office Line 1");
            Assert.False(MenuButton("buttonRestore").Enabled);
            SelectLine("*");
            Assert.Equal("Restore Group", MenuButton("buttonRestore").Text);
            SelectLine("Office Line 2");
            // A group of one line selects that line: its own custom profile decides.
            Selector.SelectGroup("Cards");
            // Cards selects its only line, which has no custom profile, so Restore Line shows but
            // stays disabled.
            Assert.Equal("Restore Line", MenuButton("buttonRestore").Text);
            Assert.False(MenuButton("buttonRestore").Enabled);
        }

        [Fact]
        public void AnEditInColorCorrectionMarksTheProfileChanged()
        {
            SelectLine("Office Line 2");
            Track("trackContrast").Value = 12;
            Assert.True(MenuButton("buttonApply").Enabled);
            Assert.True(MenuButton("buttonUndo").Enabled);
            // A changed profile appends " *" to the selected line button's text.
            Assert.EndsWith(" *", ((Control)F(page_, "tableLayoutPanelProductionLines")).Controls.OfType<ProductionLineButton>().First(b => b.IsSelected).Text);
            Call(page_, "_OnUndoClicked");
        }

        [Fact]
        public void ApplyStoresTheLinesProfileAndItShowsAfterComingBack()
        {
            SelectLine("Office Line 1");
            Track("trackBrightness").Value = 40;
            Call(page_, "_OnApplyClicked");
            Assert.False(MenuButton("buttonApply").Enabled);
            Assert.True(MenuButton("buttonRestore").Enabled);
            Selector.SelectGroup("Badges");
            Selector.SelectGroup("Office");
            SelectLine("Office Line 1");
            Assert.Equal(40, Track("trackBrightness").Value);
            Assert.Equal("40", Brightness);
            Call(page_, "_OnRestoreClicked");
            // Restore goes back to brightness 0, the group's value, and disables itself because no
            // custom profile remains.
            Assert.Equal(0, Track("trackBrightness").Value);
            Assert.False(MenuButton("buttonRestore").Enabled);
        }

        [Fact]
        public void UndoDropsTheEditsAndShowsTheStoredProfile()
        {
            SelectLine("Office Line 2");
            Track("trackBlue").Value = 50;
            Call(page_, "_OnUndoClicked");
            // Undo shows the stored blue 5, not the edited 50.
            Assert.Equal(5, Track("trackBlue").Value);
            Assert.False(MenuButton("buttonUndo").Enabled);
        }

        [Fact]
        public void RestoreGroupBringsBackTheDefaultsOfTheGroupProfile()
        {
            SelectLine("*");
            Track("trackSharpness").Value = 20;
            Call(page_, "_OnApplyClicked");
            Assert.True(MenuButton("buttonRestore").Enabled);
            Call(page_, "_OnRestoreClicked");
            // Restoring the group profile brings sharpness back from 20 to 0.
            Assert.Equal(0, Track("trackSharpness").Value);
            Assert.False(MenuButton("buttonRestore").Enabled);
        }

        [Fact]
        public void SwitchingWithUnsavedEditsAsksToSave()
        {
            SelectLine("Office Line 2");
            Track("trackGreen").Value = 30;
            // Answering No discards the green edit, so coming back shows 0.
            System.Func<string> asked = DriverFixture.AnswerMessageBox(DialogResult.No);
            SelectLine("Office Line 1");
            Assert.StartsWith("Profile has been changed.", asked());
            SelectLine("Office Line 2");
            Assert.Equal(0, Track("trackGreen").Value);
            SelectLine("Office Line 1");

            Track("trackBlue").Value = 25;
            // Answering Yes applies blue 25 before the switch. It is seen after the group is
            // reloaded and then removed with Restore.
            DriverFixture.AnswerMessageBox(DialogResult.Yes);
            Selector.SelectGroup("Badges");
            Selector.SelectGroup("Office");
            SelectLine("Office Line 1");
            Assert.Equal(25, Track("trackBlue").Value);
            Call(page_, "_OnRestoreClicked");

            // Yes with an apply that the driver refuses (the group was renamed elsewhere) keeps
            // the line and its edits.
            Track("trackBlue").Value = 35;
            // The group is renamed behind the page, so the apply made by Yes fails. The finally
            // block renames it back even when an assertion fails.
            PrinterDriver.RenameGroup("Office", "Office Away");
            try
            {
                DriverFixture.AnswerMessageBox(DialogResult.Yes);
                SelectLine("Office Line 2");
                Assert.Equal("Office Line 1", Line.DisplayName);
                Assert.Equal(35, Track("trackBlue").Value);
            }
            finally
            {
                PrinterDriver.RenameGroup("Office Away", "Office");
            }
            // The edit is undone, and the page is shown again so the groups are reloaded after the
            // renames.
            Call(page_, "_OnUndoClicked");
            ShowAgain();
        }

        [Fact]
        public void AGroupChangeElsewhereReloadsTheGroupsOnTheNextShow()
        {
            object before = F(page_, "groups_");
            page_.HidePage();
            Globals.Events.TriggerGroupRenamed();
            // A rename while the page is hidden gives a new group list on the next show. A further
            // show clears the refresh flag.
            page_.ShowPage();
            Assert.NotSame(before, F(page_, "groups_"));
            page_.ShowPage();
            Assert.False((bool)F(page_, "isGroupsRefreshRequired_"));
            // A change while the page is shown is reloaded on its next show as well.
            object shown = F(page_, "groups_");
            Globals.Events.TriggerGroupRenamed();
            ShowAgain();
            Assert.NotSame(shown, F(page_, "groups_"));
        }

        [Fact]
        public void AGroupOfEncoderModulesOnlySelectsItsFirstModule()
        {
            // A single-device FEM8000 group is added through the driver. The page is shown again
            // so the new group is listed, and the group is deleted in finally.
            ProductionLineGroup group = ProductionLineGroupFactory.CreateGroup("Modules", "", false, "FEM8000", "", null);
            group.DeviceTypes.Add(new Device { DeviceId = 1, HardwareType = "FEM8000", NativePort = "USB", PortNumber = "FEM4711" });
            PrinterDriver.AddGroup(new ProductionLineProfileCache(), group, ProductionLineFactory.GetNewProductionLine(group));
            try
            {
                ShowAgain();
                Selector.SelectGroup("Modules");
                Assert.Equal("FEM8000", Selector.SelectedDevice.HardwareType);
            }
            finally
            {
                PrinterDriver.DeleteGroup("Modules");
                ShowAgain();
            }
        }

        [Fact]
        public void ComingBackToTheTabShowsThePageOfTheMarkedTabWithTheLinesValues()
        {
            SelectLine("Office Line 2");
            DriverFixture.ShowTopLevelPage("Options");
            Assert.False(((Control)ColorCorrection).Visible);
            DriverFixture.ShowTopLevelPage("ProductionLineProfiles");
            Application.DoEvents();
            Assert.True(((Control)ColorCorrection).Visible);
            Assert.Equal(10, Track("trackBrightness").Value);
        }

        [Fact]
        public void ColorPageListsItsChildrenAndShowsColorCorrection()
        {
            Control bar = (Control)F(Globals.PluginManagerV2Instance.GetPlugin("Color"), "pluginBar");
            // The Color page's bar holds a single control, and ColorCorrection is shown.
            Assert.Single(bar.Controls);
            Assert.True(((Control)ColorCorrection).Visible);
        }

        [Fact]
        public void ColorCorrectionLoadsEditsResetsAndWritesItsValues()
        {
            SelectLine("Office Line 2");
            Assert.Equal(10, Track("trackBrightness").Value);
            Track("trackBrightness").Value = -30;
            // The label follows the track bar, and the preview becomes a separate image from the
            // original.
            Assert.Equal("-30", ((Label)F(ColorCorrection, "labelBrightnessValue")).Text);
            Assert.NotSame(((PictureBox)F(ColorCorrection, "pictureOriginal")).Image, ((PictureBox)F(ColorCorrection, "picturePreview")).Image);
            // Saturation leaves the grey sample grey, and Reset takes it back as well.
            Track("trackBrightness").Value = 0;
            Track("trackSaturation").Value = -100;
            System.Drawing.Bitmap original = (System.Drawing.Bitmap)((PictureBox)F(ColorCorrection, "pictureOriginal")).Image;
            System.Drawing.Bitmap preview = (System.Drawing.Bitmap)((PictureBox)F(ColorCorrection, "picturePreview")).Image;
            // At pixel (10,10), saturation -100 keeps the preview's red value within 2 of the grey
            // original.
            Assert.Equal(original.GetPixel(10, 10).R, preview.GetPixel(10, 10).R, 2.0);
            Track("trackBrightness").Value = -30;
            // Reset is invoked with null arguments. It sets saturation and brightness back to 0.
            Call(ColorCorrection, "OnButtonReset_Click", null, null);
            Assert.Equal(0, Track("trackSaturation").Value);
            Assert.Equal(0, Track("trackBrightness").Value);
            Track("trackContrast").Value = 15;
            // After the visible plugins are invalidated, the profile XML carries contrast 15.
            Globals.PluginManagerV2Instance.InvalidateVisiblePlugins();
            Assert.Equal("15", ((XmlElement)Profile.SelectSingleNode("/device_profile/color/color_correction")).GetAttribute("contrast"));
            Call(page_, "_OnUndoClicked");
        }

        [Fact]
        public void CacheKeepsOneGroupAndItsProfilesUntilReset()
        {
            ProductionLineProfileCache cache = new ProductionLineProfileCache();
            cache.SelectGroup("Office");
            // The cache holds only the selected group, so asking for Badges throws
            // ApplicationException.
            Assert.Throws<System.ApplicationException>(() => cache.AssertCachedGroup("Badges"));
            ProductionLine lineA = cache.GetProductionLine("Office", "Office Line 1");
            string before = cache.GetDeviceProfile("Office", lineA, 1);
            XmlDocument edited = new XmlDocument();
            edited.LoadXml("<device_profile device_id=\"1\"><color><color_correction brightness=\"7\"/></color></device_profile>");
            ProductionLineGroup office = PrinterDriver.GetGroupInfo("Office");
            // The profile is written past the cache, so the cached string stays as it was before
            // the write. Meanwhile the driver reports a custom profile, which deleting through the
            // cache removes.
            Assert.True(DeviceProfileHelper.SetDeviceProfile(office, lineA, edited, PrinterDriver.UpdateMode.Write));
            Assert.Equal(before, cache.GetDeviceProfile("Office", lineA, 1));
            Assert.True(PrinterDriver.QueryHasCustomProfile(cache, "Office", "Office Line 1"));
            Assert.True(cache.DeleteCustomProductionLineProfile("Office", lineA));
            Assert.False(PrinterDriver.QueryHasCustomProfile(cache, "Office", "Office Line 1"));
        }

        [Fact]
        public void ApplyThroughTheCacheResetsItAndRestoreGroupDropsTheGroupProfile()
        {
            ProductionLineProfileCache cache = new ProductionLineProfileCache();
            cache.SelectGroup("Badges");
            ProductionLineGroup lab = PrinterDriver.GetGroupInfo("Badges");
            ProductionLine all = cache.GetProductionLine("Badges", "*");
            XmlDocument edited = new XmlDocument();
            edited.LoadXml("<device_profile device_id=\"1\"><color><color_correction contrast=\"9\"/></color></device_profile>");
            // A write to "*" with UpdateByInstruction shows up in the Badge Printer line's cached
            // profile.
            Assert.True(PrinterDriver.SetDeviceProfile(cache, lab, all, edited, PrinterDriver.UpdateMode.UpdateByInstruction));
            Assert.Contains("contrast=\"9\"", cache.GetDeviceProfile("Badges", cache.GetProductionLine("Badges", "Badge Printer"), 1));
            Assert.True(cache.RestoreGroupProfile("Badges"));
            // The cache is reset and the group selected again, so the next read comes from the
            // driver after the group restore.
            cache.ResetCache();
            cache.SelectGroup("Badges");
            Assert.DoesNotContain("contrast=\"9\"", cache.GetDeviceProfile("Badges", all, 1));
        }

        [Fact]
        public void ColorTabIsOnlyForHardwareTypesWithColourSettings()
        {
            IList<IPluginV2> children = Globals.PluginManagerV2Instance.GetChildPlugins("ProductionLineProfiles");
            ActionTabBar bar = (ActionTabBar)F(page_, "pluginBar");
            // Filtering by hardware type keeps the Color page only for the colour printer. It is
            // dropped for the laminator and for MC660.
            Assert.Contains(bar.FilterPluginsForHardwareType(children, COLOR_PRINTER), p => p.GetName() == "Color");
            Assert.DoesNotContain(bar.FilterPluginsForHardwareType(children, LAMINATOR), p => p.GetName() == "Color");
            Assert.DoesNotContain(bar.FilterPluginsForHardwareType(children, "MC660"), p => p.GetName() == "Color");
        }
    }
}
