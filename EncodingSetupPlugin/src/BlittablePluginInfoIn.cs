using System;

namespace EncodingSetupPlugin
{
    // The default marshalling of char* in the BlittablePluginInfoIn struct was
    // failing, this is a work-around
    public struct BlittablePluginInfoIn
    {
        /// <summary>
        /// Only the first byte of the format value is kept, so values must fit in a byte.
        /// </summary>
        public byte StringFormat;
        /// <summary>
        /// Pointers to pinned, null-terminated byte arrays in the system ANSI code page.
        /// </summary>
        public IntPtr pszPluginPath;
        public IntPtr pszConfigFile;
        public IntPtr ppFunctionTable;
        public IntPtr pszCEFVersion;
        public IntPtr hInstance;
        public IntPtr pParent;
    };
}
