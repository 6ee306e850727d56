/*
 * Modal password prompt used by RunAdminCenter. execute reshows the dialog until the hash of the
 * typed text matches the stored hash, or the user closes it without OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

using WelviVik.Localization;
using WelviVik.Logging;
using WelviVik.Settings;
using WelviVik.Controls;

namespace AdminCenter.UI
{
    public class AccessCheckDialog : Form
    {
        private static LocalizationBinding msgWrongPassword = Localizer.Instance.CreateStaticTextBinding("Wrong password.");
        private static LocalizationBinding msgCaptionSecurityAllert = Localizer.Instance.CreateStaticTextBinding("Security Alert");

        private System.ComponentModel.IContainer components = null;
        private ACLabel labelHint;
        private TextBox textPassword;
        private ACButton buttonOk;
        private ACButton buttonCancel;

        /// <summary>
        /// Translates the form only after InitializeComponent, because the controls must exist
        /// before their texts can be bound.
        /// </summary>
        public AccessCheckDialog ()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            InitializeComponent();

            Localizer.Instance.TranslateComponent(this);
        }

        /// <summary>
        /// Returns true on a matching hash and false once the dialog closes with anything other
        /// than OK. The text box is cleared after every try. A wrong password shows an error and
        /// waits half a second before the dialog opens again.
        /// </summary>
        public bool execute(String pwHash)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            bool okToRun = false;

            while (!okToRun && DialogResult.OK == ShowDialog())
            {
                okToRun = Preferences.Instance.GetPasswordHash(textPassword.Text) == pwHash;
                textPassword.Text = null;

                if (!okToRun)
                {
                    MessageBox.Show(msgWrongPassword.Text, msgCaptionSecurityAllert.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Thread.Sleep(500);
                }
            }
            return okToRun;
        }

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
            this.components = new System.ComponentModel.Container();
            this.labelHint = new ACLabel(this.components);
            this.textPassword = new TextBox();
            this.buttonOk = new ACButton();
            this.buttonCancel = new ACButton();
            this.SuspendLayout();
            // 
            // labelHint
            // 
            this.labelHint.AutoSize = true;
            this.labelHint.Location = new Point(12, 9);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new Size(142, 13);
            this.labelHint.TabIndex = 0;
            this.labelHint.Text = "Type Device Configurator password";
            // 
            // textPassword
            // 
            this.textPassword.Location = new Point(15, 39);
            this.textPassword.Name = "textPassword";
            this.textPassword.Size = new Size(257, 20);
            this.textPassword.TabIndex = 1;
            this.textPassword.UseSystemPasswordChar = true;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(14, 83);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(89, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(181, 82);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(89, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // AccessCheckDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(284, 120);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.labelHint);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccessCheckDialog";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Device Configurator Password Check";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
