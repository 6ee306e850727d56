/*
 * Lets the user replace the admin password hash. The dialog takes the old password once and the
 * new one twice, and Execute compares the hash of the old entry with the caller's hash. When the
 * entries pass, Execute hands back the hash of the new entry through the ref parameter. The same
 * form is shown again after each refused round, so Execute checks the entries, empties the boxes
 * and shows an error before the next ShowDialog. Labels and captions are translated once, in the
 * constructor.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using WelviVik.Controls;
using WelviVik.Localization;
using WelviVik.Logging;
using WelviVik.Settings;

namespace OptionsPlugin
{
    /// <summary>
    /// Modal dialog that checks the old password against the stored hash and takes the new one
    /// twice. An empty new password gives the hash of "", which removes the password.
    /// </summary>
    public class ChangeAdminCenterPassword : Form
    {
        /// <summary>
        /// Static bindings, so the three message texts are created once and shared by every
        /// instance of the dialog.
        /// </summary>
        private static LocalizationBinding msgWrongPassword = Localizer.Instance.CreateStaticTextBinding("Wrong password.");
        private static LocalizationBinding msgPasswordsDiffer = Localizer.Instance.CreateStaticTextBinding("The new passwords do not match.");
        private static LocalizationBinding msgCaptionSecurityAllert = Localizer.Instance.CreateStaticTextBinding("Security Alert");

        private System.ComponentModel.IContainer components = null;
        private ACLabel labelOld;
        private ACLabel labelNew;
        private ACLabel labelConfirm;
        private TextBox textOld;
        private TextBox textNew;
        private TextBox textConfirm;
        private ACButton buttonOk;
        private ACButton buttonCancel;

        public ChangeAdminCenterPassword()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            InitializeComponent();

            // Runs after InitializeComponent, so the controls and their design-time texts exist
            // when they are translated.
            Localizer.Instance.TranslateComponent(this);
        }

        /// <summary>
        /// Shows the dialog again after each refused entry until the entries pass (OK, the new hash
        /// is handed back) or the user cancels (Cancel, the hash stays as it was).
        /// </summary>
        public DialogResult Execute(IWin32Window owner, ref string passwordHash)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            while (DialogResult.OK == ShowDialog(owner))
            {
                string error = null;
                // The old password is checked first; a mismatch between the two new entries is
                // reported only when the old one is right.
                if (Preferences.Instance.GetPasswordHash(textOld.Text) != passwordHash)
                {
                    error = msgWrongPassword.Text;
                }
                else if (textNew.Text != textConfirm.Text)
                {
                    error = msgPasswordsDiffer.Text;
                }
                if (error == null)
                {
                    passwordHash = Preferences.Instance.GetPasswordHash(textNew.Text);
                    return DialogResult.OK;
                }
                // All three boxes are emptied after any refused entry, so the next round starts
                // blank and no typed password stays in the form.
                textOld.Text = textNew.Text = textConfirm.Text = null;
                MessageBox.Show(error, msgCaptionSecurityAllert.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return DialogResult.Cancel;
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
            this.labelOld = new ACLabel(this.components);
            this.labelNew = new ACLabel(this.components);
            this.labelConfirm = new ACLabel(this.components);
            this.textOld = new TextBox();
            this.textNew = new TextBox();
            this.textConfirm = new TextBox();
            this.buttonOk = new ACButton();
            this.buttonCancel = new ACButton();
            this.SuspendLayout();
            this.labelOld.AutoSize = true;
            this.labelOld.Location = new Point(12, 15);
            this.labelOld.Name = "labelOld";
            this.labelOld.Text = "Old password";
            this.labelNew.AutoSize = true;
            this.labelNew.Location = new Point(12, 45);
            this.labelNew.Name = "labelNew";
            this.labelNew.Text = "New password";
            this.labelConfirm.AutoSize = true;
            this.labelConfirm.Location = new Point(12, 75);
            this.labelConfirm.Name = "labelConfirm";
            this.labelConfirm.Text = "Confirm new password";
            this.textOld.Location = new Point(150, 12);
            this.textOld.Name = "textOld";
            this.textOld.Size = new Size(160, 20);
            this.textOld.TabIndex = 0;
            this.textOld.UseSystemPasswordChar = true;
            this.textNew.Location = new Point(150, 42);
            this.textNew.Name = "textNew";
            this.textNew.Size = new Size(160, 20);
            this.textNew.TabIndex = 1;
            this.textNew.UseSystemPasswordChar = true;
            this.textConfirm.Location = new Point(150, 72);
            this.textConfirm.Name = "textConfirm";
            this.textConfirm.Size = new Size(160, 20);
            this.textConfirm.TabIndex = 2;
            this.textConfirm.UseSystemPasswordChar = true;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(14, 110);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(89, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(221, 110);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(89, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(324, 146);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textConfirm);
            this.Controls.Add(this.textNew);
            this.Controls.Add(this.textOld);
            this.Controls.Add(this.labelConfirm);
            this.Controls.Add(this.labelNew);
            this.Controls.Add(this.labelOld);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeAdminCenterPassword";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Device Configurator Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
