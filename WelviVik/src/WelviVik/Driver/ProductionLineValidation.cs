using System.Collections.Generic;

namespace WelviVik.Driver
{
    /// <summary>
    /// Validates the devices of a production line.
    /// </summary>
    public class ProductionLineValidation
    {
        #region Private Variables
        Dictionary<int, DeviceValidation> validationDevices_ = new Dictionary<int, DeviceValidation>();
        #endregion

        #region Public Properties
        /// <summary>
        /// Callers fill ValidationDevices through the getter, keyed by device id.
        /// </summary>
        public ProductionLineValidation()
        {

        }
        public Dictionary<int,DeviceValidation> ValidationDevices
        {
          get { return validationDevices_; }
          private set { }
        }
        #endregion


        /// <summary>
        /// Check all validated devices of a production line type for being valid
        /// (port_number and port).
        /// </summary>
        /// <returns>true if all are valid.</returns>
        public bool AreDevicesValid()
        {
            // An empty dictionary yields false. Otherwise every entry must have both a valid port
            // number and a valid port.
            bool isValid = false;

            foreach (int deviceId in validationDevices_.Keys)
            {
                DeviceValidation deviceValidation = validationDevices_[deviceId];
                if ((deviceValidation.IsPortNumberValid) && (deviceValidation.IsPortValid))
                {
                    isValid = true;
                }
                else
                {
                    isValid = false;
                    break;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Takes the results from this validation, and copies them into the
        /// production line and its devices.
        /// </summary>
        /// <param name="productionLine">production line object to put results into.</param>
        /// <returns>true if the devices are ready for use.</returns>
        public bool SetDevices(ref ProductionLine productionLine)
        {
            Localization.Localizer localizer = Localization.Localizer.Instance;
            string printerPortTranslation = localizer.GetTranslation(Device.NATIVE_PORT_PRINTER);

            int i = 0;
            // Entries are paired with Devices by enumeration position, not by their int key.
            // Devices must have at least as many entries as the dictionary.
            foreach (KeyValuePair<int, DeviceValidation> kv in validationDevices_)
            {
                DeviceValidation deviceValidation = kv.Value;
                Device device = productionLine.Devices[i];
                device.HardwareType = deviceValidation.HardwareType;
                device.NativePort = deviceValidation.NativePort;
                device.PortNumber = deviceValidation.PortNumber;

                i++;
            }
            // The result is always true once every entry has been copied.
            return true;
        }
    }
} // namespace
