/*
 * Lets the user choose the port and address for a group with a single device, using four port
 * radio buttons and an address combo box. UpdatePortList labels and shows one button per allowed
 * port. ConnectionDataToDisplay then stores the device's hardware type and checks the matching
 * button, which runs _OnRadioButtonPort_CheckedChanged to enable and caption the address box and,
 * for USB, fill it with serial numbers. DisplayToConnectionData writes the choices back to the
 * group's first device. The port list must be set first, since selection matches visible button
 * text.
 */
using WelviVik.Driver;
using WelviVik.Helper;
using WELVIVO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WelviVik.Controls;

namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    internal partial class SingleDeviceConnectionPanel : UserControl, IDeviceConnectionPanel
    {
        private SharedDeviceConnectionData sharedData_;
        /// <summary>
        /// Holds the four designer buttons in a fixed order; index i shows the i-th entry passed to
        /// UpdatePortList.
        /// </summary>
        private List<RadioButton> radioButtons_ = new List<RadioButton>();
        /// <summary>
        /// Set by ConnectionDataToDisplay and read by the port handler and by
        /// DisplayToConnectionData. It stays null until ConnectionDataToDisplay first runs.
        /// </summary>
        private string currentSelectedHardwareType_;
        #region Constructors
        
        public SingleDeviceConnectionPanel(SharedDeviceConnectionData sharedData)
        {
            this.sharedData_ = sharedData;
            InitializeComponent();

            radioButtons_.Add(this.radioButtonPort1);
            radioButtons_.Add(this.radioButtonPort2);
            radioButtons_.Add(this.radioButtonPort3);
            radioButtons_.Add(this.radioButtonPort4);
        }
        #endregion Constructors

        #region Port UI

        // Change the selection
        private void _TriggerCheckedChanged(RadioButton radioButton)
        {
            // Unchecking first makes the following Checked = true raise CheckedChanged even if
            // this button was already checked, so the handler re-runs for the current hardware
            // type. The handler ignores the uncheck event.
            radioButton.Checked = false;        //This is needed to force the following
            radioButton.Checked = true;
        }

        // Select a port
        private void _SelectTranslatedPort(string translatedPort)
        {
            // Only visible buttons match and the first match wins. If no visible button has this
            // text, the selection stays as it was.
            for (int i = 0; i < radioButtons_.Count; i++)
            {
                var radioButton = radioButtons_[i];
                if (radioButton.Visible && radioButton.Text == translatedPort)
                {
                    _TriggerCheckedChanged(radioButton);
                    break;
                }
            }
        }

        // Get the port: the radio button is checked
        private string _GetSelectedNativePort()
        {
            // Hidden buttons may still be checked from an earlier port list, so they are skipped.
            // If no visible button is checked, null is passed to PortHelper.ToNativePort.
            string translatedPortName = null;
            for (int i = 0; i < radioButtons_.Count; i++)
            {
                var radioButton = radioButtons_[i];
                if (radioButton.Visible && radioButton.Checked)
                {
                    translatedPortName = radioButton.Text;
                    break;
                }
            }
            return PortHelper.ToNativePort(translatedPortName);
        }

        #endregion Port UI

        #region DeviceConnection

        public void SetFocusToAddress()
        {
            comboBoxAddress.Focus();
        }

        // Update the list
        public void UpdatePortList(IList<string> nativePortTypes)
        {
            // At most four ports are shown, e.g. two ports leave buttons 3 and 4 hidden. Entries
            // beyond the fourth are ignored, and hidden buttons keep their old text and check
            // state.
            for (int i = 0; i < radioButtons_.Count; i++)
            {
                var radioButton = radioButtons_[i];
                if (i < nativePortTypes.Count)
                {
                    var translatedPort = PortHelper.ToTranslatedPort(nativePortTypes[i]);
                    radioButton.Text = translatedPort;
                    radioButton.Visible = true;
                }
                else
                {
                    radioButton.Visible = false;
                }

            }
        }

        // Copu connection data from production line
        public void ConnectionDataToDisplay(DeviceGroup deviceGroup)
        {
            // Only the group's first device is used, and a group with no devices throws here.
            var device = deviceGroup.devices[0];
            currentSelectedHardwareType_ = device.HardwareType;
            var translatedPort = PortHelper.TranslatedPort(device);
            // Selecting the port runs the handler, which sets whether the address box is enabled
            // and may prefill a serial number. The checks below depend on that result.
            _SelectTranslatedPort(translatedPort);

            // A disabled address box shows no text, an enabled one the stored address if any.
            if (!comboBoxAddress.Enabled)
            {
                comboBoxAddress.Text = "";
            }
            else if (!string.IsNullOrEmpty(device.PortNumber))
            {
                // A stored address overrides whatever the handler put in the box, while an empty
                // one leaves the box as it is.
                comboBoxAddress.Text = device.PortNumber;
            }
        }

        // Copu connection data to production line
        public void DisplayToConnectionData(DeviceGroup deviceGroup)
        {
            // The address box text is written back whether or not the box is enabled.
            var device = deviceGroup.devices[0];
            device.HardwareType = currentSelectedHardwareType_;
            device.NativePort = _GetSelectedNativePort();
            device.PortNumber = comboBoxAddress.Text;
        }

        #endregion DeviceConnection

        #region Event handlers
        
        // Port changed
        private void _OnRadioButtonPort_CheckedChanged(object sender, EventArgs e)
        {
            var portRadioButton = (RadioButton)sender;
            // Both the button losing the check and the one gaining it raise this event, and only
            // the newly checked button is handled.
            if (portRadioButton.Checked)
            {
                bool isInternal;
                bool isAddressEnabled = comboBoxAddress.Enabled;
                var nativePort = PortHelper.ToNativePort(portRadioButton.Text);
                // Device.HasPortNumber decides from the hardware type and native port whether an
                // address is used. Its isInternal output gates the first caption group below.
                bool useAddress = Device.HasPortNumber(currentSelectedHardwareType_, nativePort, out isInternal);
                if (isAddressEnabled && !useAddress)
                {
                    comboBoxAddress.Enabled = false;
                }
                else if (!isAddressEnabled && useAddress)
                {
                    comboBoxAddress.Enabled = true;
                }
                // These types show "Serial number (SN):" on USB only when isInternal is set.
                // Otherwise they fall through the later branches to "Address:". MC-L types show
                // the same USB caption without that check, MC660 and MC630 show "Printer Id:" on
                // USB, and DF8000 always shows "Dual Feeder Id:".
                if (isInternal && ((currentSelectedHardwareType_ == "Moca") || (currentSelectedHardwareType_ == "Espresso") || (currentSelectedHardwareType_ == "MC210")
                    || (currentSelectedHardwareType_ == "MC310") || (currentSelectedHardwareType_ == "MC310S")
                    || (currentSelectedHardwareType_ == "S3110") || (currentSelectedHardwareType_ == "K310")
                    || (currentSelectedHardwareType_ == "RTP2_D300") || (currentSelectedHardwareType_ == "RTP2_D600") || (currentSelectedHardwareType_ == "RTP2_P600")))
                {
                    if (PortHelper.ToNativePort(portRadioButton.Text) == "USB")
                    {
                        groupBoxAddress.Text = "Serial number (SN):";
                    }
                    else
                    {
                        groupBoxAddress.Text = "Address:";
                    }
                }
                else if ((currentSelectedHardwareType_ == "MC-L LS") || (currentSelectedHardwareType_ == "MC-L US")
                     || (currentSelectedHardwareType_ == "MC-L DS") || (currentSelectedHardwareType_ == "MC-LX"))
                {
                    if (PortHelper.ToNativePort(portRadioButton.Text) == "USB")
                    {
                        groupBoxAddress.Text = "Serial number (SN):";
                    }
                    else
                    {
                        groupBoxAddress.Text = "Address:";
                    }
                }
                else if ((currentSelectedHardwareType_ == "MC660") || (currentSelectedHardwareType_ == "MC630"))
                {
                    if (PortHelper.ToNativePort(portRadioButton.Text) == "USB")
                    {
                        groupBoxAddress.Text = "Printer Id:";
                    }
                    else
                    {
                        groupBoxAddress.Text = "Address:";
                    }
                }
                else if (currentSelectedHardwareType_ == "DF8000")
                {
                    groupBoxAddress.Text = "Dual Feeder Id:";
                }
                else
                {
                    groupBoxAddress.Text = "Address:";
                }
                // Reset to 32 on every port change; USB ports with registered serial numbers
                // replace this limit below.
                comboBoxAddress.MaxLength = 32;

                if (PortHelper.ToNativePort(portRadioButton.Text) == "USB")
                {
                    // The box is bound to the serial numbers registered for this hardware type,
                    // and the first one is preselected.
                    var registeredSerialNumbers = PortHelper.GetAllSerialNumbers(currentSelectedHardwareType_);
                    comboBoxAddress.DataSource = registeredSerialNumbers;
                    if (registeredSerialNumbers.Count > 0)
                    {
                        // The limit is the longest serial number without '&', never below 8. E.g.
                        // serials of 10 and 6 characters give 10, and a longer serial containing
                        // '&' is not counted.
                        var maximumLength = 8;
                        foreach (var serialNumber in registeredSerialNumbers)
                        {
                            if (!serialNumber.Contains('&'))
                            {
                                if (serialNumber.Length > maximumLength)
                                {
                                    maximumLength = serialNumber.Length;
                                }
                            }
                        }
                        comboBoxAddress.MaxLength = maximumLength;
                        comboBoxAddress.Text = registeredSerialNumbers[0];
                    }
                    else
                    {
                        comboBoxAddress.Text = "";
                    }
                }
                else
                {
                    // Non-USB ports unbind the list and clear the text.
                    comboBoxAddress.DataSource = null;
                    comboBoxAddress.Text = "";
                }
            }
        }
        #endregion Event handlers


    }
}
