/*
 * Native error record; the message comes back as a raw pointer.
 */
using System;

namespace EncodingSetupPlugin
{
    public struct IntermediateErrorMessage
    {
        public string  pszPortName;
        public IntPtr pszErrorMsg;
    };
}
