/*
 * Checks the add-printer wizard's inputs and reports problems as a ValidationResult that holds an
 * error code, a message and a warning flag. The Validators methods cover the chosen device kinds,
 * each active device's port address and the printer name. Each returns NO_ERROR or one specific
 * code, and ValidateConnections passes each active device to ValidateConnection.
 * ValidationError.ShowError turns any result into a localized message box, with a Yes/No choice
 * when the result is a warning.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using WelviVik.Driver;
using WelviVik.Helper;
using WelviVik.Localization;


namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    /// <summary>
    /// This class provides validators for the Printer Wizard.
    /// Before the device configuration is applied, these methods should be called to ensure the configuration
    /// is valid.
    /// </summary>
    class Validators
    {
        /// <summary>
        /// Shared text for malformed addresses, used by every wrong-address branch in
        /// ValidateConnection.
        /// </summary>
        private const string INVALID_ADDRESS = "Invalid address.";

        /// <summary>
        /// Validates whether the current selection will result in a valid device line configuration.
        /// If no valid device line configuration could be found, an error is returned.
        /// </summary>
        public static ValidationResult ValidateDeviceKinds(IList<string> productionLineTypeDisplayNames)
        {
            ValidationResult result = new ValidationResult();
            // A non-empty list of resulting line types passes and an empty one fails; the message
            // is set only on failure, and its \r breaks the line inside the message box.
            result.errorCode = productionLineTypeDisplayNames.Count > 0 ? 
                ValidationResult.ErrorCode.NO_ERROR : 
                ValidationResult.ErrorCode.DEVICE_KINDS_NO_RESULTING_PRODUCTION_LINE_TYPES;
            if (result.errorCode != ValidationResult.ErrorCode.NO_ERROR)
                result.message = "The selection does not result in a valid device line configuration.\rPlease change the selection.";
            return result;
        }


        /// <summary>
        /// Validates the group of devices.
        /// </summary>
        public static ValidationResult ValidateConnections(DeviceGroup deviceGroup)
        {
            // A new result starts as NO_ERROR, so a group with no active devices, or with
            // deviceCount 0, passes.
            ValidationResult result = new ValidationResult();
            // Only the first deviceGroupInfo.deviceCount entries are visited, and inactive devices
            // are skipped; the loop stops at the first failing device, and that device's result is
            // returned.
            for (int i = 0; i < deviceGroup.deviceGroupInfo.deviceCount; ++i)
            {
                Device device = deviceGroup.devices[i];
                if (device.IsActive)
                {
                    result = ValidateConnection(device);
                    if (result.errorCode != ValidationResult.ErrorCode.NO_ERROR)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Validates one printer device.
        /// </summary>
        public static ValidationResult ValidateConnection(Device device)
        {
            ValidationResult result = new ValidationResult();
            // This default message stays on the result even on success paths, where only errorCode
            // matters.
            result.message = "Please enter a valid address.";

            string port = device.NativePort;
            // With no address entered, the return value of HasPortNumber decides, using the
            // hardware type looked up from the display name: a port that takes no address passes,
            // and one that needs an address fails with CONNECTION_EMPTY_ADDRESS.
            if (string.IsNullOrEmpty(device.PortNumber))
            {
                bool hasPortNumber;
                if (!Device.HasPortNumber(DeviceInfos.Instance.GetHardwareTypeFromDisplayName(
                    device.HardwareTypeDisplayName), port, out hasPortNumber))
                {
                    result.errorCode = ValidationResult.ErrorCode.NO_ERROR;
                    return result;
                }
                else
                {
                    result.errorCode = ValidationResult.ErrorCode.CONNECTION_EMPTY_ADDRESS;
                    result.message = "The address may not be empty.";
                    return result;
                }
            }

            // For USB and COM a digits-only address passes, for example "3" but not "3a"; the
            // three MC-L hardware types pass with any text, and the check uses HardwareType, not
            // the display name.
            if (port == "USB" || port == "COM")
            {
                // check that port is a number;
                if (device.PortNumber.All(char.IsDigit) || device.HardwareType == "MC-L LS" || device.HardwareType == "MC-L US" || device.HardwareType == "MC-L DS")
                    result.errorCode = ValidationResult.ErrorCode.NO_ERROR;
                else
                {
                    result.errorCode = ValidationResult.ErrorCode.CONNECTION_WRONG_ADDRESS;
                    result.message = INVALID_ADDRESS;
                }
            }
            else if (port == "LAN")
            {
                // check ip address
                IPAddress address;
                if (IPAddress.TryParse(device.PortNumber, out address))
                    result.errorCode = ValidationResult.ErrorCode.NO_ERROR;
                else
                {
                    result.errorCode = ValidationResult.ErrorCode.CONNECTION_WRONG_ADDRESS;
                    result.message = INVALID_ADDRESS;
                }
            }
            else
            {
                // A non-empty address on any other native port is always rejected.
                result.errorCode = ValidationResult.ErrorCode.CONNECTION_WRONG_ADDRESS;
                result.message = INVALID_ADDRESS;
            }
            return result;
        }

        public static ValidationResult ValidatePrinterName(string printerName)
        {
            ValidationResult result = new ValidationResult();
            // Only the exact empty string is caught here, and it reuses
            // PRINTER_NAME_ALREADY_EXISTS with its own message, so callers can tell the two cases
            // apart only by message text.
            if (printerName == "")
            {
                result.message = "The printer name is empty.";
                result.errorCode = ValidationResult.ErrorCode.PRINTER_NAME_ALREADY_EXISTS;
                return result;
            }

            result.message = "The printer name already exists.";
            // The message is set before the check, but it only matters when the helper reports the
            // name as already taken.
            result.errorCode = PrinterWizardHelper.Instance.IsPrinterNameExisting(printerName) ?
                ValidationResult.ErrorCode.PRINTER_NAME_ALREADY_EXISTS :
                ValidationResult.ErrorCode.NO_ERROR;
            return result;
        }
    }

    public class ValidationError
    {
        /// <summary>
        /// The stored message and the title are passed through the localizer as lookup text; a
        /// warning adds the translated "Continue anyway?" line and Yes/No buttons, so the caller
        /// should go on only on DialogResult.Yes, while an error shows OK with an error icon.
        /// </summary>
        public static DialogResult ShowError(ValidationResult validationResult, string title)
        {
            string message = Localizer.Instance.GetTranslation(validationResult.message);

            return MessageBox.Show(
                validationResult.isWarning ?
                message + "\r" + Localizer.Instance.GetTranslation("Continue anyway?") :
                message,
                Localizer.Instance.GetTranslation(title),
                validationResult.isWarning ? MessageBoxButtons.YesNo : MessageBoxButtons.OK,
                validationResult.isWarning ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
        }
    }

    public class ValidationResult
    {
        public enum ErrorCode
        {
            NO_ERROR,
            DEVICE_KINDS_NO_RESULTING_PRODUCTION_LINE_TYPES,
            CONNECTION_WRONG_ADDRESS,
            CONNECTION_EMPTY_ADDRESS,
            PRINTER_NAME_ALREADY_EXISTS
        };
        /// <summary>
        /// NO_ERROR is the enum's first member and so its default value, which means a new
        /// ValidationResult counts as passing until a code is set.
        /// </summary>
        public ErrorCode errorCode;
        public string message = "";
        /// <summary>
        /// Switches ShowError between an error box and a continue-or-cancel warning.
        /// </summary>
        public bool isWarning = false;
    }
}
