/*
 * Managed plug-in start-up data; PI_info_wrapper converts its strings into ANSI buffers for the
 * native call.
 */
using System;

namespace EncodingSetupPlugin
{
    public struct PluginInfoIn
    {
        public byte StringFormat;
        public string pszPluginPath;
        public string pszConfigFile;
        public IntPtr ppFunctionTable;
        public string pszCEFVersion;
        public IntPtr hInstance;
        public IntPtr pParent;
    };
}
