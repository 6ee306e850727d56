/*
 * Managed plug-in description filled by PI_info_wrapper from the native reply's ANSI string
 * pointers.
 */
namespace EncodingSetupPlugin
{
    public struct PluginInfoOut
    {
        public int EncoderPosition;
        public string pszDescription;
        public bool bCanPrecode;
        public bool bIsThreadSafe;
        public string pszPluginVersion;
        public string pszNeedsCEFVersion;
    };
}
