/*
 * Control that offers one radio button per device count, from 1 to maxDeviceCount, under a
 * translated label naming the hardware type. Checking a button reports its 1-based position to the
 * callback, together with the first device id this selector handles. SelectDynamicDeviceGroupCount
 * checks a button from code, and when this changes the selection it reports the same way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using WelviVik.Logging;
using WelviVik.Driver;
using WelviVik.Localization;

namespace ProductionLineGroupingPlugin
{
    public partial class DynamicDeviceGroupCountSelector : UserControl
    {
        public DynamicDeviceGroupCountSelector(int firstDeviceId, int maxDeviceCount, string hardwareType,
            IDynamicDeviceGroupCountCallbacks dynamicDeviceGroupCountCallbacks)
        {
            InitializeComponent();

            // The designer text is a format pattern with one placeholder. It is translated first,
            // then filled with the hardware type's display name.
            string text_to_translate = Localizer.Instance.GetTranslation(
                labelNoOfDynamicDevices.Text);
            labelNoOfDynamicDevices.Text = string.Format(text_to_translate, DeviceInfos.Instance.GetDisplayNameFromHardwareType(hardwareType));
            maxDeviceCount_ = maxDeviceCount;
            Localizer.Instance.TranslateComponent(labelNoOfDynamicDevices);

            // No buttons are created when maxDeviceCount is zero or less.
            for (int i = 1; i <= maxDeviceCount_; ++i)
            {
                var radioButton = new RadioButton();
                radioButton.AutoSize = true;
                radioButton.Name = "radioButton" + i;
                radioButton.TabStop = true;
                radioButton.Text = i.ToString();
                radioButton.UseVisualStyleBackColor = true;
                radioButton.CheckedChanged += radioButton_CheckedChanged;
                flowLayoutPanelCounts.Controls.Add(radioButton);

                buttons_.Add(radioButton);
            }

            dynamicDeviceGroupCountCallbacks_ = dynamicDeviceGroupCountCallbacks;
            firstDeviceId_ = firstDeviceId;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = (RadioButton)sender;
            // Unchecking the old button also raises CheckedChanged; only the newly checked one
            // reports.
            if (radioButton.Checked)
            {
                // find index of sender
                int i = 0;
                // The count is the sender's 1-based position in buttons_, which matches its text;
                // the third button reports 3.
                foreach (var button in buttons_)
                {
                    ++i;
                    if (sender == button)
                        break; // for
                }
                Debug.Assert(i <= buttons_.Count);

                if (i <= buttons_.Count)
                {
                    dynamicDeviceGroupCountCallbacks_.OnDynamicDeviceGroupCountChanged(firstDeviceId_, i);
                }
            }
        }

        public void SelectDynamicDeviceGroupCount(int deviceNumber)
        {
            // deviceNumber is 1-based and must lie between 1 and the number of buttons.
            buttons_[deviceNumber-1].Checked = true;
        }

        #region private data
        private IDynamicDeviceGroupCountCallbacks dynamicDeviceGroupCountCallbacks_;
        private int firstDeviceId_; // first deviceId whose dynamic counter is handled by this instance
        private int maxDeviceCount_;
        private IList<RadioButton> buttons_ = new List<RadioButton>();
        #endregion private data

    }
}
