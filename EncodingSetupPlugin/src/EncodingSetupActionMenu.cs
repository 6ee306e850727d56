/*
 * A side menu control for the encoding setup page: a vertical strip holds three captioned groups
 * (plugins, format templates, port assignment), and each button click is forwarded to the page
 * passed to the constructor. InitializeComponent builds the panel, strip and items and wires the
 * eight Click handlers, and the constructor then adds relayout on visibility changes and
 * translates the strip. The page reference is the only state the handlers share, and it must be
 * non-null before any click arrives.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WelviVik;
using WelviVik.Controls;
using WelviVik.Localization;
using WelviVik.Logging;

namespace EncodingSetupPlugin
{
    /// <summary>
    /// Side menu for the encoding setup page; each wired click is handed to that page.
    /// </summary>
    public class EncodingSetupActionMenu : UserControl
    {
        /// <summary>
        /// Set once in the constructor; every click handler calls into it without a null check.
        /// </summary>
        private EncodingSetupPage myPluginFrame;

        private IContainer components;
        private System.DirectoryServices.DirectoryEntry directoryEntry1;

        private RaisedPanel raisedPanelMenu;

        /// <summary>
        /// The strip holds every caption, button and separator in one vertical stack, so the item
        /// order in InitializeComponent is the on-screen order.
        /// </summary>
        private ActionMenu menuEncoder;

        private WelviVik.Controls.ActionMenuCaption captionInstalledPlugins;
        private WelviVik.Controls.ActionMenuCaption captionFormatTemplates;
        private WelviVik.Controls.ActionMenuCaption captionPortAssignment;

        /// <summary>
        /// Each button is wired in InitializeComponent to one handler below; Reload and Rescan
        /// share an icon, as do Delete and Clear.
        /// </summary>
        private WelviVik.Controls.ActionMenuButton buttonReload;
        private WelviVik.Controls.ActionMenuButton buttonAdd;
        private WelviVik.Controls.ActionMenuButton buttonCopy;
        private WelviVik.Controls.ActionMenuButton buttonEdit;
        private WelviVik.Controls.ActionMenuButton buttonDelete;
        private WelviVik.Controls.ActionMenuButton buttonClear;
        private WelviVik.Controls.ActionMenuButton buttonRescan;
        private WelviVik.Controls.ActionMenuButton buttonAssign;

        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;


        /// <summary>
        /// The page is stored before InitializeComponent, so handlers wired there always find it
        /// set once the constructor returns.
        /// </summary>
        public EncodingSetupActionMenu(EncodingSetupPage pluginFrame)
        {
            // Logs entry and exit of the constructor under its own method name.
            SvLog log = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
            log.svLogScope();

            myPluginFrame = pluginFrame;
            
            DialogTools.SetDefaultFont(this.Controls);
            InitializeComponent();
            // Under Mono the buttons that overflow the designer height keep that layout once the
            // menu host makes the strip taller, so the strip is laid out again when it shows.
            menuEncoder.VisibleChanged += (sender, e) => { if (IsHandleCreated) BeginInvoke((MethodInvoker)menuEncoder.PerformLayout); };
            // Translate only after InitializeComponent: menuEncoder exists only then, and it
            // assigns the English captions that would overwrite an earlier translation.
            Localizer.Instance.TranslateComponent(menuEncoder);
        }

        /// <summary>
        /// Each handler passes the original sender and args, so the page sees the menu button as
        /// the sender.
        /// </summary>
        private void _OnButtonReload_Click(object sender, EventArgs e)
        {
            // Here sender is buttonReload, not a control owned by the page.
            myPluginFrame._OnButtonReloadPlugins_Click(sender, e);

        }
        
        private void _OnButtonAdd_Click(object sender, EventArgs e)
        {
            myPluginFrame._OnButtonAddFormatTemplate_Click(sender, e);

        }

        private void _OnButtonCopy_Click(object sender, EventArgs e)
        {
            myPluginFrame._OnButtonCopyFormatTemplate_Click(sender, e);

        }

        private void _OnButtonEdit_Click(object sender, EventArgs e)
        {
            myPluginFrame._OnButtonEditFormatTemplate_Click(sender, e);

        }
        
        private void _OnButtonDelete_Click(object sender, EventArgs e)
        {
            myPluginFrame._OnButtonDeleteFormatTemplate_Click(sender, e);

        }

        private void _OnButtonRescan_Click(object sender, EventArgs e)
        {
            myPluginFrame._OnButtonRescanPorts_Click(sender, e);

        }

        private void _OnButtonAssign_Click(object sender, EventArgs e)
        {
            myPluginFrame._OnButtonAssignPortToDevice_Click(sender, e);

        }

        /// <summary>
        /// Forwards Clear to the page's clear-all-ports handler.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            myPluginFrame._OnButtonClearAllPorts_Click(sender, e);

        }

        /// <summary>
        /// Disposes only the container; the strip and panel are children in Controls and go with
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the panel, the strip and this control while items are added, then
        /// resumed in reverse order. The sizes nest: the 166x284 panel with 1 pixel padding on each
        /// side leaves 164x282 for the strip. Captions use margin 7 plus width 155 and buttons use
        /// margin 9 plus width 153, so both end at the separators' width of 162.
        /// </summary>
        private void InitializeComponent()
        {
            this.directoryEntry1 = new System.DirectoryServices.DirectoryEntry();
            this.raisedPanelMenu = new WelviVik.Controls.RaisedPanel();
            this.menuEncoder = new WelviVik.Controls.ActionMenu();
            this.captionInstalledPlugins = new WelviVik.Controls.ActionMenuCaption();
            this.buttonReload = new WelviVik.Controls.ActionMenuButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.captionFormatTemplates = new WelviVik.Controls.ActionMenuCaption();
            this.buttonAdd = new WelviVik.Controls.ActionMenuButton();
            this.buttonCopy = new WelviVik.Controls.ActionMenuButton();
            this.buttonEdit = new WelviVik.Controls.ActionMenuButton();
            this.buttonDelete = new WelviVik.Controls.ActionMenuButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.captionPortAssignment = new WelviVik.Controls.ActionMenuCaption();
            this.buttonRescan = new WelviVik.Controls.ActionMenuButton();
            this.buttonAssign = new WelviVik.Controls.ActionMenuButton();
            this.buttonClear = new WelviVik.Controls.ActionMenuButton();
            this.raisedPanelMenu.SuspendLayout();
            this.menuEncoder.SuspendLayout();
            this.SuspendLayout();
            // 
            // raisedPanelMenu
            // 
            this.raisedPanelMenu.AutoSize = true;
            this.raisedPanelMenu.BackColor = System.Drawing.Color.Transparent;
            this.raisedPanelMenu.Controls.Add(this.menuEncoder);
            this.raisedPanelMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.raisedPanelMenu.Location = new System.Drawing.Point(0, 0);
            this.raisedPanelMenu.Name = "raisedPanelMenu";
            this.raisedPanelMenu.Padding = new System.Windows.Forms.Padding(1);
            this.raisedPanelMenu.Size = new System.Drawing.Size(166, 284);
            this.raisedPanelMenu.TabIndex = 3;
            // 
            // menuEncoder
            // 
            this.menuEncoder.AutoSize = false;
            this.menuEncoder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuEncoder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.menuEncoder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.captionInstalledPlugins,
            this.buttonReload,
            this.toolStripSeparator1,
            this.captionFormatTemplates,
            this.buttonAdd,
            this.buttonCopy,
            this.buttonEdit,
            this.buttonDelete,
            this.toolStripSeparator2,
            this.captionPortAssignment,
            this.buttonRescan,
            this.buttonAssign,
            this.buttonClear});
            this.menuEncoder.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.menuEncoder.Location = new System.Drawing.Point(1, 1);
            this.menuEncoder.Name = "menuEncoder";
            this.menuEncoder.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuEncoder.Size = new System.Drawing.Size(164, 282);
            this.menuEncoder.TabIndex = 0;
            this.menuEncoder.Text = "actionMenu";
            // 
            // captionInstalledPlugins
            // 
            this.captionInstalledPlugins.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.captionInstalledPlugins.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.captionInstalledPlugins.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.captionInstalledPlugins.Margin = new System.Windows.Forms.Padding(7, 3, 0, 3);
            this.captionInstalledPlugins.Name = "captionInstalledPlugins";
            this.captionInstalledPlugins.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.captionInstalledPlugins.Size = new System.Drawing.Size(155, 19);
            this.captionInstalledPlugins.Spring = true;
            this.captionInstalledPlugins.Text = "Installed Plugins";
            this.captionInstalledPlugins.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonReload
            // 
            this.buttonReload.ForeColor = System.Drawing.Color.Blue;
            this.buttonReload.Image = global::EncodingSetupPlugin.Properties.Resources.Reload_Gelb_16;
            this.buttonReload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonReload.Margin = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.buttonReload.Name = "buttonReload";
            this.buttonReload.Size = new System.Drawing.Size(153, 16);
            this.buttonReload.Text = "Reload";
            this.buttonReload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonReload.Click += new System.EventHandler(this._OnButtonReload_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
            // 
            // captionFormatTemplates
            // 
            this.captionFormatTemplates.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.captionFormatTemplates.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.captionFormatTemplates.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.captionFormatTemplates.Margin = new System.Windows.Forms.Padding(7, 3, 0, 3);
            this.captionFormatTemplates.Name = "captionFormatTemplates";
            this.captionFormatTemplates.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.captionFormatTemplates.Size = new System.Drawing.Size(155, 19);
            this.captionFormatTemplates.Spring = true;
            this.captionFormatTemplates.Text = "Format Templates";
            this.captionFormatTemplates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonAdd
            // 
            this.buttonAdd.ForeColor = System.Drawing.Color.Blue;
            this.buttonAdd.Image = global::EncodingSetupPlugin.Properties.Resources.Add___Green_16;
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(153, 16);
            this.buttonAdd.Text = "Add";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Click += new System.EventHandler(this._OnButtonAdd_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.ForeColor = System.Drawing.Color.Blue;
            this.buttonCopy.Image = global::EncodingSetupPlugin.Properties.Resources.Exchange_16;
            this.buttonCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCopy.Margin = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(153, 16);
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCopy.Click += new System.EventHandler(this._OnButtonCopy_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.ForeColor = System.Drawing.Color.Blue;
            this.buttonEdit.Image = global::EncodingSetupPlugin.Properties.Resources.Edit_16;
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Margin = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(153, 16);
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Click += new System.EventHandler(this._OnButtonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.ForeColor = System.Drawing.Color.Blue;
            this.buttonDelete.Image = global::EncodingSetupPlugin.Properties.Resources.Delete_16;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(153, 16);
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Click += new System.EventHandler(this._OnButtonDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(162, 6);
            // 
            // captionPortAssignment
            // 
            this.captionPortAssignment.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.captionPortAssignment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.captionPortAssignment.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.captionPortAssignment.Margin = new System.Windows.Forms.Padding(7, 3, 0, 3);
            this.captionPortAssignment.Name = "captionPortAssignment";
            this.captionPortAssignment.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.captionPortAssignment.Size = new System.Drawing.Size(155, 19);
            this.captionPortAssignment.Spring = true;
            this.captionPortAssignment.Text = "Port Assignment";
            this.captionPortAssignment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonRescan
            // 
            this.buttonRescan.ForeColor = System.Drawing.Color.Blue;
            this.buttonRescan.Image = global::EncodingSetupPlugin.Properties.Resources.Reload_Gelb_16;
            this.buttonRescan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRescan.Margin = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.buttonRescan.Name = "buttonRescan";
            this.buttonRescan.Size = new System.Drawing.Size(153, 16);
            this.buttonRescan.Text = "Rescan";
            this.buttonRescan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRescan.Click += new System.EventHandler(this._OnButtonRescan_Click);
            // 
            // buttonAssign
            // 
            this.buttonAssign.ForeColor = System.Drawing.Color.Blue;
            this.buttonAssign.Image = global::EncodingSetupPlugin.Properties.Resources.Clear___New_16;
            this.buttonAssign.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAssign.Margin = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.buttonAssign.Name = "buttonAssign";
            this.buttonAssign.Size = new System.Drawing.Size(153, 16);
            this.buttonAssign.Text = "Assign";
            this.buttonAssign.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAssign.Click += new System.EventHandler(this._OnButtonAssign_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.ForeColor = System.Drawing.Color.Blue;
            this.buttonClear.Image = global::EncodingSetupPlugin.Properties.Resources.Delete_16;
            this.buttonClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClear.Margin = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(153, 16);
            this.buttonClear.Text = "Clear";
            this.buttonClear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // EncodingSetupActionMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.raisedPanelMenu);
            this.Name = "EncodingSetupActionMenu";
            this.Size = new System.Drawing.Size(166, 284);
            this.raisedPanelMenu.ResumeLayout(false);
            this.menuEncoder.ResumeLayout(false);
            this.menuEncoder.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
