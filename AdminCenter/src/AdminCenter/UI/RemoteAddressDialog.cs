/*
 * Dialog that edits SdkHelper.remoteAddress. It opens filled with the current address, and OK
 * writes the typed text back. RunAdminCenter shows it after a failed remote connection and retries
 * with whatever address is stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using WelviVik.Driver;
using WelviVik.Localization;
using WelviVik.Logging;
using WelviVik.Controls;

using AdminCenter;

namespace AdminCenter.UI
{
    public class RemoteAddressDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelAddressHint;
        private TextBox textRemoteAddress;
        private ACButton buttonCancel;
        private ACButton buttonOk;

        public RemoteAddressDialog()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            
            log.svLogScope();

            InitializeComponent();

            // Fills the box only when an address is already set; otherwise it starts empty.
            if (SdkHelper.remoteAddress.Length > 0)
            {
                textRemoteAddress.Text = SdkHelper.remoteAddress;
            }
        }
        #region events handlers
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            //cancel button explicitly needs event handler because base.DialogResult is birdged to ACButton.DialogResult
        }

        /// <summary>
        /// The text is stored as typed, not parsed as an IP address like the argument in Main. An
        /// empty entry switches the next failed attempt in RunAdminCenter to the local branch,
        /// which ends the retry loop.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            //ok button explicitly needs event handler because base.DialogResult is birdged to ACButton.DialogResult
            SdkHelper.remoteAddress = textRemoteAddress.Text;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelAddressHint = new Label();
            this.textRemoteAddress = new TextBox();
            this.buttonCancel = new ACButton();
            this.buttonOk = new ACButton();
            this.SuspendLayout();
            // 
            // labelAddressHint
            // 
            this.labelAddressHint.AutoSize = true;
            this.labelAddressHint.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelAddressHint.Location = new Point(16, 19);
            this.labelAddressHint.Name = "labelAddressHint";
            this.labelAddressHint.Size = new Size(178, 15);
            this.labelAddressHint.TabIndex = 0;
            this.labelAddressHint.Text = "IP Address (or Host-Name:Port)";
            // 
            // textRemoteAddress
            // 
            this.textRemoteAddress.Location = new Point(15, 41);
            this.textRemoteAddress.MaxLength = 255;
            this.textRemoteAddress.Name = "textRemoteAddress";
            this.textRemoteAddress.Size = new Size(257, 20);
            this.textRemoteAddress.TabIndex = 2;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(181, 83);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(89, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(15, 83);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(89, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // RemoteAddressDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(284, 120);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textRemoteAddress);
            this.Controls.Add(this.labelAddressHint);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoteAddressDialog";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Establish Remote Connection to";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
