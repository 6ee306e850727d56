/*
 * A left-docked panel holding one button for each child plugin of a given parent, stacked top-down
 * in the order the plugin manager returns them. Each plugin gets the given host control, and its
 * button shows an optional icon from the plugin's directory. Loading a new set, or clicking a
 * button, makes a plugin active by recording its name and selecting it through the plugin manager.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CalbeTix;

namespace WelviVik.Controls {
    public class ActionOutlookBar : Panel {
        private string activePluginName_;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public string ActivePluginName {
            get { return activePluginName_; }
        }
        public ActionOutlookBar() {
            InitializeComponent();
        }

        /// <summary>
        /// Previous buttons are removed and disposed first. The first plugin becomes active; an
        /// empty list leaves the previous active name unchanged.
        /// </summary>
        public void SetPlugins(string parentPluginName, Control pluginHost) {
            this.Controls.ClearAndDispose();
            string firstPluginName = null;
            IList<IPluginV2> childPlugins = Globals.PluginManagerV2Instance.GetChildPlugins(parentPluginName);

            foreach (IPluginV2 plugin in childPlugins) {
                ActionOutlookButton button = new ActionOutlookButton();

                plugin.SetHostControls(pluginHost, null);
                button.Plugin = plugin;
                button.NotifyActionTabButtonClicked += _OnActionButtonClicked;

                // With top docking, BringToFront makes each new button dock below the ones already
                // added, which keeps the list order from top to bottom.
                button.Dock = DockStyle.Top;
                this.Controls.Add(button);
                button.BringToFront();

                // A button.png in the plugin's directory replaces the placeholder image; if it
                // fails to load, the placeholder stays.
                string fullPath = Path.Combine(plugin.Config.PluginDirectory, "button.png");
                if (File.Exists(fullPath)) {
                    try {
                        button.Image = Image.FromFile(fullPath);
                    } catch { /* ignore */ }
                }
                // The plugin named "LookupTable" gets a button, but that button is disabled.
                if (button.Plugin.GetName() == "LookupTable") {
                    button.Enabled = false;
                }

                if (string.IsNullOrEmpty(firstPluginName)) {
                    firstPluginName = plugin.GetName();
                }
            }

            if (!string.IsNullOrEmpty(firstPluginName)) {
                _SetActivePlugin(firstPluginName);
            }
        }

        /// <summary>
        /// The name is recorded before the plugin manager is told to select the plugin.
        /// </summary>
        private void _SetActivePlugin(string pluginName) {
            activePluginName_ = pluginName;
            Globals.PluginManagerV2Instance.SelectPlugin(pluginName);
        }

        private void _OnActionButtonClicked(ActionOutlookButton button) {
            _SetActivePlugin(button.Plugin.GetName());
        }

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
            if (disposing) {
                if( components != null ) {
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // ActionOutlookBar
            //             
            this.Dock = DockStyle.Left;
            this.Size = new Size(80, 150);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
