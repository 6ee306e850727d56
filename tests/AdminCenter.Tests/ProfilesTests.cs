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

namespace AdminCenter.Tests
{
    /// <summary>
    /// The profiles page (002) with Color (009) and ColorCorrection (004), loaded by the plugin
    /// manager from out/plugins and driven through their own handlers against the stand-in driver.
    /// Seed: group "Office" (lines "Line A", "Line B"; devices 1 = colour printer, 2 = laminator),
    /// group "Lab" (one line "Line C").
    /// </summary>
    public class ProfilesTests
    {
        const string COLOR_PRINTER = "MC660";
        const string LAMINATOR = "ILM 5";
        static Form form_;
        static Panel host_, menu_;
        readonly IPluginV2 page_;

        public ProfilesTests()
        {
            DriverFixture.Ensure();
            IPluginManagerV2 pm = Globals.PluginManagerV2Instance;
            if (pm.GetPlugin("ProductionLineProfiles") == null)
            {
                pm.DiscoverPlugins();
                form_ = new Form { Width = 1000, Height = 800 };
                host_ = new Panel { Dock = DockStyle.Fill };
                menu_ = new Panel { Dock = DockStyle.Left, Width = 170 };
                form_.Controls.Add(host_);
                form_.Controls.Add(menu_);
                form_.Show();
            }
            page_ = pm.GetPlugin("ProductionLineProfiles");
            page_.SetHostControls(host_, menu_);
            pm.SelectPlugin("ProductionLineProfiles");
            if (Selector.SelectedGroup.GroupName != "Office")
            {
                Selector.SelectGroup("Office");
            }
            Selector.SelectDevice(1);
        }

        static object F(object o, string name)
        {
            for (System.Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }

        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        GroupAndDeviceSelector Selector => (GroupAndDeviceSelector)F(page_, "groupAndDeviceSelector");
        ProductionLine Line => (ProductionLine)F(page_, "selectedProductionLine_");
        ToolStripItem MenuButton(string name) => (ToolStripItem)F(F(page_, "pluginActionMenu_"), name);
        IList<string> LineButtons => ((Control)F(page_, "tableLayoutPanelProductionLines")).Controls.OfType<ProductionLineButton>().Select(b => b.GetNativeProductionLineDisplayName()).ToList();
        IList<string> Tabs => ((ToolStrip)F(page_, "pluginBar")).Items.Cast<ToolStripItem>().Select(i => (string)i.Tag).ToList();
        static object ColorCorrection => Globals.PluginManagerV2Instance.GetPlugin("ColorCorrection");
        static TrackBar Track(string name) => (TrackBar)F(ColorCorrection, name);
        XmlDocument Profile => ((SharedDataStore)F(page_, "pluginData_")).Get<XmlDocument>(SharedDataStoreKey.PLUGIN_TO_FETCH);
        string Brightness => ((XmlElement)Profile.SelectSingleNode("/device_profile/color/color_correction"))?.GetAttribute("brightness") ?? "";

        void SelectLine(string name) => Call(page_, "_OnProductionLineButtonClicked", name);

        [Fact]
        public void OpeningTheTabListsTheGroupsAndSelectsTheFirstGroupAndDevice()
        {
            IList<ProductionLineGroup> groups = (IList<ProductionLineGroup>)F(page_, "groups_");
            Assert.Equal(new[] { "Office", "Lab" }, groups.Select(g => g.GroupName));
            Assert.Equal(COLOR_PRINTER, Selector.SelectedDevice.HardwareType);
        }

        [Fact]
        public void SelectingAGroupShowsItsLinesAndDevices()
        {
            Assert.Equal(new[] { "*", "Line A", "Line B" }, LineButtons);
            Assert.Equal(2, Selector.SelectedGroup.DeviceTypes.Count);
            Selector.SelectGroup("Lab");
            Assert.Equal(new[] { "Line C" }, LineButtons);
            Assert.Equal("Line C", Line.DisplayName);
        }

        [Fact]
        public void SelectingADeviceLoadsItsProfileAndTheTabsOfItsHardwareType()
        {
            Assert.Contains("Color", Tabs);
            Assert.Equal("device_profile", Profile.DocumentElement.Name);
            Selector.SelectDevice(2);
            Assert.Equal(LAMINATOR, Selector.SelectedDevice.HardwareType);
            Assert.DoesNotContain("Color", Tabs);
        }

        [Fact]
        public void SelectingALineShowsItsProfileAndTheRestoreButtonForIt()
        {
            SelectLine("Line A");
            Assert.Equal("Line A", Line.DisplayName);
            Assert.Equal("Restore line", MenuButton("buttonRestore").Text);
            Assert.False(MenuButton("buttonRestore").Enabled);
            SelectLine("*");
            Assert.Equal("Restore group", MenuButton("buttonRestore").Text);
        }

        [Fact]
        public void AnEditInColorCorrectionMarksTheProfileChanged()
        {
            SelectLine("Line B");
            Track("trackContrast").Value = 12;
            Assert.True(MenuButton("buttonApply").Enabled);
            Assert.True(MenuButton("buttonUndo").Enabled);
            Assert.EndsWith(" *", ((Control)F(page_, "tableLayoutPanelProductionLines")).Controls.OfType<ProductionLineButton>().First(b => b.IsSelected).Text);
            Call(page_, "_OnUndoClicked");
        }

        [Fact]
        public void ApplyStoresTheLinesProfileAndItShowsAfterComingBack()
        {
            SelectLine("Line A");
            Track("trackBrightness").Value = 40;
            Call(page_, "_OnApplyClicked");
            Assert.False(MenuButton("buttonApply").Enabled);
            Assert.True(MenuButton("buttonRestore").Enabled);
            Selector.SelectGroup("Lab");
            Selector.SelectGroup("Office");
            SelectLine("Line A");
            Assert.Equal(40, Track("trackBrightness").Value);
            Assert.Equal("40", Brightness);
            Call(page_, "_OnRestoreClicked");
            Assert.Equal(0, Track("trackBrightness").Value);
            Assert.False(MenuButton("buttonRestore").Enabled);
        }

        [Fact]
        public void UndoDropsTheEditsAndShowsTheStoredProfile()
        {
            SelectLine("Line B");
            Track("trackRed").Value = 50;
            Call(page_, "_OnUndoClicked");
            Assert.Equal(0, Track("trackRed").Value);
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
            Assert.Equal(0, Track("trackSharpness").Value);
            Assert.False(MenuButton("buttonRestore").Enabled);
        }

        [Fact]
        public void SwitchingWithUnsavedEditsAsksToSave()
        {
            SelectLine("Line B");
            Track("trackGreen").Value = 30;
            System.Func<string> asked = DriverFixture.AnswerMessageBox(DialogResult.No);
            SelectLine("Line A");
            Assert.Equal("Profile has been changed. Save?", asked());
            Assert.Equal(0, Track("trackGreen").Value);

            Track("trackBlue").Value = 25;
            DriverFixture.AnswerMessageBox(DialogResult.Yes);
            Selector.SelectGroup("Lab");
            Selector.SelectGroup("Office");
            SelectLine("Line A");
            Assert.Equal(25, Track("trackBlue").Value);
            Call(page_, "_OnRestoreClicked");
        }

        [Fact]
        public void AGroupChangeElsewhereReloadsTheGroupsOnTheNextShow()
        {
            object before = F(page_, "groups_");
            page_.HidePage();
            Globals.Events.TriggerGroupRenamed();
            page_.ShowPage();
            Assert.NotSame(before, F(page_, "groups_"));
            page_.ShowPage();
            Assert.False((bool)F(page_, "isGroupsRefreshRequired_"));
        }

        [Fact]
        public void ColorPageListsItsChildrenAndShowsColorCorrection()
        {
            Control bar = (Control)F(Globals.PluginManagerV2Instance.GetPlugin("Color"), "pluginBar");
            Assert.Equal(1, bar.Controls.Count);
            Assert.True(((Control)ColorCorrection).Visible);
        }

        [Fact]
        public void ColorCorrectionLoadsEditsResetsAndWritesItsValues()
        {
            SelectLine("Line B");
            Track("trackBrightness").Value = -30;
            Assert.Equal("-30", ((Label)F(ColorCorrection, "labelBrightnessValue")).Text);
            Assert.NotSame(((PictureBox)F(ColorCorrection, "pictureOriginal")).Image, ((PictureBox)F(ColorCorrection, "picturePreview")).Image);
            Call(ColorCorrection, "OnButtonReset_Click", null, null);
            Assert.Equal(0, Track("trackBrightness").Value);
            Track("trackContrast").Value = 15;
            Globals.PluginManagerV2Instance.InvalidateVisiblePlugins();
            Assert.Equal("15", ((XmlElement)Profile.SelectSingleNode("/device_profile/color/color_correction")).GetAttribute("contrast"));
            Call(page_, "_OnUndoClicked");
        }

        [Fact]
        public void CacheKeepsOneGroupAndItsProfilesUntilReset()
        {
            ProductionLineProfileCache cache = new ProductionLineProfileCache();
            cache.SelectGroup("Office");
            Assert.Throws<System.ApplicationException>(() => cache.AssertCachedGroup("Lab"));
            ProductionLine lineA = cache.GetProductionLine("Office", "Line A");
            string before = cache.GetDeviceProfile("Office", lineA, 1);
            XmlDocument edited = new XmlDocument();
            edited.LoadXml("<device_profile device_id=\"1\"><color><color_correction brightness=\"7\"/></color></device_profile>");
            ProductionLineGroup office = PrinterDriver.GetGroupInfo("Office");
            Assert.True(DeviceProfileHelper.SetDeviceProfile(office, lineA, edited, PrinterDriver.UpdateMode.Write));
            Assert.Equal(before, cache.GetDeviceProfile("Office", lineA, 1));
            Assert.True(PrinterDriver.HasCustomProfile2(cache, "Office", "Line A"));
            Assert.True(cache.DeleteCustomProductionLineProfile("Office", lineA));
            Assert.False(PrinterDriver.HasCustomProfile2(cache, "Office", "Line A"));
        }

        [Fact]
        public void ApplyThroughTheCacheResetsItAndRestoreGroupDropsTheGroupProfile()
        {
            ProductionLineProfileCache cache = new ProductionLineProfileCache();
            cache.SelectGroup("Lab");
            ProductionLineGroup lab = PrinterDriver.GetGroupInfo("Lab");
            ProductionLine all = cache.GetProductionLine("Lab", "*");
            XmlDocument edited = new XmlDocument();
            edited.LoadXml("<device_profile device_id=\"1\"><color><color_correction contrast=\"9\"/></color></device_profile>");
            Assert.True(PrinterDriver.SetDeviceProfile(cache, lab, all, edited, PrinterDriver.UpdateMode.UpdateByInstruction));
            Assert.Contains("contrast=\"9\"", cache.GetDeviceProfile("Lab", cache.GetProductionLine("Lab", "Line C"), 1));
            Assert.True(cache.RestoreGroupProfile("Lab"));
            cache.ResetCache();
            cache.SelectGroup("Lab");
            Assert.DoesNotContain("contrast", cache.GetDeviceProfile("Lab", all, 1));
        }

        [Fact]
        public void ColorTabIsOnlyForHardwareTypesWithColourSettings()
        {
            IList<IPluginV2> children = Globals.PluginManagerV2Instance.GetChildPlugins("ProductionLineProfiles");
            ActionTabBar bar = (ActionTabBar)F(page_, "pluginBar");
            Assert.Contains(bar.FilterPluginsForHardwareType(children, COLOR_PRINTER), p => p.GetName() == "Color");
            Assert.DoesNotContain(bar.FilterPluginsForHardwareType(children, LAMINATOR), p => p.GetName() == "Color");
            Assert.DoesNotContain(bar.FilterPluginsForHardwareType(children, ""), p => p.GetName() == "Color");
        }
    }
}
