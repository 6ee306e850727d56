/*
 * A user control that stacks a caption bar, a 10-pixel gap and a two-column table (55% / 45%) from
 * the top, growing and shrinking with its contents, and never narrower than 250 pixels.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WelviVik.Localization;

namespace WelviVik.Controls {
    public class ACSettingsSection : UserControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label CaptionLabel;
        /// <summary>
        /// Public so the owning code can add rows of controls straight into the table.
        /// </summary>
        public WELVIVO.Common.TableLayoutPanelDB tableLayoutPanel;
        private System.Windows.Forms.Panel paddingPanel;

        public ACSettingsSection() {
            InitializeComponent();


        }

        public void SetCaption(string caption) {
            // A null or empty caption leaves the previous text, initially "captionLabel", in
            // place.
            if (string.IsNullOrEmpty(caption)) {
                return;
            }
            CaptionLabel.Text = caption;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.CaptionLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new WELVIVO.Common.TableLayoutPanelDB();
            this.paddingPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // CaptionLabel
            // 
            this.CaptionLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.CaptionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CaptionLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.CaptionLabel.Location = new System.Drawing.Point(0, 0);
            this.CaptionLabel.Margin = new System.Windows.Forms.Padding(0);
            this.CaptionLabel.Name = "CaptionLabel";
            this.CaptionLabel.Size = new System.Drawing.Size(250, 20);
            this.CaptionLabel.TabIndex = 0;
            this.CaptionLabel.Text = "captionLabel";
            this.CaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(250, 0);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // paddingPanel
            // 
            this.paddingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.paddingPanel.Location = new System.Drawing.Point(0, 20);
            this.paddingPanel.Name = "paddingPanel";
            this.paddingPanel.Size = new System.Drawing.Size(250, 10);
            this.paddingPanel.TabIndex = 2;
            // 
            // ACSettingsGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.paddingPanel);
            this.Controls.Add(this.CaptionLabel);
            this.MinimumSize = new System.Drawing.Size(250, 0);
            this.Name = "ACSettingsGroup";
            this.Size = new System.Drawing.Size(250, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
