using System;

namespace EncodingSetupPlugin
{
    /// <summary>
    /// Passed by reference straight to the plug-in's encode export.
    /// </summary>
    public struct EncodingData
    {
        public byte EncodingMode;
        public string  pszPortName;
        public string  pszFormatTemplateFile;
        public string  pszFullEncodingString;
        public int     iFieldCount;
        /// <summary>
        /// Points to the field entries, an array of raw pointers; iFieldCount should match the
        /// number of entries.
        /// </summary>
        public IntPtr  pFields;
    };

    /// <summary>
    /// A name and value pair for one field being encoded.
    /// </summary>
    internal struct EncodingFields
    {
        public string pszName;
        public string pszValue;
    };
}
