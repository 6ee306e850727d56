/*
 * Maps driver and port-manager error codes to fixed English messages. Each int constant is paired
 * with a description string, errors_ holds the pairs as ErrorData, IsInRange tests a code against
 * this class's band, and GetDescription searches errors_ for the exact code. The two methods are
 * independent, and all data is static and only read.
 */
namespace WELVIVO.Common
{
    public static class ge_jvc7
    {
        public const int eDriverErrNoMemory = 33554433;
        public const string sDriverErrNoMemory = "not enough memory";
        public const int eDriverErrCxPortManagerBusy = 33554434;
        public const string sDriverErrCxPortManagerBusy = "CX port manager is busy and command cannot be accepted";
        public const int eDriverErrCmdAborted = 33554435;
        public const string sDriverErrCmdAborted = "command has been aborted";
        public const int eDriverErrTimeOut = 33554436;
        public const string sDriverErrTimeOut = "time out";
        public const int eDriverErrNoScsi = 33554437;
        public const string sDriverErrNoScsi = "no SCSI card";
        public const int eDriverErrDllMissing = 33554438;
        public const string sDriverErrDllMissing = "dll of CX port manager could not be loaded";
        /// <summary>
        /// The three invalid-status codes are 0x02010000, 0x02020000 and 0x02030000, while the
        /// first six codes are 0x02000001 through 0x02000006.
        /// </summary>
        public const int eInvalidSRBStatus = 33619968;
        public const string sInvalidSRBStatus = "Invalid SRB status value from CX Port Manager";
        public const int eInvalidHAStatus = 33685504;
        public const string sInvalidHAStatus = "Invalid HA status value from CX Port Manager";
        public const int eInvalidTargetStatus = 33751040;
        public const string sInvalidTargetStatus = "Invalid Target status value from CX Port Manager";

        /// <summary>
        /// At 33620098, that is 0x02010082, this code sits just above eInvalidSRBStatus in value,
        /// though it is listed last in errors_.
        /// </summary>
        public const int eDriverErrNoPrinter = 33620098;
        public const string sDriverErrNoPrinter = "the printer specified by the given port id was not found";

        public static bool IsInRange(int error)
        {
            // 0x02000000 is 33554432 and 0x0203FFFF is 33816575, which is excluded, so every
            // declared code lies inside. Codes between them, such as 33554439, pass this test but
            // have no entry.
            return error >= 0x02000000 && error < 0x0203FFFF;
        }

        /// <summary>
        /// Uses the index of the entry whose code equals error. A code without an entry gives the
        /// index -1, which throws, and the catch returns the fallback text.
        /// </summary>
        public static string GetDescription(int error)
        {
            try
            {
                // The first entry with an equal value is used. For no match, FindIndex returns -1
                // and indexing with it throws.
                return errors_[System.Array.FindIndex(errors_, data => data.value == error)].description;
            }
            catch
            {
                return ("unknown error number");
            }
        }

        /// <summary>
        /// Lookup goes by value, so an entry can sit anywhere in this array.
        /// </summary>
        private static ErrorData[] errors_ = new ErrorData[]
        {
        new ErrorData(eDriverErrNoMemory, sDriverErrNoMemory),
        new ErrorData(eDriverErrCxPortManagerBusy, sDriverErrCxPortManagerBusy),
        new ErrorData(eDriverErrCmdAborted, sDriverErrCmdAborted),
        new ErrorData(eDriverErrTimeOut, sDriverErrTimeOut),
        new ErrorData(eDriverErrNoScsi, sDriverErrNoScsi),
        new ErrorData(eDriverErrDllMissing, sDriverErrDllMissing),
        new ErrorData(eInvalidSRBStatus, sInvalidSRBStatus),
        new ErrorData(eInvalidHAStatus, sInvalidHAStatus),
        new ErrorData(eInvalidTargetStatus, sInvalidTargetStatus),
        new ErrorData(eDriverErrNoPrinter, sDriverErrNoPrinter),
        };
    }

}
