/*
 * Modal prompt for a single line of text. OK and Cancel close the form through their DialogResult
 * values.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Asks for one line of text: the prompt above a text box that starts with the given text,
    /// OK and Cancel.
    /// </summary>
    public class InputDialog : Form {
        private TextBox textBoxInput_;

        public InputDialog(string prompt, string initialText) {
            Label labelPrompt = new Label() { Text = prompt, AutoSize = true, Location = new Point(12, 12) };
            textBoxInput_ = new TextBox() { Text = initialText, Location = new Point(12, 36), Width = 320 };
            ACButton buttonOk = new ACButton() { DialogResult = DialogResult.OK, Location = new Point(176, 70) };
            ACButton buttonCancel = new ACButton() { DialogResult = DialogResult.Cancel, Location = new Point(257, 70) };
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            Controls.AddRange(new Control[] { labelPrompt, textBoxInput_, buttonOk, buttonCancel });
            // Enter confirms the dialog and Escape cancels it.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(344, 105);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // The title is the application's product name rather than the prompt.
            Text = Application.ProductName;
        }

        /// <summary>
        /// Returns the box's text whether the dialog was confirmed or not, so callers must check
        /// the dialog result first.
        /// </summary>
        public string GetInputString() {
            return textBoxInput_.Text;
        }
    }
}
