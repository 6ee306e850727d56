using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using CalbeTix;
using WelviVik.Localization;
using WelviVik.Logging;

namespace WelviVik.Controls {
    /// <summary>
    /// Horizontal bar with one checkable tab per plugin; a click shows a dialog plugin or makes a
    /// page plugin active.
    /// </summary>
    public class ActionTabBar : ToolStrip {
        public void SetPlugins(string parentPluginName, Control pluginHost, Panel menuHost) {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();
            SetPlugins(Globals.PluginManagerV2Instance.GetChildPlugins(parentPluginName), pluginHost, menuHost);
        }

        /// <summary>
        /// Disposes the old tabs and gives every plugin the two hosts. Null entries are skipped,
        /// an empty list leaves the bar empty. The first page plugin (not a dialog plugin) becomes
        /// active.
        /// </summary>
        public void SetPlugins(IList<IPluginV2> plugins, Control pluginHost, Panel menuHost) {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();
            Items.ClearAndDispose();
            ToolStripButton firstPageTab = null;

            foreach (IPluginV2 plugin in plugins) {
                if (plugin == null) {
                    continue;
                }
                plugin.SetHostControls(pluginHost, menuHost);
                ToolStripButton tab = new ToolStripButton(Localizer.Instance.GetTranslation(plugin.Config.DisplayName));
                tab.Tag = plugin.GetName();
                tab.Click += _OnTabClicked;
                Items.Add(tab);

                if ((firstPageTab == null) && !(plugin is PluginDialogBaseV2)) {
                    firstPageTab = tab;
                }
            }

            if (firstPageTab != null) {
                _SelectTab(firstPageTab);
            }
        }

        /// <summary>
        /// Returns a new list that holds the plugins selectable for hardwareType; callers may add
        /// to it.
        /// </summary>
        public IList<IPluginV2> FilterPluginsForHardwareType(IList<IPluginV2> plugins, string hardwareType) {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();
            List<IPluginV2> selectablePlugins = new List<IPluginV2>();
            foreach (IPluginV2 plugin in plugins) {
                if ((plugin != null) && PluginPageBaseV2.IsSelectableForHardwareType(plugin, hardwareType)) {
                    selectablePlugins.Add(plugin);
                }
            }
            return selectablePlugins;
        }

        /// <summary>
        /// A bar that comes back into view (its page is shown again) shows the page of its checked
        /// tab again, as a click on that tab does. That runs after the current selection, so a page
        /// that refills the bar while it is shown has its new tabs by then.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);
            if (Visible && IsHandleCreated) {
                BeginInvoke((MethodInvoker)delegate {
                    ToolStripButton checkedTab = Items.OfType<ToolStripButton>().FirstOrDefault(tab => tab.Checked);
                    if (Visible && (checkedTab != null)) {
                        _SelectTab(checkedTab);
                    }
                });
            }
        }

        private void _OnTabClicked(object sender, EventArgs e) {
            ToolStripButton tab = (ToolStripButton)sender;
            if (!Globals.PluginManagerV2Instance.ShowPluginIfDialog((string)tab.Tag)) {
                _SelectTab(tab);
            }
        }

        private void _SelectTab(ToolStripButton selectedTab) {
            // A refused selection leaves the previous tab checked.
            if (Globals.PluginManagerV2Instance.SelectPlugin((string)selectedTab.Tag)) {
                foreach (ToolStripItem tab in Items) {
                    ((ToolStripButton)tab).Checked = (tab == selectedTab);
                }
            }
        }
    }
}
