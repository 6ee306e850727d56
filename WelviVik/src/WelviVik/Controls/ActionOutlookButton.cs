/*
 * A top-docked button that shows a plugin's translated display name below its icon and reports
 * clicks through NotifyActionTabButtonClicked. Its height is recomputed whenever the text, margin
 * or size changes, so a wrapped name always fits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CalbeTix;

namespace WelviVik.Controls {
	public class ActionOutlookButton : Button
	{
        public delegate void ActionTabButtonClickedCallback(ActionOutlookButton button);
        public event ActionTabButtonClickedCallback NotifyActionTabButtonClicked = delegate { };

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        private CalbeTix.IPluginV2 plugin_;
        public CalbeTix.IPluginV2 Plugin {
            get { return plugin_; }
            // A null plugin is stored but leaves the current text as it is.
            set {
                plugin_ = value;
                if (plugin_ != null) {
                    Text = WelviVik.Localization.Localizer.Instance.GetTranslation(plugin_.Config.DisplayName);
                }
            }
        }

		public ActionOutlookButton()			
		{
			InitializeComponent();

            AdjustHeight();
        }

        void _OnPluginStatusChanged() {
            UpdateStyle();
        }

        /// <summary>
        /// Hides the button when the plugin is not selectable for the hardware type held in the
        /// global data store.
        /// </summary>
        private void UpdateStyle() {
            string currentHardwareType = Globals.PluginManagerV2Instance.GetGlobalDataStore().Get<string>(SharedDataStoreKey.SelectedHardwareType);
            Visible =  PluginPageBaseV2.IsSelectableForHardwareType(plugin_, currentHardwareType);
        }

        private void _OnSizingChanged(Object sender, EventArgs e) {
            AdjustHeight();
        }

        /// <summary>
        /// Height is the image height + 15 + the height of the wrapped text + the top and bottom
        /// margins, with text width limited to the client width minus the horizontal margins minus
        /// 2. For example, a 32-pixel image, two 13-pixel lines and margins 10/0 give 32+15+26+10 =
        /// 83.
        /// </summary>
        private void AdjustHeight() {
            Height = Image.Height + 15 + (TextRenderer.MeasureText(Text, Font, new Size(ClientSize.Width - Margin.Left - Margin.Right - 2, Int32.MaxValue), TextFormatFlags.WordBreak)).Height + Margin.Top + Margin.Bottom;
        }

        /// <summary>
        /// The sender is this button, so listeners receive the button that was clicked.
        /// </summary>
        private void ActionOutlookButton_Click(object sender, EventArgs e) {
            ActionOutlookButton button = (ActionOutlookButton)sender;
            NotifyActionTabButtonClicked(button);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // ActionOutlookButton
            // 
            this.Dock = DockStyle.Top;
            this.Image = WelviVik.Properties.Resources.PlaceholderImage32x32;
            this.ImageAlign = ContentAlignment.TopCenter;
            this.Margin = new Padding(3, 10, 3, 0);
            this.TextAlign = ContentAlignment.BottomCenter;
            this.MarginChanged += _OnSizingChanged;
            this.TextChanged += _OnSizingChanged;
            this.Click += ActionOutlookButton_Click;
            this.SizeChanged += _OnSizingChanged;
            this.ClientSizeChanged += _OnSizingChanged;
            this.ResumeLayout(false);
        }
		#endregion
	}
}
