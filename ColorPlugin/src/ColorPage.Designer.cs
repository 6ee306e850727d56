namespace ColorPlugin
{
    partial class ColorPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pluginBar = new WelviVik.Controls.ActionOutlookBar();
            this.pluginHost = new WelviVik.Controls.PluginHost();
            this.SuspendLayout();
            // 
            // pluginBar
            // 
            this.pluginBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pluginBar.Location = new System.Drawing.Point(0, 0);
            this.pluginBar.Name = "pluginBar";
            this.pluginBar.Size = new System.Drawing.Size(80, 424);
            this.pluginBar.TabIndex = 0;
            // 
            // pluginHost
            // 
            this.pluginHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginHost.Location = new System.Drawing.Point(80, 0);
            this.pluginHost.Name = "pluginHost";
            this.pluginHost.Size = new System.Drawing.Size(344, 424);
            this.pluginHost.TabIndex = 1;
            // 
            // ColorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pluginHost);
            this.Controls.Add(this.pluginBar);
            this.Name = "ColorPage";
            this.Size = new System.Drawing.Size(424, 424);
            this.ResumeLayout(false);

        }

        #endregion

        private WelviVik.Controls.ActionOutlookBar pluginBar;
        private WelviVik.Controls.PluginHost pluginHost;
    }
}
