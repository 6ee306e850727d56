/*
 * Managed form of a plug-in error: port name plus message text.
 */
namespace EncodingSetupPlugin
{
    public struct ErrorMessage
    {
        public string  pszPortName;
        public string  pszErrorMsg;
    };
}
