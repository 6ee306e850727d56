using System;

namespace EncodingSetupPlugin
{
    // This intermediate structure is used between the member functions and the managed plugin proxy. 
    // It is preferable over the actual PluginInfoOut because it is blittable and marshalls faster.
    public struct IntermediatePluginInfoOut
    {
        /// <summary>
        /// Field order and types must match the plug-in's output layout exactly, because the
        /// plug-in writes into this struct through a pointer.
        /// </summary>
        public int EncoderPosition;
        public IntPtr pszDescription;
        public bool bCanPrecode;
        public bool bIsThreadSafe;
        public IntPtr pszPluginVersion;
        public IntPtr pszNeedsCEFVersion;
    };
}
