/*
 * Maps numeric laminator-style fault codes (card jams, film supply, heaters, encoders) to fixed
 * English messages. Each fault is a pair of public constants: an int code and its text, and
 * errors_ joins each pair into one ErrorData entry. IsInRange answers only whether a code falls in
 * this class's numeric band, and GetDescription searches errors_ for that exact code. The two
 * methods do not call each other, so a code can pass IsInRange and still get the fallback text.
 * Both methods read only static data built at type initialization and change no state.
 */
namespace WELVIVO.Common
{
    public static class ge_device_ilm_8
    {
        /// <summary>
        /// Codes run from 14549072 to 14549117 but not contiguously: 14549083–14549087 and
        /// 14549106–14549116 have no constant and no entry, so GetDescription returns the fallback
        /// for them.
        /// </summary>
        public const int eCardJamFeedOutlet = 14549072;
        public const string sCardJamFeedOutlet = "Card Jam(Near feed inlet)";
        public const int eCardJamLaminator = 14549073;
        public const string sCardJamLaminator = "Card Jam(Inside of the printer)";
        public const int eCardJamOutlet = 14549074;
        public const string sCardJamOutlet = "Card Jam (Near feed outlet)";
        public const int eUpperFilmRunningOut = 14549075;
        public const string sUpperFilmRunningOut = "Upper side film is running out.";
        public const int eLowerFilmRunningOut = 14549076;
        public const string sLowerFilmRunningOut = "Lower side film is running out.";
        public const int eNoUpperFilm = 14549077;
        public const string sNoUpperFilm = "Upper film cannot be detected.(running out or damage)";
        public const int eNoLowerFilm = 14549078;
        public const string sNoLowerFilm = "Lower film cannot be detected. (running out or damage)";
        public const int eNoUpperFilmMark = 14549079;
        public const string sNoUpperFilmMark = "Film mark of upper film cannot be detected.";
        public const int eNoLowerFilmMark = 14549080;
        public const string sNoLowerFilmMark = "Film mark of lower film cannot be detected.";
        public const int eFrontDoorOpened = 14549081;
        public const string sFrontDoorOpened = "The front door is opened.";
        public const int eNoCassette = 14549082;
        public const string sNoCassette = "There is no cassette.";
        public const int eThermostatBroken = 14549088;
        public const string sThermostatBroken = "Wire of a thermostat is broken";
        public const int eOverheatUpperHR = 14549089;
        public const string sOverheatUpperHR = "Overheat of upper heat roller";
        public const int eOverheatLowerHR = 14549090;
        public const string sOverheatLowerHR = "Overheat of lower heat roller";
        public const int eOverheatUpperInside = 14549091;
        public const string sOverheatUpperInside = "Overheat of upper heat inside";
        public const int eOverheatLowerInside = 14549092;
        public const string sOverheatLowerInside = "Overheat of lower heat inside";
        public const int eUpperHeaterError = 14549093;
        public const string sUpperHeaterError = "Upper heater error";
        public const int eLowerHeaterError = 14549094;
        public const string sLowerHeaterError = "Lower heater error";
        public const int eUpperHRThermistorError = 14549095;
        public const string sUpperHRThermistorError = "Wire of upper heat roller thermistor is broken.";
        public const int eLowerHRThermistorError = 14549096;
        public const string sLowerHRThermistorError = "Wire of lower heat roller thermistor is broken.";
        /// <summary>
        /// The two Obsolete_ codes are still listed in errors_, so GetDescription still returns
        /// their text.
        /// </summary>
        public const int eObsolete_UpperHRTemperatur = 14549097;
        public const string sObsolete_UpperHRTemperatur = "Setting error of upper heat roller temperature.";
        public const int eObsolete_LowerHRTemperatur = 14549098;
        public const string sObsolete_LowerHRTemperatur = "Setting error of lower heat roller temperature.";
        public const int eUpperHRCAMError = 14549099;
        public const string sUpperHRCAMError = "Upper heat roller CAM error";
        public const int eLowerHRCAMError = 14549100;
        public const string sLowerHRCAMError = "Lower heat roller CAM error";
        public const int eOverCool = 14549101;
        public const string sOverCool = "Over Cool";
        public const int eSupplySideEncoderUpperFilm = 14549102;
        public const string sSupplySideEncoderUpperFilm = "Supply side encoder error of upper film";
        public const int eSupplySideEncoderLowerFilm = 14549103;
        public const string sSupplySideEncoderLowerFilm = "Supply side encoder error of lower film";
        public const int eTakeUpSideEncoderUpperFilm = 14549104;
        public const string sTakeUpSideEncoderUpperFilm = "Take up side encoder error of upper film";
        public const int eTakeUpSideEncoderLowerFilm = 14549105;
        public const string sTakeUpSideEncoderLowerFilm = "Take up side encoder error of lower film";
        public const int eOtherError = 14549117;
        public const string sOtherError = "Other Error";
        /// <summary>
        /// Lets a caller pick this class's table before asking it for a description.
        /// </summary>
        public static bool IsInRange(int error)
        {
            // 0x00DE0000 is 14548992 and the upper bound is exclusive, so the accepted codes are
            // 14548992 through 14549246. Every code declared above lies inside, for example
            // 14549072 is 14548992 plus 80. ilm_5's band starts at 14549248, so the two bands do
            // not overlap and 14549247 belongs to neither.
            return error >= 0x00DE0000 && error < 0x00DE00FF;
        }
        /// <summary>
        /// The index is that of the entry whose code equals error. A code without an entry gives
        /// the index -1, which throws, and the catch returns the fallback text.
        /// </summary>
        public static string GetDescription(int error)
        {
            try
            {
                // FindIndex scans the array in order and returns the first entry whose value
                // matches, so if a code were listed twice the earlier entry's text would win. A
                // missing code gives -1, and errors_[-1] throws.
                return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
            }
            catch
            {
                return "unknown error number";
            }
        }
        /// <summary>
        /// Lookup goes by value, not by position, so the order of entries does not matter. A new
        /// constant gets a description only once a matching entry is added here.
        /// </summary>
        private static ErrorData[] errors_ = new ErrorData[] {
            new ErrorData(eCardJamFeedOutlet, sCardJamFeedOutlet),
            new ErrorData(eCardJamLaminator, sCardJamLaminator),
            new ErrorData(eCardJamOutlet, sCardJamOutlet),
            new ErrorData(eUpperFilmRunningOut, sUpperFilmRunningOut),
            new ErrorData(eLowerFilmRunningOut, sLowerFilmRunningOut),
            new ErrorData(eNoUpperFilm, sNoUpperFilm),
            new ErrorData(eNoLowerFilm, sNoLowerFilm),
            new ErrorData(eNoUpperFilmMark, sNoUpperFilmMark),
            new ErrorData(eNoLowerFilmMark, sNoLowerFilmMark),
            new ErrorData(eFrontDoorOpened, sFrontDoorOpened),
            new ErrorData(eNoCassette, sNoCassette),
            new ErrorData(eThermostatBroken, sThermostatBroken),
            new ErrorData(eOverheatUpperHR, sOverheatUpperHR),
            new ErrorData(eOverheatLowerHR, sOverheatLowerHR),
            new ErrorData(eOverheatUpperInside, sOverheatUpperInside),
            new ErrorData(eOverheatLowerInside, sOverheatLowerInside),
            new ErrorData(eUpperHeaterError, sUpperHeaterError),
            new ErrorData(eLowerHeaterError, sLowerHeaterError),
            new ErrorData(eUpperHRThermistorError, sUpperHRThermistorError),
            new ErrorData(eLowerHRThermistorError, sLowerHRThermistorError),
            new ErrorData(eObsolete_UpperHRTemperatur, sObsolete_UpperHRTemperatur),
            new ErrorData(eObsolete_LowerHRTemperatur, sObsolete_LowerHRTemperatur),
            new ErrorData(eUpperHRCAMError, sUpperHRCAMError),
            new ErrorData(eLowerHRCAMError, sLowerHRCAMError),
            new ErrorData(eOverCool, sOverCool),
            new ErrorData(eSupplySideEncoderUpperFilm, sSupplySideEncoderUpperFilm),
            new ErrorData(eSupplySideEncoderLowerFilm, sSupplySideEncoderLowerFilm),
            new ErrorData(eTakeUpSideEncoderUpperFilm, sTakeUpSideEncoderUpperFilm),
            new ErrorData(eTakeUpSideEncoderLowerFilm, sTakeUpSideEncoderLowerFilm),
            new ErrorData(eOtherError, sOtherError),
        };
    }
}
