/*
 * Asks for a device line name and accepts it only if, after trimming, it is unchanged from the
 * pre-filled name or not used by any existing device line. A rejected name shows an error box and
 * keeps the dialog open; an accepted one closes it with OK and is exposed through
 * ProductionLineName.
 */
using System.Windows.Forms;
using WelviVik.Driver;
using WelviVik.Localization;
using System;

namespace ProductionLineGroupingPlugin
{
    public partial class UniqueProductionLineNameDialog : Form
    {
        /// <summary>
        /// Created once for all instances; its Text supplies the error message.
        /// </summary>
        private static LocalizationBinding msgProductionLineAlreadyExists = Localizer.Instance.CreateStaticTextBinding("The device line name already exists. Please choose a different name.");
        /// <summary>
        /// Lets the user confirm the unchanged name, even though it is already listed.
        /// </summary>
        private string originalProductionLineName;
        private string productionLineName;
        public string ProductionLineName
        {
            get { return productionLineName; }
        }

        public UniqueProductionLineNameDialog(string preFilledProductionLineName)
        {
            InitializeComponent();
            Localizer.Instance.TranslateComponents(labelProductionLineName, buttonOk, buttonCancel);
            textProductionLineName.Text = preFilledProductionLineName;
            originalProductionLineName = preFilledProductionLineName;
        }

        private void _OnButtonOk_Click(object sender, System.EventArgs e)
        {
            // buttonOk has no DialogResult of its own; the dialog stays open unless the name
            // passes.
            DialogResult = DialogResult.None;
            productionLineName = textProductionLineName.Text.Trim();

            string[] productionLineDisplayNames = PrinterDriver.GetAllProductionLineDisplayNames();
            // Both tests are exact, case-sensitive string matches.
            if ((originalProductionLineName == productionLineName) || (Array.IndexOf(productionLineDisplayNames, productionLineName) == -1))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // After a rejection ProductionLineName reads null until the next accepted name.
            productionLineName = null;
            var msg = msgProductionLineAlreadyExists.Text;
            var title = CommonTranslationTexts.Instance.MsgCaptionProfileChangeNotification.Text;
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error); 
        }
    }
}
