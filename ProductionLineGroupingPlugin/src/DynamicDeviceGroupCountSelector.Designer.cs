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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelNoOfDynamicDevices = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.labelNoOfDynamicDevices);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(0, 30);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(290, 30);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // labelNoOfDynamicDevices
            // 
            this.labelNoOfDynamicDevices.AutoSize = true;
            this.flowLayoutPanel1.SetFlowBreak(this.labelNoOfDynamicDevices, true);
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
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "DynamicDeviceGroupCountSelector";
            this.Size = new System.Drawing.Size(290, 21);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label labelNoOfDynamicDevices;
    }
}
