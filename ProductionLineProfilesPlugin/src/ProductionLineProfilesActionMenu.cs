/*
 * Provides a small vertical action menu that a host embeds to work with device line profiles. The
 * menu has a caption and Apply, Undo, Restore and Copy buttons, and each click is passed to the
 * host as a parameterless event. The host drives the menu back through the enable methods and
 * ChangeRestoreButtonText. Static localization bindings supply the file filter and dialog texts,
 * and TranslateComponent translates the controls once, after construction.
 */
namespace ProductionLineProfilesPlugin
{
    using WelviVik.Controls;
    using WelviVik.Localization;
    using WelviVik.Logging;
    using ProductionLineProfilesPlugin.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class ProductionLineProfilesActionMenu : UserControl
    {
        private IContainer components;
        private ActionMenu menuProfiles;
        private ActionMenuCaption captionProfiles;
        private ToolStripSeparator toolStripSeparator1;
        private ActionMenuButton buttonApply;
        private ActionMenuButton buttonUndo;
        private ActionMenuButton buttonRestore;
        private ToolStripSeparator toolStripSeparator2;
        private ActionMenuButton buttonCopy;
        /// <summary>
        /// These bindings are static, so they are created once and shared by every instance of the
        /// menu.
        /// </summary>
        private static LocalizationBinding filterProfile = Localizer.Instance.CreateStaticTextBinding("Device Line Profile");
        /// <summary>
        /// The text holds a {0} placeholder, so it has to go through a format call before it is
        /// shown.
        /// </summary>
        private static LocalizationBinding msgReplaceProfile = Localizer.Instance.CreateStaticTextBinding("Do you really want to replace the profile of the selected device line group: {0}");
        private OpenFileDialog openProfileDialog;
        private static LocalizationBinding captionLoadProfile = Localizer.Instance.CreateStaticTextBinding("Load Device Line Profile");
        private SaveFileDialog saveProfileDialog;
        private static LocalizationBinding msgSaveProfile = Localizer.Instance.CreateStaticTextBinding("Save Device Line Profile");
        private RaisedPanel raisedPanelMenu;

        /// <summary>
        /// Every event starts with an empty handler, so it is never null and the click handlers can
        /// raise it without a null check, even when the host has not subscribed.
        /// </summary>
        public event ButtonApplyClickedCallback NotifyButtonApplyClicked = delegate {};

        public event ButtonUndoClickedCallback NotifyButtonUndoClicked = delegate {};

        public event ButtonRestoreClickedCallback NotifyButtonRestoreClicked = delegate {};

        public event ButtonCopyClickedCallback NotifyButtonCopyClicked = delegate {};

        public event DeviceButtonClickedCallback NotifyDeviceButtonClicked = delegate {};

        public ProductionLineProfilesActionMenu()
        {
            // Each logged method builds its logger from its own MethodBase, so the log can name
            // the method that ran.
            SvLog svLog = new SvLog(MethodBase.GetCurrentMethod());
            svLog.svLogScope();
            this.InitializeComponent();
            // This must run after InitializeComponent. It needs the controls to exist, and it must
            // come after the English texts set there so that those texts are not left in place of
            // the translation.
            Localizer.Instance.TranslateComponent(this);
        }

        /// <summary>
        /// The display part comes from the binding's text, and the pattern after the bar stays
        /// fixed, so only the label is translated.
        /// </summary>
        private string GetFileFilter()
        {
            SvLog svLog = new SvLog(MethodBase.GetCurrentMethod());
            svLog.svLogScope();
            // For example, with an untranslated binding the filter is "Device Line Profile
            // (*.xml)|*.xml".
            return filterProfile.Text + " (*.xml)|*.xml";
        }

        /// <summary>
        /// Each click handler only tells the host; the host does the work.
        /// </summary>
        private void _OnButtonApplyToGroup_Click(object sender, EventArgs e)
        {
            SvLog svLog = new SvLog(MethodBase.GetCurrentMethod());
            svLog.svLogScope();
            this.NotifyButtonApplyClicked();
        }

        private void _OnButtonUndo_Click(object sender, EventArgs e)
        {
            SvLog svLog = new SvLog(MethodBase.GetCurrentMethod());
            svLog.svLogScope();
            this.NotifyButtonUndoClicked();
        }

        private void _OnButtonRestore_Click(object sender, EventArgs e)
        {
            SvLog svLog = new SvLog(MethodBase.GetCurrentMethod());
            svLog.svLogScope();
            this.NotifyButtonRestoreClicked();
        }

        private void _OnButtonCopy_Click(object sender, EventArgs e)
        {
            SvLog svLog = new SvLog(MethodBase.GetCurrentMethod());
            svLog.svLogScope();
            this.NotifyButtonCopyClicked();
        }

        /// <summary>
        /// The text is used exactly as given. The translation pass from the constructor does not
        /// run again.
        /// </summary>
        public void ChangeRestoreButtonText(string newText)
        {
            SvLog svLog = new SvLog(MethodBase.GetCurrentMethod());
            svLog.svLogScope();
            this.buttonRestore.Text = newText;
        }

        /// <summary>
        /// Apply and Undo are always enabled or disabled together.
        /// </summary>
        public void EnableApplyUndoButtons(bool enable)
        {
            this.buttonApply.SetEnabled(enable);
            this.buttonUndo.SetEnabled(enable);
        }

        /// <summary>
        /// Restore is enabled on its own, apart from the Apply and Undo pair.
        /// </summary>
        public void EnableRestoreButton(bool enable)
        {
            this.buttonRestore.SetEnabled(enable);
        }

        /// <summary>
        /// The components container is released only on an explicit dispose, not from a finalizer,
        /// and the base class is always disposed as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the menu, the panel and the control while their properties are
        /// set, and resumed at the end, so the layout is worked out once. The order in AddRange
        /// fixes the order from top to bottom: caption, separator, Apply, Undo, Restore, separator,
        /// Copy. Both separators and the Copy button start hidden. The English texts set here are
        /// replaced by the constructor's translation pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuProfiles = new ActionMenu();
            this.captionProfiles = new ActionMenuCaption();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.buttonApply = new ActionMenuButton();
            this.buttonUndo = new ActionMenuButton();
            this.buttonRestore = new ActionMenuButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.buttonCopy = new ActionMenuButton();
            this.openProfileDialog = new OpenFileDialog();
            this.saveProfileDialog = new SaveFileDialog();
            this.raisedPanelMenu = new RaisedPanel();
            this.menuProfiles.SuspendLayout();
            this.raisedPanelMenu.SuspendLayout();
            base.SuspendLayout();
            this.menuProfiles.AutoSize = false;
            this.menuProfiles.Dock = DockStyle.Fill;
            this.menuProfiles.GripStyle = ToolStripGripStyle.Hidden;
            this.menuProfiles.Items.AddRange(new ToolStripItem[] { this.captionProfiles, this.toolStripSeparator1, this.buttonApply, this.buttonUndo, this.buttonRestore, this.toolStripSeparator2, this.buttonCopy });
            this.menuProfiles.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.menuProfiles.Location = new Point(1, 1);
            this.menuProfiles.Name = "menuProfiles";
            this.menuProfiles.RenderMode = ToolStripRenderMode.System;
            this.menuProfiles.Size = new Size(163, 235);
            this.menuProfiles.TabIndex = 0;
            this.menuProfiles.Text = "groupMenu";
            this.captionProfiles.BackColor = SystemColors.ActiveCaption;
            this.captionProfiles.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.captionProfiles.ForeColor = SystemColors.ActiveCaptionText;
            this.captionProfiles.Margin = new Padding(7, 3, 0, 3);
            this.captionProfiles.Name = "captionProfiles";
            this.captionProfiles.Padding = new Padding(0, 2, 0, 2);
            this.captionProfiles.Size = new Size(154, 19);
            this.captionProfiles.Spring = true;
            this.captionProfiles.Text = "Profiles";
            this.captionProfiles.TextAlign = ContentAlignment.MiddleLeft;
            this.toolStripSeparator1.Margin = new Padding(20, 0, 10, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(131, 6);
            this.toolStripSeparator1.Visible = false;
            this.buttonApply.ForeColor = Color.Blue;
            this.buttonApply.Image = Resources.apply;
            this.buttonApply.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonApply.Margin = new Padding(9, 3, 0, 3);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new Size(152, 16);
            this.buttonApply.Text = "Apply";
            this.buttonApply.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonApply.Click += new EventHandler(this._OnButtonApplyToGroup_Click);
            this.buttonUndo.ForeColor = Color.Blue;
            this.buttonUndo.Image = Resources.undo;
            this.buttonUndo.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonUndo.Margin = new Padding(9, 3, 0, 3);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new Size(152, 16);
            this.buttonUndo.Text = "Undo Changes";
            this.buttonUndo.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonUndo.Click += new EventHandler(this._OnButtonUndo_Click);
            this.buttonRestore.ForeColor = Color.Blue;
            this.buttonRestore.Image = Resources.refresh;
            this.buttonRestore.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonRestore.Margin = new Padding(9, 3, 0, 3);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new Size(152, 16);
            this.buttonRestore.Text = "Restore Group";
            this.buttonRestore.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonRestore.Click += new EventHandler(this._OnButtonRestore_Click);
            this.toolStripSeparator2.Margin = new Padding(20, 0, 10, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(131, 6);
            this.toolStripSeparator2.Visible = false;
            this.buttonCopy.ForeColor = Color.Blue;
            this.buttonCopy.Image = Resources.Copy_to_Clipboard_16;
            this.buttonCopy.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonCopy.Margin = new Padding(9, 3, 0, 3);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new Size(152, 16);
            this.buttonCopy.Text = "Copy to Clipboard";
            this.buttonCopy.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonCopy.Visible = false;
            this.buttonCopy.Click += new EventHandler(this._OnButtonCopy_Click);
            this.openProfileDialog.DefaultExt = "ppf";
            this.saveProfileDialog.DefaultExt = "ppf";
            this.raisedPanelMenu.AutoSize = true;
            this.raisedPanelMenu.BackColor = Color.Transparent;
            this.raisedPanelMenu.Controls.Add(this.menuProfiles);
            this.raisedPanelMenu.Dock = DockStyle.Fill;
            this.raisedPanelMenu.Location = new Point(0, 0);
            this.raisedPanelMenu.Name = "raisedPanelMenu";
            this.raisedPanelMenu.Padding = new Padding(1);
            this.raisedPanelMenu.Size = new Size(165, 237);
            this.raisedPanelMenu.TabIndex = 3;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.raisedPanelMenu);
            base.Name = "ProductionLineProfilesActionMenu";
            base.Size = new Size(165, 237);
            this.menuProfiles.ResumeLayout(false);
            this.menuProfiles.PerformLayout();
            this.raisedPanelMenu.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// All the click callbacks take no arguments, so handlers must read any selection state
        /// from the host itself.
        /// </summary>
        public delegate void ButtonApplyClickedCallback();

        public delegate void ButtonCopyClickedCallback();

        public delegate void ButtonRestoreClickedCallback();

        public delegate void ButtonUndoClickedCallback();

        /// <summary>
        /// Only this callback carries an argument, an int position.
        /// </summary>
        public delegate void DeviceButtonClickedCallback(int position);
    }
}
