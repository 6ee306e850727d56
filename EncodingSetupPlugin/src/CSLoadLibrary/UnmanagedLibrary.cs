using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using WelviVik.Logging;

namespace CSLoadLibrary
{
    /// <summary>
    /// One native library loaded with kernel32 LoadLibrary; its exports are handed out as delegates.
    /// </summary>
    public sealed class UnmanagedLibrary : IDisposable
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern IntPtr GetProcAddress(IntPtr module, string procName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr module);

        private IntPtr module_;

        /// <summary>
        /// Throws a Win32Exception (with the system's error code) when the library can't be loaded.
        /// </summary>
        public UnmanagedLibrary(string fileName)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            module_ = LoadLibrary(fileName);
            if (module_ == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), fileName);
            }
        }

        /// <summary>
        /// The export as a delegate of type TDelegate, or null when the library has no such export.
        /// </summary>
        public TDelegate GetUnmanagedFunction<TDelegate>(string functionName) where TDelegate : class
        {
            IntPtr function = GetProcAddress(module_, functionName);
            if (function == IntPtr.Zero)
            {
                return null;
            }
            return Marshal.GetDelegateForFunctionPointer(function, typeof(TDelegate)) as TDelegate;
        }

        public void Dispose()
        {
            if (module_ != IntPtr.Zero)
            {
                FreeLibrary(module_);
                module_ = IntPtr.Zero;
            }
        }
    }
}
