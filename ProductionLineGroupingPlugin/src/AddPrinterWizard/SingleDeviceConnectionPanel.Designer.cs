namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    partial class SingleDeviceConnectionPanel
    {
        private System.ComponentModel.IContainer components = null;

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
            this.buttonFindDevices = new WelviVik.Controls.ACButton();
            this.groupBoxAddress = new WelviVik.Controls.ACGroupBox();
            this.comboBoxAddress = new System.Windows.Forms.ComboBox();
            this.groupBoxPort = new WelviVik.Controls.ACGroupBox();
            this.radioButtonPort1 = new WelviVik.Controls.ACRadioButton();
            this.radioButtonPort2 = new WelviVik.Controls.ACRadioButton();
            this.radioButtonPort3 = new WelviVik.Controls.ACRadioButton();
            this.radioButtonPort4 = new WelviVik.Controls.ACRadioButton();
            this.groupBoxAddress.SuspendLayout();
            this.groupBoxPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonFindDevices
            // 
            this.buttonFindDevices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonFindDevices.Image = global::ProductionLineGroupingPlugin.Properties.Resources.Search;
            this.buttonFindDevices.Location = new System.Drawing.Point(442, 22);
            this.buttonFindDevices.Name = "buttonFindDevices";
            this.buttonFindDevices.Size = new System.Drawing.Size(42, 38);
            this.buttonFindDevices.TabIndex = 11;
            this.buttonFindDevices.UseVisualStyleBackColor = true;
            this.buttonFindDevices.Visible = false;
            // 
            // groupBoxAddress
            // 
            this.groupBoxAddress.Controls.Add(this.comboBoxAddress);
            this.groupBoxAddress.Location = new System.Drawing.Point(211, 13);
            this.groupBoxAddress.Name = "groupBoxAddress";
            this.groupBoxAddress.Size = new System.Drawing.Size(225, 54);
            this.groupBoxAddress.TabIndex = 10;
            this.groupBoxAddress.TabStop = false;
            this.groupBoxAddress.Text = "Address";
            // 
            // comboBoxAddress
            // 
            this.comboBoxAddress.FormattingEnabled = true;
            this.comboBoxAddress.Location = new System.Drawing.Point(7, 20);
            this.comboBoxAddress.MaxDropDownItems = 10;
            this.comboBoxAddress.MaxLength = 20;
            this.comboBoxAddress.Name = "comboBoxAddress";
            this.comboBoxAddress.Size = new System.Drawing.Size(212, 21);
            this.comboBoxAddress.TabIndex = 3;
            this.comboBoxAddress.TabStop = true;
            // 
            // groupBoxPort
            // 
            this.groupBoxPort.Controls.Add(this.radioButtonPort1);
            this.groupBoxPort.Controls.Add(this.radioButtonPort2);
            this.groupBoxPort.Controls.Add(this.radioButtonPort3);
            this.groupBoxPort.Controls.Add(this.radioButtonPort4);
            this.groupBoxPort.Location = new System.Drawing.Point(60, 13);
            this.groupBoxPort.Name = "groupBoxPort";
            this.groupBoxPort.Size = new System.Drawing.Size(145, 113);
            this.groupBoxPort.TabIndex = 9;
            this.groupBoxPort.TabStop = false;
            this.groupBoxPort.Text = "Port";
            // 
            // radioButtonPort1
            // 
            this.radioButtonPort1.AutoSize = true;
            this.radioButtonPort1.CheckedString = "false";
            this.radioButtonPort1.Location = new System.Drawing.Point(7, 20);
            this.radioButtonPort1.Name = "radioButtonPort1";
            this.radioButtonPort1.Size = new System.Drawing.Size(28, 17);
            this.radioButtonPort1.TabIndex = 0;
            this.radioButtonPort1.TabStop = true;
            this.radioButtonPort1.Text = "-";
            this.radioButtonPort1.UseVisualStyleBackColor = true;
            this.radioButtonPort1.CheckedChanged += new System.EventHandler(this._OnRadioButtonPort_CheckedChanged);
            // 
            // radioButtonPort2
            // 
            this.radioButtonPort2.AutoSize = true;
            this.radioButtonPort2.CheckedString = "false";
            this.radioButtonPort2.Location = new System.Drawing.Point(7, 43);
            this.radioButtonPort2.Name = "radioButtonPort2";
            this.radioButtonPort2.Size = new System.Drawing.Size(28, 17);
            this.radioButtonPort2.TabIndex = 1;
            this.radioButtonPort2.TabStop = true;
            this.radioButtonPort2.Text = "-";
            this.radioButtonPort2.UseVisualStyleBackColor = true;
            this.radioButtonPort2.CheckedChanged += new System.EventHandler(this._OnRadioButtonPort_CheckedChanged);
            // 
            // radioButtonPort3
            // 
            this.radioButtonPort3.AutoSize = true;
            this.radioButtonPort3.CheckedString = "false";
            this.radioButtonPort3.Location = new System.Drawing.Point(7, 66);
            this.radioButtonPort3.Name = "radioButtonPort3";
            this.radioButtonPort3.Size = new System.Drawing.Size(28, 17);
            this.radioButtonPort3.TabIndex = 2;
            this.radioButtonPort3.TabStop = true;
            this.radioButtonPort3.Text = "-";
            this.radioButtonPort3.UseVisualStyleBackColor = true;
            this.radioButtonPort3.CheckedChanged += new System.EventHandler(this._OnRadioButtonPort_CheckedChanged);
            // 
            // radioButtonPort4
            // 
            this.radioButtonPort4.AutoSize = true;
            this.radioButtonPort4.CheckedString = "false";
            this.radioButtonPort4.Location = new System.Drawing.Point(7, 89);
            this.radioButtonPort4.Name = "radioButtonPort4";
            this.radioButtonPort4.Size = new System.Drawing.Size(28, 17);
            this.radioButtonPort4.TabIndex = 3;
            this.radioButtonPort4.TabStop = true;
            this.radioButtonPort4.Text = "-";
            this.radioButtonPort4.UseVisualStyleBackColor = true;
            this.radioButtonPort4.CheckedChanged += new System.EventHandler(this._OnRadioButtonPort_CheckedChanged);
            // 
            // SingleDeviceConnectionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonFindDevices);
            this.Controls.Add(this.groupBoxAddress);
            this.Controls.Add(this.groupBoxPort);
            this.Name = "SingleDeviceConnectionPanel";
            this.Size = new System.Drawing.Size(486, 170);
            this.groupBoxAddress.ResumeLayout(false);
            this.groupBoxPort.ResumeLayout(false);
            this.groupBoxPort.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private WelviVik.Controls.ACButton buttonFindDevices;
        private WelviVik.Controls.ACGroupBox groupBoxAddress;
        private WelviVik.Controls.ACGroupBox groupBoxPort;
        private WelviVik.Controls.ACRadioButton radioButtonPort1;
        private WelviVik.Controls.ACRadioButton radioButtonPort2;
        private WelviVik.Controls.ACRadioButton radioButtonPort3;
        private WelviVik.Controls.ACRadioButton radioButtonPort4;
        private System.Windows.Forms.ComboBox comboBoxAddress;
    }
}
