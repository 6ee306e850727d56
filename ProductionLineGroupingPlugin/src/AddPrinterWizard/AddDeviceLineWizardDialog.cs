/*
 * Runs a multi-page wizard inside one form: a single panel shows one control from pages_ at a
 * time, and Back and Next move through the list. The first page fixes the production line type,
 * and choosing it rebuilds the device groups in the shared settings and inserts one connection
 * page per group before the name page. Next validates and stores the current page before moving
 * on, and on the last page it closes with OK. All pages work on sharedData_, which the connection
 * panels read and write and which the caller reads afterwards through ProductionLineSettings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WelviVik.Controls;
using WelviVik.Driver;
using WelviVik.Localization;
using WelviVik.Logging;

namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    /// <summary>
    /// The add-device-line wizard. Its pages, in order: the kinds of devices (which pick the
    /// production line type), one connection panel per device group, the printer name, and the
    /// summary. After OK the caller builds the group from ProductionLineSettings (AddGroupData).
    /// </summary>
    class AddDeviceLineWizardDialog : Form, IDeviceConnectionBase
    {
        /// <summary>
        /// Passed to every connection panel; its productionLineSettings is the object the wizard
        /// fills in step by step.
        /// </summary>
        private SharedDeviceConnectionData sharedData_ = new SharedDeviceConnectionData();
        private Panel panelPage_ = new Panel();
        private ACButton buttonBack_ = new ACButton();
        private ACButton buttonNext_ = new ACButton();
        private CheckedListBox listKinds_ = new CheckedListBox();
        private ComboBox comboLineTypes_ = new ComboBox();
        private TextBox textPrinterName_ = new TextBox();
        private RichTextBox textSummary_ = new RichTextBox();
        /// <summary>
        /// Page order: device kinds at 0, connection panels at 1..n for n device groups, the
        /// printer name at n+1 and the summary at n+2. Before a line type is chosen there are only
        /// the three fixed pages.
        /// </summary>
        private IList<Control> pages_ = new List<Control>();
        private int page_;

        public AddDeviceLineWizardDialog()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            Text = Localizer.Instance.GetTranslation("Add Device Line Wizard");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(510, 300);
            panelPage_.Bounds = new Rectangle(12, 12, 486, 240);
            buttonBack_.Text = "< Back";
            buttonBack_.Bounds = new Rectangle(270, 265, 72, 23);
            // Back runs no check and stores nothing from the current page before showing the
            // previous one.
            buttonBack_.Click += delegate { _ShowPage(page_ - 1); };
            buttonNext_.Bounds = new Rectangle(348, 265, 72, 23);
            buttonNext_.Click += _OnButtonNext_Click;
            ACButton buttonCancel = new ACButton();
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Bounds = new Rectangle(426, 265, 72, 23);
            Controls.AddRange(new Control[] { panelPage_, buttonBack_, buttonNext_, buttonCancel });
            CancelButton = buttonCancel;

            sharedData_.deviceConnection = this;
            foreach (string kind in DeviceInfos.Instance.GetAllKindsOfDevices())
            {
                listKinds_.Items.Add(Localizer.Instance.GetTranslation(kind));
            }
            listKinds_.CheckOnClick = true;
            listKinds_.Bounds = new Rectangle(0, 20, 486, 150);
            // ItemCheck fires before the checked state changes, so the update is posted with
            // BeginInvoke and runs once CheckedIndices includes the new state.
            listKinds_.ItemCheck += delegate { BeginInvoke(new MethodInvoker(_UpdateLineTypes)); };
            comboLineTypes_.DropDownStyle = ComboBoxStyle.DropDownList;
            comboLineTypes_.Bounds = new Rectangle(0, 200, 486, 21);
            pages_.Add(_MakePage("Select the kinds of devices of the device line:", listKinds_, "Device line type:", comboLineTypes_));
            textPrinterName_.Bounds = new Rectangle(0, 20, 486, 20);
            pages_.Add(_MakePage("Printer name:", textPrinterName_, null, null));
            textSummary_.Bounds = new Rectangle(0, 0, 486, 240);
            textSummary_.ReadOnly = true;
            pages_.Add(textSummary_);
            _ShowPage(0);
        }

        /// <summary>
        /// Valid after the wizard closed with OK.
        /// </summary>
        public ProductionLineSettings ProductionLineSettings
        {
            get { return sharedData_.productionLineSettings; }
        }

        private Control _MakePage(string caption, Control control, string caption2, Control control2)
        {
            Panel page = new Panel();
            page.Dock = DockStyle.Fill;
            ACLabel label = new ACLabel();
            label.AutoSize = true;
            label.Text = caption;
            page.Controls.AddRange(new Control[] { label, control });
            if (control2 != null)
            {
                ACLabel label2 = new ACLabel();
                label2.AutoSize = true;
                // The second caption sits 18 pixels above its control, so control2 must have its
                // bounds set before the page is made.
                label2.Location = new Point(0, control2.Top - 18);
                label2.Text = caption2;
                page.Controls.AddRange(new Control[] { label2, control2 });
            }
            return page;
        }

        /// <summary>
        /// The line types whose devices are of exactly the checked kinds.
        /// </summary>
        private void _UpdateLineTypes()
        {
            List<string> kinds = new List<string>();
            foreach (int index in listKinds_.CheckedIndices)
            {
                // The list shows translated names, so each checked index is mapped back to the
                // untranslated kind at the same position in GetAllKindsOfDevices.
                kinds.Add(DeviceInfos.Instance.GetAllKindsOfDevices()[index]);
            }
            comboLineTypes_.Items.Clear();
            foreach (string lineType in VisibleProductionLineTypes.Instance.GetProductionLineTypesMatchingKindOfDevices(kinds))
            {
                comboLineTypes_.Items.Add(VisibleProductionLineTypes.Instance.GetDisplayNameFromType(lineType));
            }
            // With no matching type the combo stays empty, and the check on leaving the first page
            // then gets an empty list.
            if (comboLineTypes_.Items.Count > 0)
            {
                comboLineTypes_.SelectedIndex = 0;
            }
        }

        private void _ShowPage(int page)
        {
            page_ = page;
            panelPage_.Controls.Clear();
            panelPage_.Controls.Add(pages_[page]);
            // Back is off on the first page; Next reads Finish on the last page, whose click
            // closes the dialog.
            buttonBack_.Enabled = page > 0;
            buttonNext_.Text = Localizer.Instance.GetTranslation(page == pages_.Count - 1 ? "Finish" : "Next >");
            if (pages_[page] is IDeviceConnectionPanel)
            {
                // Shown first, because a panel selects only ports whose buttons are visible.
                sharedData_.currentDeviceGroupIndex = page - 1;
                ((IDeviceConnectionPanel)pages_[page]).ConnectionDataToDisplay(sharedData_.productionLineSettings.deviceGroups[page - 1]);
                ((IDeviceConnectionPanel)pages_[page]).SetFocusToAddress();
            }
        }

        /// <summary>
        /// Checks the page and takes its data before the next page is shown.
        /// </summary>
        private void _OnButtonNext_Click(object sender, EventArgs e)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            ProductionLineSettings settings = sharedData_.productionLineSettings;
            ValidationResult result = new ValidationResult();
            // The line types listed in the combo are validated first. Only then is the line
            // started, with the selected display name turned back into its type.
            if (page_ == 0)
            {
                List<string> lineTypes = new List<string>();
                foreach (object item in comboLineTypes_.Items)
                {
                    lineTypes.Add(item.ToString());
                }
                result = Validators.ValidateDeviceKinds(lineTypes);
                if (result.errorCode == ValidationResult.ErrorCode.NO_ERROR)
                {
                    _StartLine(VisibleProductionLineTypes.Instance.GetTypeFromDisplayName(comboLineTypes_.Text));
                }
            }
            else if (pages_[page_] is IDeviceConnectionPanel)
            {
                // Connection page k edits device group k-1; the panel's entries are written into
                // the group before the group is validated.
                DeviceGroup deviceGroup = settings.deviceGroups[page_ - 1];
                ((IDeviceConnectionPanel)pages_[page_]).DisplayToConnectionData(deviceGroup);
                result = Validators.ValidateConnections(deviceGroup);
                // After the last connection page, where page_ equals the number of groups, a
                // unique printer name is suggested. This happens only when the box is empty, so a
                // typed name or an earlier suggestion is kept. For example, with two groups the
                // suggestion is made on leaving page 2.
                if (result.errorCode == ValidationResult.ErrorCode.NO_ERROR && page_ == settings.deviceGroups.Length
                    && textPrinterName_.Text.Length == 0)
                {
                    textPrinterName_.Text = PrinterWizardHelper.Instance.MakeUniquePrinterName(PrinterWizardHelper.Instance.MakeSuggestedPrinterName(settings));
                }
            }
            else if (page_ == pages_.Count - 2)
            {
                // This is the name page. The trimmed name is stored before validation, and the
                // summary is built from the complete settings only when the name passes.
                settings.groupName = textPrinterName_.Text.Trim();
                result = Validators.ValidatePrinterName(settings.groupName);
                if (result.errorCode == ValidationResult.ErrorCode.NO_ERROR)
                {
                    textSummary_.Rtf = PrinterWizardHelper.Instance.MakeRtfSummary(settings);
                }
            }
            else
            {
                // Any other page is the summary, so Finish sets the result and the form closes
                // with no further checks.
                DialogResult = DialogResult.OK;
                return;
            }

            // A failed check shows the error and stays on the page; data already written into the
            // settings remains there.
            if (result.errorCode != ValidationResult.ErrorCode.NO_ERROR)
            {
                ValidationError.ShowError(result, Text);
                return;
            }
            _ShowPage(page_ + 1);
        }

        /// <summary>
        /// Makes the device groups of the line type and one connection page for each: a single
        /// device, or a dynamic group with its count.
        /// </summary>
        private void _StartLine(string productionLineType)
        {
            ProductionLineSettings settings = sharedData_.productionLineSettings;
            // Choosing the same type again keeps the existing groups, panels and entries, so going
            // Back and then Next loses nothing.
            if (settings.productionLineType == productionLineType)
            {
                return;
            }
            // Removes the old connection pages at index 1, disposing each one, until only the
            // three fixed pages are left.
            while (pages_.Count > 3)
            {
                pages_[1].Dispose();
                pages_.RemoveAt(1);
            }
            settings.productionLineType = productionLineType;
            sharedData_.deviceTypes = ProductionLineTypes.Instance.GetDevicesTypesForProductionLineType(productionLineType);
            settings.deviceGroups = DeviceGroupTools.CreateDeviceGroups(sharedData_.deviceTypes, productionLineType);
            // Cleared so that a name is suggested anew for the new line type.
            textPrinterName_.Text = "";
            for (int i = 0; i < settings.deviceGroups.Length; ++i)
            {
                DeviceGroup deviceGroup = settings.deviceGroups[i];
                Control panel;
                // Groups with more than one device get the multi-device panel. Otherwise the
                // single panel offers only the native port types allowed for the line type, the
                // first device's hardware type and the group's starting device id.
                if (deviceGroup.deviceGroupInfo.deviceCount > 1)
                {
                    panel = new MultiDeviceConnectionPanel(sharedData_);
                }
                else
                {
                    SingleDeviceConnectionPanel singlePanel = new SingleDeviceConnectionPanel(sharedData_);
                    singlePanel.UpdatePortList(VisibleProductionLineTypes.Instance.GetPossibleNativePortTypes(productionLineType,
                        deviceGroup.devices[0].HardwareType, deviceGroup.deviceGroupInfo.deviceIdStart));
                    panel = singlePanel;
                }
                // Inserted in group order, so panel i sits at page i+1 and the index arithmetic in
                // _ShowPage and _OnButtonNext_Click holds.
                pages_.Insert(1 + i, panel);
            }
        }
    }
}
