/*
 * Builds a small options side panel: a raised panel holding a vertical action menu with an
 * "Options" caption, and a multiline info text box placed over it. The constructor keeps the
 * owning page, builds the controls, then asks the localizer to translate the menu and the text
 * box. Translation must come after InitializeComponent, since the controls it touches do not exist
 * before then.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using WelviVik.Controls;
using WelviVik.Logging;
using WelviVik.Localization;

namespace OptionsPlugin
{
	/// <summary>
	/// This is the default action menu user interface for this plugin.
	/// </summary>
	public class OptionsActionMenu : UserControl
	{
		/// <summary>
		/// Contructor
		/// </summary>
		/// <param name="pluginFrame">reference to the frame in which this UI resides.  The frame holds the navigational menu.</param>
		public OptionsActionMenu(OptionsPage pluginFrame)
		{
			SvLog log = new SvLog(MethodInfo.GetCurrentMethod());
			log.svLogScope();

			// save a reference to the frame before it is lost.
			this.myPluginFrame = pluginFrame;

			// required designer call
			this.InitializeComponent();

			// translate all possible controls located on this page
			Localizer.Instance.TranslateComponents(this.actionMenu,this.textBoxInfo);
		}

		#region IDisposable overrides and InitializeComponent
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Nothing in this class assigns components, so it stays null and the guard skips the
			// call.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Windows Form Designer generated code IDisposable overrides.

		#region InitializeComponent

		/// <summary>
		/// The text box is added to the panel before the menu, so it sits on top of the menu that
		/// fills the panel. Its location of (4, 32) places it just below the caption.
		/// </summary>
		private void InitializeComponent()
		{
			this.actionMenu = new WelviVik.Controls.ActionMenu();
			this.menuCaption = new WelviVik.Controls.ActionMenuCaption();
			this.raisedPanelMenu = new WelviVik.Controls.RaisedPanel();
			this.textBoxInfo = new System.Windows.Forms.TextBox();
			this.actionMenu.SuspendLayout();
			this.raisedPanelMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// actionMenu
			// 
			this.actionMenu.AutoSize = false;
			this.actionMenu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.actionMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.actionMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCaption});
			this.actionMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.actionMenu.Location = new System.Drawing.Point(1, 1);
			this.actionMenu.Name = "actionMenu";
			this.actionMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.actionMenu.Size = new System.Drawing.Size(163, 235);
			this.actionMenu.TabIndex = 0;
			this.actionMenu.Text = "actionMenu";
			// 
			// menuCaption
			// 
			this.menuCaption.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.menuCaption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuCaption.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.menuCaption.Margin = new System.Windows.Forms.Padding(7, 3, 0, 3);
			this.menuCaption.Name = "menuCaption";
			this.menuCaption.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.menuCaption.Size = new System.Drawing.Size(154, 19);
			this.menuCaption.Spring = true;
			this.menuCaption.Text = "Options";
			this.menuCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// raisedPanelMenu
			// 
			this.raisedPanelMenu.AutoSize = true;
			this.raisedPanelMenu.BackColor = Color.Transparent;
			this.raisedPanelMenu.Controls.Add(this.textBoxInfo);
			this.raisedPanelMenu.Controls.Add(this.actionMenu);
			this.raisedPanelMenu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.raisedPanelMenu.Location = new System.Drawing.Point(0, 0);
			this.raisedPanelMenu.Name = "raisedPanelMenu";
			this.raisedPanelMenu.Padding = new System.Windows.Forms.Padding(1);
			this.raisedPanelMenu.Size = new System.Drawing.Size(165, 237);
			this.raisedPanelMenu.TabIndex = 3;
			// 
			// textBoxInfo
			// 
			this.textBoxInfo.BackColor = System.Drawing.SystemColors.Control;
			this.textBoxInfo.Location = new System.Drawing.Point(4, 32);
			this.textBoxInfo.Multiline = true;
			this.textBoxInfo.Name = "textBoxInfo";
			this.textBoxInfo.Size = new System.Drawing.Size(151, 202);
			this.textBoxInfo.TabIndex = 4;
			this.textBoxInfo.Text = "Change Device Configurator settings";
			// 
			// OptionsActionMenu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.raisedPanelMenu);
			this.Name = "OptionsActionMenu";
			this.Size = new System.Drawing.Size(165, 237);
			this.actionMenu.ResumeLayout(false);
			this.actionMenu.PerformLayout();
			this.raisedPanelMenu.ResumeLayout(false);
			this.raisedPanelMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion InitializeComponent

		#region member variables

		/// <summary>
		/// Owning frame passed in by the constructor.
		/// </summary>
		private OptionsPage myPluginFrame = null;

		// used by win forms designer to open up the designed view
		private System.ComponentModel.IContainer components = null;
		private ActionMenu actionMenu;
		private ActionMenuCaption menuCaption;
		private RaisedPanel raisedPanelMenu;
		private TextBox textBoxInfo;

		#endregion member variables
	}
}
