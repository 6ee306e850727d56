namespace ProductionLineGroupingPlugin
{
    partial class DynamicDeviceGroupCountSelector
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.flowLayoutPanelCounts = new System.Windows.Forms.FlowLayoutPanel();
            this.labelNoOfDynamicDevices = new System.Windows.Forms.Label();
            this.flowLayoutPanelCounts.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelCounts
            // 
            this.flowLayoutPanelCounts.Controls.Add(this.labelNoOfDynamicDevices);
            this.flowLayoutPanelCounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelCounts.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelCounts.MinimumSize = new System.Drawing.Size(0, 30);
            this.flowLayoutPanelCounts.Name = "flowLayoutPanelCounts";
            this.flowLayoutPanelCounts.Size = new System.Drawing.Size(290, 30);
            this.flowLayoutPanelCounts.TabIndex = 0;
            this.flowLayoutPanelCounts.WrapContents = false;
            // 
            // labelNoOfDynamicDevices
            // 
            this.labelNoOfDynamicDevices.AutoSize = true;
            this.flowLayoutPanelCounts.SetFlowBreak(this.labelNoOfDynamicDevices, true);
            this.labelNoOfDynamicDevices.Location = new System.Drawing.Point(3, 5);
            this.labelNoOfDynamicDevices.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.labelNoOfDynamicDevices.Name = "labelNoOfDynamicDevices";
            this.labelNoOfDynamicDevices.Size = new System.Drawing.Size(73, 13);
            this.labelNoOfDynamicDevices.TabIndex = 0;
            this.labelNoOfDynamicDevices.Text = "Number of {0}";
            // 
            // DynamicDeviceGroupCountSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanelCounts);
            this.Name = "DynamicDeviceGroupCountSelector";
            this.Size = new System.Drawing.Size(290, 21);
            this.flowLayoutPanelCounts.ResumeLayout(false);
            this.flowLayoutPanelCounts.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCounts;
        private System.Windows.Forms.Label labelNoOfDynamicDevices;
    }
}
