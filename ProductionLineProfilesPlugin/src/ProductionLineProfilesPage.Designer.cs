namespace ProductionLineProfilesPlugin
{
    partial class ProductionLineProfilesPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pluginBar = new WelviVik.Controls.ActionTabBar();
            this.panelPluginClientArea = new WelviVik.Controls.PluginHost();
            this.raisedPanelProductionLineTable = new WelviVik.Controls.RaisedPanel();
            this.tableLayoutPanelProductionLines = new WELVIVO.Common.TableLayoutPanelDB(this.components);
            this.labelProductionLineTableCaption = new WelviVik.Controls.ACLabel(this.components);
            this.groupAndDeviceSelector = new WelviVik.Controls.GroupAndDeviceSelector();
            this.panelPluginBarHolder = new System.Windows.Forms.Panel();
            this.raisedPanelProductionLineTable.SuspendLayout();
            this.tableLayoutPanelProductionLines.SuspendLayout();
            this.panelPluginBarHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pluginBar
            // 
            this.pluginBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.pluginBar.Location = new System.Drawing.Point(0, 0);
            this.pluginBar.Name = "pluginBar";
            this.pluginBar.Size = new System.Drawing.Size(781, 25);
            this.pluginBar.TabIndex = 11;
            this.pluginBar.Text = "pluginBar";
            // 
            // pluginHost
            // 
            this.panelPluginClientArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPluginClientArea.BackColor = System.Drawing.SystemColors.Control;
            this.panelPluginClientArea.Location = new System.Drawing.Point(219, 252);
            this.panelPluginClientArea.Name = "pluginHost";
            this.panelPluginClientArea.Size = new System.Drawing.Size(565, 364);
            this.panelPluginClientArea.TabIndex = 12;
            // 
            // raisedPanelProductionLineTable
            // 
            this.raisedPanelProductionLineTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.raisedPanelProductionLineTable.AutoScroll = true;
            this.raisedPanelProductionLineTable.Controls.Add(this.tableLayoutPanelProductionLines);
            this.raisedPanelProductionLineTable.Location = new System.Drawing.Point(0, 246);
            this.raisedPanelProductionLineTable.Margin = new System.Windows.Forms.Padding(10);
            this.raisedPanelProductionLineTable.Name = "raisedPanelProductionLineTable";
            this.raisedPanelProductionLineTable.Padding = new System.Windows.Forms.Padding(3);
            this.raisedPanelProductionLineTable.Size = new System.Drawing.Size(200, 370);
            this.raisedPanelProductionLineTable.TabIndex = 13;
            // 
            // tableLayoutPanelProductionLines
            // 
            this.tableLayoutPanelProductionLines.ColumnCount = 1;
            this.tableLayoutPanelProductionLines.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelProductionLines.Controls.Add(this.labelProductionLineTableCaption, 0, 0);
            this.tableLayoutPanelProductionLines.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelProductionLines.Name = "tableLayoutPanelProductionLines";
            this.tableLayoutPanelProductionLines.RowCount = 1;
            this.tableLayoutPanelProductionLines.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProductionLines.Size = new System.Drawing.Size(194, 20);
            this.tableLayoutPanelProductionLines.TabIndex = 0;
            // 
            // labelProductionLineTableCaption
            // 
            this.labelProductionLineTableCaption.AutoSize = true;
            this.labelProductionLineTableCaption.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelProductionLineTableCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelProductionLineTableCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProductionLineTableCaption.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelProductionLineTableCaption.Location = new System.Drawing.Point(3, 0);
            this.labelProductionLineTableCaption.Name = "labelProductionLineTableCapture";
            this.labelProductionLineTableCaption.Padding = new System.Windows.Forms.Padding(3);
            this.labelProductionLineTableCaption.Size = new System.Drawing.Size(188, 20);
            this.labelProductionLineTableCaption.TabIndex = 1;
            this.labelProductionLineTableCaption.Text = "Device Line Name";
            this.labelProductionLineTableCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupAndDeviceSelector
            // 
            this.groupAndDeviceSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupAndDeviceSelector.Location = new System.Drawing.Point(3, 3);
            this.groupAndDeviceSelector.Name = "groupAndDeviceSelector";
            this.groupAndDeviceSelector.Size = new System.Drawing.Size(778, 208);
            this.groupAndDeviceSelector.TabIndex = 14;
            // 
            // panelPluginBarHolder
            // 
            this.panelPluginBarHolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPluginBarHolder.Controls.Add(this.pluginBar);
            this.panelPluginBarHolder.Location = new System.Drawing.Point(0, 214);
            this.panelPluginBarHolder.Name = "panelPluginBarHolder";
            this.panelPluginBarHolder.Size = new System.Drawing.Size(781, 29);
            this.panelPluginBarHolder.TabIndex = 15;
            // 
            // ProductionLineProfilesPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPluginBarHolder);
            this.Controls.Add(this.groupAndDeviceSelector);
            this.Controls.Add(this.raisedPanelProductionLineTable);
            this.Controls.Add(this.panelPluginClientArea);
            this.Name = "ProductionLineProfilesPage";
            this.Size = new System.Drawing.Size(784, 616);
            this.raisedPanelProductionLineTable.ResumeLayout(false);
            this.tableLayoutPanelProductionLines.ResumeLayout(false);
            this.tableLayoutPanelProductionLines.PerformLayout();
            this.panelPluginBarHolder.ResumeLayout(false);
            this.panelPluginBarHolder.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WelviVik.Controls.ActionTabBar pluginBar;
        private WelviVik.Controls.PluginHost panelPluginClientArea;
        private WelviVik.Controls.RaisedPanel raisedPanelProductionLineTable;
        private WELVIVO.Common.TableLayoutPanelDB tableLayoutPanelProductionLines;
        private WelviVik.Controls.ACLabel labelProductionLineTableCaption;
        private WelviVik.Controls.GroupAndDeviceSelector groupAndDeviceSelector;
        private System.Windows.Forms.Panel panelPluginBarHolder;
    }
}
