/*
 * Builds in code a fixed-size confirmation form that shows the chosen printer name and its
 * formatted port in one translated sentence. Its OK and Cancel buttons are also reached through
 * the Enter and Escape keys, via AcceptButton and CancelButton.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WelviVik.Controls;
using WelviVik.Localization;
using WelviVik.Logging;

namespace ProductionLineGroupingPlugin
{
    /// <summary>
    /// Asks to confirm the printer that AddPrinterWizardDialog is about to add. OK confirms.
    /// </summary>
    public class AddPrinterSummaryDialog : Form
    {
        public AddPrinterSummaryDialog(string printerName, string formattedPort)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            Text = Localizer.Instance.GetTranslation("Add Printer Wizard");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 130);

            Label labelSummary = new Label();
            labelSummary.Location = new Point(12, 12);
            labelSummary.Size = new Size(336, 70);
            // The template is translated with its {0} and {1} placeholders still in place, and
            // only then are the name and port put in, so the translation never sees the actual
            // values.
            labelSummary.Text = string.Format(Localizer.Instance.GetTranslation("The printer \"{0}\" will be added on the port {1}."), printerName, formattedPort);

            ACButton buttonOk = new ACButton();
            buttonOk.Text = "OK";
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(200, 95);
            ACButton buttonCancel = new ACButton();
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(280, 95);
            // Both buttons share one size; their locations right-align them, with Cancel ending at
            // 348, twelve pixels short of the 360-pixel client width.
            buttonOk.Size = buttonCancel.Size = new Size(68, 23);

            Controls.AddRange(new Control[] { labelSummary, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }
    }
}
