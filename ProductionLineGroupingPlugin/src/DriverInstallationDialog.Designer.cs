namespace ProductionLineGroupingPlugin
{
    partial class DriverInstallationDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelInstalling = new WelviVik.Controls.ACLabel(this.components);
            this.progressBarInstallation = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelInstalling
            // 
            this.labelInstalling.AutoSize = true;
            this.labelInstalling.Location = new System.Drawing.Point(13, 13);
            this.labelInstalling.Name = "labelInstalling";
            this.labelInstalling.Size = new System.Drawing.Size(343, 13);
            this.labelInstalling.TabIndex = 0;
            this.labelInstalling.Text = "Installing device drivers. Please be patient, this may take some minutes.";
            // 
            // progressBarInstallation
            // 
            this.progressBarInstallation.Location = new System.Drawing.Point(12, 43);
            this.progressBarInstallation.Name = "progressBarInstallation";
            this.progressBarInstallation.Size = new System.Drawing.Size(494, 23);
            this.progressBarInstallation.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarInstallation.TabIndex = 1;
            // 
            // DriverInstallationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 83);
            this.Controls.Add(this.progressBarInstallation);
            this.Controls.Add(this.labelInstalling);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DriverInstallationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Driver Installation";
            this.Shown += new System.EventHandler(this._OnShown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private WelviVik.Controls.ACLabel labelInstalling;
        private System.Windows.Forms.ProgressBar progressBarInstallation;
    }
}
