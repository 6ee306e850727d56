/*
 * Loads a native encoding plug-in DLL and calls its stdcall exports through delegates looked up by
 * decorated name. LoadPlugin must run first: it records the DLL's directory and creates the
 * UnmanagedLibrary that every wrapper and Has* check queries. InitializePlugin then sends that
 * directory, a fixed config file name and a version string to PI_info. Outgoing strings are ANSI
 * bytes pinned in a holder kept as a field, and returned strings are read from native pointers as
 * ANSI. Each wrapper catches every exception and returns its default (false, null, -1 or nothing)
 * when the export is missing or the call fails.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using CSLoadLibrary;

namespace EncodingSetupPlugin
{
    internal class NativeEncodingPlugin : IEncodingPlugin, IDisposable
    {
        #region Public Enumerations

        /// <summary>
        /// Values for the StringFormat byte of the plug-in info; InitializePlugin sends esfAnsi
        /// (1), which matches the Encoding.Default bytes PI_info_wrapper builds.
        /// </summary>
        public enum StringFormat : int
        {
            esfAnsi     = 1,
            esfUnicode  = 2
        }

        #endregion

        #region Private Data Members

        /// <summary>
        /// Version string passed to the plug-in as pszCEFVersion during InitializePlugin.
        /// </summary>
        private const string ACEF_VERSION = "5.5.0.6";
        /// <summary>
        /// Only the file name is sent as pszConfigFile; the plug-in directory goes separately as
        /// pszPluginPath.
        /// </summary>
        private const string ENC_PLUGIN_CONFIG = "pi_cfg.ini";

        /// <summary>
        /// Null until LoadPlugin runs; every export lookup goes through it, so wrappers called
        /// earlier end in their catch block and return defaults.
        /// </summary>
        private UnmanagedLibrary unmanagedLibrary_ = null;
        /// <summary>
        /// Kept as a field so the pinned buffers and struct handed to PI_info outlive the call; it
        /// is cleared at the next PI_info_wrapper and disposed in Dispose.
        /// </summary>
        private PinnedObject<BlittablePluginInfoIn> pinnedPluginInfoIn_ = new PinnedObject<BlittablePluginInfoIn>();

        /// <summary>
        /// Directory of the last DLL given to LoadPlugin; sent to the plug-in as its path.
        /// </summary>
        private string pluginDir_;

        #endregion

        #region Public Properties

        public string PluginDir
        {
            get { return pluginDir_; }
        }

        #endregion

        #region Imports

        [DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
        private static extern IntPtr GetModuleHandle(string moduleName);

        #endregion

        #region Private Support Methods
        
        /// <summary>
        /// GetModuleHandle returns zero when the named module is not loaded in this process, so a
        /// non-zero handle confirms the load.
        /// </summary>
        private static bool IsModuleLoaded(string moduleName)
        {    
            IntPtr hModule = GetModuleHandle(moduleName);

            return hModule != IntPtr.Zero;
        }

        #endregion

        #region Public Support Methods

        /// <summary>
        /// The library is null if LoadPlugin never ran, hence the null-conditional call; the pinned
        /// holder exists from construction.
        /// </summary>
        public void Dispose()
        {
            // Dispose objects
            unmanagedLibrary_?.Dispose();
            pinnedPluginInfoIn_.Dispose();
        }

        /// <summary>
        /// Short-circuits: InitializePlugin runs only if LoadPlugin succeeded; the plug-in info it
        /// returns is discarded and only success is reported.
        /// </summary>
        public bool LoadAndInitializePlugin(string modulePath)
        {
            bool result = false;

            PluginInfoOut unused;
            if (LoadPlugin(modulePath) && InitializePlugin(out unused))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Releases any previously loaded library before loading the new one, so one instance wraps
        /// one DLL at a time. Success is judged by GetModuleHandle on the same path.
        /// </summary>
        public bool LoadPlugin(string modulePath)
        {

            if (unmanagedLibrary_ != null)
            {
                unmanagedLibrary_.Dispose();
            }
        
            pluginDir_ = System.IO.Path.GetDirectoryName(modulePath);
            unmanagedLibrary_ = new UnmanagedLibrary(modulePath);

            return IsModuleLoaded(modulePath);
        }

        /// <summary>
        /// Returns the byte count of a list of NUL-terminated strings ended by an empty string,
        /// every terminator included. For bytes A,0,B,0,0 it returns 5; for a leading 0 it returns
        /// 1.
        /// </summary>
        private int GetDoubleTerminatedNullLength(IntPtr ptr)
        {
            int length = 0;
            // Starting true makes a NUL in the first byte end the list at once, treating it as
            // empty.
            bool lastWasNull = true;
            while (true)
            {
                // Post-increment means length already counts the byte just read, so the final NUL
                // is included.
                byte b = Marshal.ReadByte(ptr, length++);
                if (b == (byte)'\0')
                {
                    if (lastWasNull == true)
                    {
                        break;
                    }
                    lastWasNull = true;
                }
                else if (lastWasNull == true)
                {
                    lastWasNull = false;
                }
            }

            return length;
        }

        /// <summary>
        /// Builds the start-up info from PluginDir and the constants; hInstance and pParent stay
        /// zero as struct defaults. Call after LoadPlugin, or PluginDir is null and the path goes
        /// out as an empty string.
        /// </summary>
        public bool InitializePlugin(out PluginInfoOut pluginInfoOut)
        {     
            PluginInfoIn pluginInfoIn = new PluginInfoIn();
            pluginInfoIn.StringFormat = (int)StringFormat.esfAnsi;
            pluginInfoIn.ppFunctionTable = IntPtr.Zero;
            pluginInfoIn.pszCEFVersion = ACEF_VERSION;
            pluginInfoIn.pszPluginPath = PluginDir;
            pluginInfoIn.pszConfigFile = ENC_PLUGIN_CONFIG;

            return PI_info_wrapper(pluginInfoIn, out pluginInfoOut);
        }

        #endregion

        #region IEncodingPlugin Members
      

        #region Delegates

        /// <summary>
        /// The bool returns of these stdcall delegates are marshalled as 4-byte Win32 BOOL by
        /// default.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate bool PI_infoDelegate(
            IntPtr pluginInfoIn,
            ref IntermediatePluginInfoOut pluginInfoOut);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate IntPtr PI_getPortsDelegate();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int PI_encodeDelegate(ref EncodingData encodingData);

        /// <summary>
        /// Declared returning a pointer, but PI_showSettingsDlg_wrapper ignores the value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate IntPtr PI_showSettingsDlgDelegate(IntPtr hwndParent);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate void PI_showTestDlgDelegate(IntPtr hwndParent, string portName);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate void PI_cfgFormatTemplateDlgDelegate(IntPtr hwndParent, string templateFileName);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate void PI_unloadDelegate();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate void PI_uninstallDelegate();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate bool PI_getLastErrorDelegate(
            ref IntermediateErrorMessage errorMessage);

        #endregion

        /// <summary>
        /// Converts the managed info into a blittable struct of raw pointers, calls PI_info with
        /// its pinned address, and on success converts the reply's string pointers. Returns false
        /// if the export is missing, the plug-in reports failure, or anything throws.
        /// </summary>
        public bool PI_info_wrapper(PluginInfoIn pluginInfoIn, out PluginInfoOut pluginInfoOut)
        {
            bool result = false;
            pluginInfoOut = new PluginInfoOut();

            try
            {
                // The decorated stdcall name encodes 8 bytes of arguments, the two pointers on
                // 32-bit.
                PI_infoDelegate PI_info = unmanagedLibrary_.GetUnmanagedFunction<PI_infoDelegate>("_PI_info@8");

                if (PI_info != null)
                {
                    // Reset before the new buffers for this call are added.
                    pinnedPluginInfoIn_.Clear();
                    BlittablePluginInfoIn blittablePluginInfoIn = new BlittablePluginInfoIn();

                    blittablePluginInfoIn.StringFormat = pluginInfoIn.StringFormat;

                    // Add null character and pin strings
                    blittablePluginInfoIn.pszPluginPath = pinnedPluginInfoIn_.AddPinnedObject(Encoding.Default.GetBytes(pluginInfoIn.pszPluginPath + '\0' ));
                    // Appending '\0' before encoding gives the native side a terminated char*
                    // string; a null input becomes an empty string, since null + '\0' is "\0".
                    blittablePluginInfoIn.pszConfigFile = pinnedPluginInfoIn_.AddPinnedObject(Encoding.Default.GetBytes(pluginInfoIn.pszConfigFile + '\0'));
                    blittablePluginInfoIn.ppFunctionTable = pluginInfoIn.ppFunctionTable;
                    blittablePluginInfoIn.pszCEFVersion = pinnedPluginInfoIn_.AddPinnedObject(Encoding.Default.GetBytes(pluginInfoIn.pszCEFVersion + '\0'));
                    blittablePluginInfoIn.hInstance = pluginInfoIn.hInstance;
                    blittablePluginInfoIn.pParent = pluginInfoIn.pParent;

                    // The completed struct goes into the holder, whose Pointer is passed below as
                    // the struct's native address.
                    pinnedPluginInfoIn_.ManagedObject = blittablePluginInfoIn;

                    IntermediatePluginInfoOut intermediatePluginInfoOut = new IntermediatePluginInfoOut();
                    // The reply struct is filled in place through ref; its strings stay native
                    // pointers until converted.
                    result = PI_info(pinnedPluginInfoIn_.Pointer, ref intermediatePluginInfoOut);
                    
                    if (result)
                    {
                        // Only a successful call is converted; on failure pluginInfoOut keeps its
                        // empty default.
                        _ConvertPluginInfoOut(intermediatePluginInfoOut, ref pluginInfoOut);
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Returns the plug-in's port names, or null if the export is missing, returns a zero
        /// pointer, or anything throws.
        /// </summary>
        public string[] PI_getPorts_wrapper()
        {
            string[] result = null;

            try
            {
                PI_getPortsDelegate PI_getPorts = unmanagedLibrary_.GetUnmanagedFunction<PI_getPortsDelegate>("_PI_getPorts@0");
                IntPtr result_ptr = IntPtr.Zero;

                if (PI_getPorts != null)
                {
                    result_ptr = PI_getPorts();
                  
                    // Convert result_ptr to a null-terminated string..
                    if (result_ptr != IntPtr.Zero)
                    {
                        // Length covers the terminators too, e.g. 5 for A,0,B,0,0.
                        int length = GetDoubleTerminatedNullLength(result_ptr);
                        if (length > 0)
                        {
                            byte[] nameByteArray = new byte[length];
                            Marshal.Copy(result_ptr, nameByteArray, 0, nameByteArray.Length);
                            // Port names are decoded with the system ANSI code page, as the
                            // strings sent to the plug-in are encoded.
                            string names = Encoding.Default.GetString(nameByteArray, 0, nameByteArray.Length);
                            // Splitting on NUL with RemoveEmptyEntries drops the terminators:
                            // A,0,B,0,0 gives {"A","B"}, and a lone 0 gives an empty array.
                            result = names.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Returns the plug-in's result code, or -1 when the export is missing or the call throws;
        /// encodingData is passed by ref so the native side receives its address.
        /// </summary>
        public int PI_encode_wrapper(ref EncodingData encodingData)
        {
            int result = -1;

            try
            {
                PI_encodeDelegate PI_encode = unmanagedLibrary_.GetUnmanagedFunction<PI_encodeDelegate>("_PI_encode@4");

                if (PI_encode != null)
                {
                    result = PI_encode(ref encodingData);
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        private PI_showSettingsDlgDelegate GetPI_showSettingsDlgDelegate()
        {
           return unmanagedLibrary_.GetUnmanagedFunction<PI_showSettingsDlgDelegate>("_PI_showSettingsDlg@4");
        }

        /// <summary>
        /// Looks the export up anew on each call; unlike the wrappers it has no try block, so it
        /// needs LoadPlugin to have run first.
        /// </summary>
        public bool HasSettingsDialog()
        {
            return GetPI_showSettingsDlgDelegate() != null; 
        }

        /// <summary>
        /// The pointer the native dialog function returns is discarded.
        /// </summary>
        public void PI_showSettingsDlg_wrapper(IntPtr parentWindowHandle)
        {
            try
            {
                PI_showSettingsDlgDelegate PI_showSettingsDlg = GetPI_showSettingsDlgDelegate();

                if (PI_showSettingsDlg != null)
                {
                    PI_showSettingsDlg(parentWindowHandle);
                }
            }
            catch (Exception)
            {
            }
        }

        private PI_showTestDlgDelegate GetPI_showTestDlgDelegate()
        {
            return unmanagedLibrary_.GetUnmanagedFunction<PI_showTestDlgDelegate>("_PI_showTestDlg@8");
        }

        public bool HasTestDialog()
        {
            return GetPI_showTestDlgDelegate() != null;
        }

        /// <summary>
        /// portName goes through default delegate string marshalling, an ANSI char* on Windows.
        /// </summary>
        public void PI_showTestDlg_wrapper(IntPtr parentWindowHandle, string portName)
        {
            try
            {
                PI_showTestDlgDelegate PI_showTestDlg = GetPI_showTestDlgDelegate();

                if (PI_showTestDlg != null)
                {
                    PI_showTestDlg(parentWindowHandle, portName);
                }
            }
            catch (Exception)
            {
            }
        }

        private PI_cfgFormatTemplateDlgDelegate GetPI_cfgFormatTemplateDlg()
        {
            return unmanagedLibrary_.GetUnmanagedFunction<PI_cfgFormatTemplateDlgDelegate>("_PI_cfgFormatTemplateDlg@8");
        }

        public bool HasFormatTemplateDialog()
        {
            return GetPI_cfgFormatTemplateDlg() != null;
        }

        public void PI_cfgFormatTemplateDlg_wrapper(IntPtr parentWindowHandle, string templateFileName)
        {
            try
            { 
                PI_cfgFormatTemplateDlgDelegate PI_cfgFormatTemplateDlg
                    = GetPI_cfgFormatTemplateDlg();

                if (PI_cfgFormatTemplateDlg != null)
                {
                    PI_cfgFormatTemplateDlg(parentWindowHandle, templateFileName);
                }
            }
            catch (Exception)
            {
            }
        }

        private PI_unloadDelegate GetPI_unloadDelegate()
        {
            return unmanagedLibrary_.GetUnmanagedFunction<PI_unloadDelegate>("_PI_unload@0");
        }

        public bool HasUnload()
        {
            return GetPI_unloadDelegate() != null;
        }

        /// <summary>
        /// Does not release the DLL itself; that happens in Dispose or the next LoadPlugin.
        /// </summary>
        public void PI_unload_wrapper()
        {
            try
            {
                PI_unloadDelegate PI_unload = GetPI_unloadDelegate();

                if (PI_unload != null)
                {
                    PI_unload();
                }
            }
            catch (Exception)
            {
            }
        }

        private PI_uninstallDelegate GetPI_uninstallDelegate()
        {
            return unmanagedLibrary_.GetUnmanagedFunction<PI_uninstallDelegate>("_PI_uninstall@0");
        }

        public bool HasUninstall()
        {
            return GetPI_uninstallDelegate() != null;
        }

        public void PI_uninstall_wrapper()
        {
            try
            {
                PI_uninstallDelegate PI_uninstall = GetPI_uninstallDelegate();

                if (PI_uninstall != null)
                {
                    PI_uninstall();
                }
            }
            catch (Exception)
            {
            }
        }

        private PI_getLastErrorDelegate GetPI_getLastErrorDelegate()
        {
            return unmanagedLibrary_.GetUnmanagedFunction<PI_getLastErrorDelegate>("_PI_getLastError@4");
        }

        public bool HasGetLastError()
        {
            return GetPI_getLastErrorDelegate() != null;
        }

        /// <summary>
        /// Sends the caller's port name and, only when the plug-in returns true, copies back the
        /// message read as ANSI; otherwise errorMessage is left untouched. A zero message pointer
        /// yields a null string.
        /// </summary>
        public bool PI_getLastError_wrapper(ref ErrorMessage errorMessage)
        {
            bool result = false;

            try
            {
                PI_getLastErrorDelegate PI_getLastError = GetPI_getLastErrorDelegate();

                if (PI_getLastError != null)
                {
                    IntermediateErrorMessage tempErrorMessage = new IntermediateErrorMessage();
                    tempErrorMessage.pszPortName = errorMessage.pszPortName;

                    result = PI_getLastError(ref tempErrorMessage);
                    if (result == true)
                    {
                        errorMessage.pszErrorMsg = Marshal.PtrToStringAnsi(tempErrorMessage.pszErrorMsg);
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Copies the scalar fields and reads each string pointer as ANSI text; a zero pointer
        /// gives a null string. The native strings are not freed here.
        /// </summary>
        private void _ConvertPluginInfoOut(IntermediatePluginInfoOut intermediatePluginInfoOut, ref PluginInfoOut pluginInfoOut)
        {
            pluginInfoOut.EncoderPosition = intermediatePluginInfoOut.EncoderPosition;
            pluginInfoOut.pszDescription = Marshal.PtrToStringAnsi(intermediatePluginInfoOut.pszDescription);
            pluginInfoOut.bCanPrecode = intermediatePluginInfoOut.bCanPrecode;
            pluginInfoOut.bIsThreadSafe = intermediatePluginInfoOut.bIsThreadSafe;
            pluginInfoOut.pszPluginVersion = Marshal.PtrToStringAnsi(intermediatePluginInfoOut.pszPluginVersion);
            pluginInfoOut.pszNeedsCEFVersion = Marshal.PtrToStringAnsi(intermediatePluginInfoOut.pszNeedsCEFVersion);
        }

        #endregion
    }
}
