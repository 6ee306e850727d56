/*
 * Maps dual-feeder status codes (drawer, flipper, sensor and command failures) to fixed English
 * messages. Each int constant is paired with an s-prefixed string, and errors_ joins each pair
 * into one ErrorData entry. IsInRange checks only whether a code falls in this class's numeric
 * band, and GetDescription searches errors_ for that exact code, so they can be called in either
 * order. All data is static and is read, never modified, after type initialization.
 */
namespace WELVIVO.Common
{
    public static class ge_dual_feeder
    {
        /// <summary>
        /// eUnknownError also serves as the lower bound in IsInRange.
        /// </summary>
        public const int eUnknownError = 770000;
        public const string sUnknownError = "USB file operation error";
        public const int eCommandError = 770001;
        public const string sCommandError = "Command error";
        public const int eParameterError = 770002;
        public const string sParameterError = "Parameter error";
        public const int eNbParameterError = 770003;
        public const string sNbParameterError = "Nb Parameter error";
        public const int eFlashError = 770004;
        public const string sFlashError = "Flash error";
        public const int eManualInsertionError = 770005;
        public const string sManualInsertionError = "Manual insertion failed";
        public const int eAbsentOptionError = 770006;
        public const string sAbsentOptionError = "Absent option error";
        public const int eSensorError = 770007;
        public const string sSensorError = "Sensor error";
        public const int eTopDrawerEmpty = 770008;
        public const string sTopDrawerEmpty = "Top Drawer is empty";
        public const int eBottomDrawerEmpty = 770009;
        public const string sBottomDrawerEmpty = "Bottom Drawer is empty";
        public const int eFlipperRotationError = 770010;
        public const string sFlipperRotationError = "Flipper rotation error";
        public const int eFlipperOutputCardError = 770011;
        public const string sFlipperOutputCardError = "Card ejecting from flipper failed";
        public const int eFeedingOrFlipperInputCardError = 770012;
        public const string sFeedingOrFlipperInputCardError = "Card loading in the flipper failed";
        /// <summary>
        /// No constant or entry exists for 770013, so that code passes IsInRange but gets the
        /// fallback text.
        /// </summary>
        public const int eCardPresentAtPrinterInput = 770014;
        public const string sCardPresentAtPrinterInput = "Card ejected from dual feeder, but not loaded from the next device";
        public const int eHardwareError = 770015;
        public const string sHardwareError = "General hardware error";
        public const int eDrawersEmpty = 770016;
        public const string sDrawersEmpty = "Drawers are empty";

        public static bool IsInRange(int error)
        {
            // The upper bound is exclusive, so accepted codes are 770000 through 770098. Only
            // 770000–770012 and 770014–770016 have entries, and any other accepted code gets the
            // fallback text.
            return error >= eUnknownError && error < 770099;
        }

        /// <summary>
        /// The index is that of the entry whose code equals error, so 770014 gives
        /// sCardPresentAtPrinterInput. A code without an entry gives the index -1, which throws,
        /// and the catch returns the fallback text.
        /// </summary>
        public static string GetDescription(int error)
        {
            try
            {
                // The search is linear and stops at the first matching value, so the cost grows
                // with the table and duplicate codes would resolve to the earlier entry.
                return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
            }
            catch
            {
                return ("unknown error number");
            }
        }

        /// <summary>
        /// Entries are matched by value, so their order is free. A code declared above but left out
        /// here would always get the fallback text.
        /// </summary>
        private static ErrorData[] errors_ = new ErrorData[]
        {
        new ErrorData(eUnknownError, sUnknownError),
        new ErrorData(eCommandError, sCommandError),
        new ErrorData(eParameterError, sParameterError),
        new ErrorData(eNbParameterError, sNbParameterError),
        new ErrorData(eFlashError, sFlashError),
        new ErrorData(eManualInsertionError, sManualInsertionError),
        new ErrorData(eAbsentOptionError, sAbsentOptionError),
        new ErrorData(eSensorError, sSensorError),
        new ErrorData(eTopDrawerEmpty, sTopDrawerEmpty),
        new ErrorData(eBottomDrawerEmpty, sBottomDrawerEmpty),
        new ErrorData(eFlipperRotationError, sFlipperRotationError),
        new ErrorData(eFlipperOutputCardError, sFlipperOutputCardError),
        new ErrorData(eFeedingOrFlipperInputCardError, sFeedingOrFlipperInputCardError),
        new ErrorData(eCardPresentAtPrinterInput, sCardPresentAtPrinterInput),
        new ErrorData(eHardwareError, sHardwareError),
        new ErrorData(eDrawersEmpty, sDrawersEmpty),
        };
    }
}
