/*
 * Maps ILM error codes to message text: IsInRange accepts 14549248 through 14549502, and
 * GetDescription reads errors_ at the code's offset from eError.
 */
namespace WELVIVO.Common
{
    public static class ge_device_ilm_5
    {
        public const int eError = 14549248;
        public const string sError = "ILM error (unspecified)";

        public static bool IsInRange(int error)
        {
            return error >= eError && error < 14549503;
        }

        public static string GetDescription(int error)
        {
            try
            {
                // Only offset 0 has an entry, so any other offset, negative or positive, throws
                // and returns the fallback text.
                return errors_[error - eError].description;
            }
            catch
            {
                return ("unknown error number");
            }
        }

        private static ErrorData[] errors_ = new ErrorData[]
        {
            new ErrorData(eError, sError)
        };
    }
}
