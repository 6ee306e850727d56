/*
 * Declares kernel32 entry points for loading a native library at run time, finding an exported
 * function in it by name, and unloading it again.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace WELVIVO.Common
{
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
    }
}
