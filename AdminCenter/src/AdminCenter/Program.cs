/*
 * Starts the application. Main takes an optional remote IP argument, opens the log and installs
 * exception dialogs. In local mode only, it hands over to an already running instance; otherwise
 * RunAdminCenter does the work. RunAdminCenter takes a named mutex and waits for the driver,
 * letting the user retry with another address in remote mode. It then reads the global options
 * XML, sets the language through SetLocalization, checks the password and runs the main form.
 * SdkHelper.remoteAddress decides between local and remote behaviour. Any exception that escapes
 * this path reaches the catch in Main, which shows it in a message box.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using WELVIVO;
using WELVIVO.Common;

using WelviVik.Driver;
using WelviVik.Localization;
using WelviVik.Logging;
using WelviVik.Settings;

using Utils;
using AdminCenter.UI;

namespace AdminCenter
{
    internal static class Program
    {
        /// <summary>
        /// The mutex is named after the assembly's full name, so every process running this same
        /// assembly identity looks up the same mutex.
        /// </summary>
        private static readonly String MUTEX_NAME = Assembly.GetExecutingAssembly().FullName;
        /// <summary>
        /// Shared by CheckUniqueInstance, which only opens an existing mutex, and RunAdminCenter,
        /// which creates and later releases it.
        /// </summary>
        private static Mutex acSingleton = null;
        /// <summary>
        /// Uses a fixed text binding, so this message can be shown before SetLocalization has run.
        /// </summary>
        private static LocalizationBinding msgMissingGlobalOption = Localizer.Instance.CreateStaticTextBinding("global_options.xml is missing!");
        #region P/Invoke
        /// <summary>
        /// Win32 calls that let CheckUniqueInstance restore an existing instance's minimized window
        /// and bring it to the front.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool IsIconic(IntPtr hWnd);
        #endregion

        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        /// <summary>
        /// Win32 show command that activates a minimized window and restores its earlier size and
        /// position.
        /// </summary>
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                IPAddress address = null;

                if (args.Length > 0 && IPAddress.TryParse(args[0], out address) && !IPAddress.IsLoopback(address))
                {
                    SdkHelper.remoteAddress = args[0];
                }

                SvLog log = new SvLog(MethodBase.GetCurrentMethod());

                LogAccess.Instance.createLogFile(Preferences.Instance.LogDir, "Device Configurator");

                log.svLogScope();

                LogVersionInformation();

                // Installed before any form exists, because Application.SetUnhandledExceptionMode
                // inside it throws once a window has been created.
                ExceptionHandler.AddApplicationExceptionHandlersWithDialog();

                // The single-instance check runs only in local mode, so remote sessions can run
                // beside each other and beside a local one.
                if (SdkHelper.remoteAddress.Length == 0)
                {
                    CheckUniqueInstance();
                }

                RunAdminCenter();
            }
            catch (System.Exception e)
            {
                // Catches exceptions from the whole start-up path, including those SetLocalization
                // throws for a bad text table or language.
                ExceptionView.MsgBox(e);
            }
        }

        /// <summary>
        /// Writes the OS version and every environment variable to the log, one entry each.
        /// </summary>
        private static void LogVersionInformation()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            String message = "  OSVersion = " + System.Environment.OSVersion.ToString();

            log.svLogInfo(message);

            System.Collections.IDictionary variables = System.Environment.GetEnvironmentVariables();

            foreach (System.Collections.DictionaryEntry pair in variables)
            {
                log.svLogInfo(String.Format("  {0} = {1}", pair.Key, pair.Value));
            }
        }

        /// <summary>
        /// Sets the language from the global options, loads the translation table and switches the
        /// translator to that language. A nonzero status from either call is raised as an
        /// exception.
        /// </summary>
        private static void SetLocalization(XmlDocument doc)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            // Stays empty when the module's translations_file option is missing. SelectSingleNode
            // then returns null, reading .Value throws, and the empty catch swallows it.
            String translationsFile = "";
            try
            {
                translationsFile = System.IO.Path.Combine(Preferences.Instance.CommonDriverDir, doc.SelectSingleNode("/options/module[@name=\"Device Configurator\"]/option[@name=\"translations_file\"]/@value").Value);
            }
            catch (System.Exception)
            {
            }

            // "enu" is kept as the culture unless the global language option exists and can be
            // read.
            Localizer.Instance.Culture = "enu";
            try
            {
                Localizer.Instance.Culture = doc.SelectSingleNode("/options/option[@name=\"language\"]/@value").Value;
            }
            catch (System.Exception)
            {
            }

            // Tell WELVIVO.Common to use the language table
            Int32 status = Translator.Instance.LoadLanguageTable(translationsFile);
            if (status != 0) throw new Exception(String.Format("could not open text table '{0}', error code {1}",
                                                                 translationsFile, status));

            // Use language for WELVIVO texts.
            status = Translator.Instance.SetDestinationLanguage(Localizer.Instance.Culture);
            if (status != 0) throw new Exception(String.Format("could not activate language '{0}', error code {1}",
                                                                 Localizer.Instance.Culture, status));

            CommonTranslationTexts.Instance.GetType();   // Trigger activation of the common translation texts.
        }

        /// <summary>
        /// Exits this process if another instance already holds the mutex, after trying to bring
        /// that instance's window to the front. It returns normally only when no such mutex exists.
        /// </summary>
        private static void CheckUniqueInstance()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            try
            {
                // OpenExisting throws when no mutex of this name exists, which means no other
                // instance is running.
                acSingleton = Mutex.OpenExisting(MUTEX_NAME);
            }
            catch (Exception)
            {
                // no other instance running
                return;
            }

            // There is another instance running, so bring it to the front and exit this.

            String processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            System.Diagnostics.Process[] runningInstances = System.Diagnostics.Process.GetProcessesByName(processName);
            Int32 nInstances = runningInstances.Length;
            // With one or no process of this name there is no window to activate, and the code
            // goes straight to the exit below.
            if (nInstances > 1)
            {
                log.svLogWarning(String.Format("There are {0} processes with the name {1} ",
                    runningInstances.Length, MUTEX_NAME));
                Int32 currentProcessID = System.Diagnostics.Process.GetCurrentProcess().Id;
                // identify the current user
                String currentProcessOwner = GetProcessOwner(currentProcessID);
                log.svLogWarning(String.Format("current user : {0}; process id : {1}\n",
                    currentProcessOwner, currentProcessID));
                // Picks the process owned by the same user but with a different id. For example,
                // with [current (user x), B (user y), C (user x)], index 0 is set first, then C at
                // index 2 matches and breaks the loop. If only the current process matches the
                // owner, the index ends on the current process.
                Int32 runningProcessIndex = 0;
                for (Int32 i = 0; i < nInstances; i++)
                {
                    Int32 pid = runningInstances[i].Id;
                    String po = GetProcessOwner(pid);

                    log.svLogInfo(String.Format("process no. {0}; process id : {1}; user name : {2} ",
                        i, pid, po));

                    if (StringTools.IsEqualNoCase(po, currentProcessOwner))
                    {
                        runningProcessIndex = i;    // if no other instance with the same owner than the instance are running
                        if (pid != currentProcessID)
                        {
                            // there is another instance with the same owner
                            runningProcessIndex = i;
                            log.svLogWarning(String.Format("\nwanted process no. {0}; process id : {1}; user name : {2} ",
                                i, pid, po));
                            break;
                        }
                    }
                }
                // Restores the chosen process's main window if it is minimized, then asks Windows
                // to bring it to the foreground.
                IntPtr pWH = runningInstances[runningProcessIndex].MainWindowHandle;
                if (IsIconic(pWH))
                {
                    // process is minimized, therefore the window must be restored
                    ShowWindowAsync(pWH, SW_RESTORE);
                }
                SetForegroundWindow(pWH);
            }
            // Reached whenever the mutex already exists, whether or not a window was activated.
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Owns the application's lifetime. It creates the mutex, waits for the driver, loads
        /// options and language, checks the password, and runs the main form until it closes. The
        /// finally block releases the mutex only if this process created it.
        /// </summary>
        private static void RunAdminCenter()
        {
            SvLog log;
            bool singletonCreated = false;

            try
            {
                log = new SvLog(MethodBase.GetCurrentMethod());

                log.svLogScope();

                // create a MUTEX to protect access and prevent start if another instance is already running
                acSingleton = new Mutex(true, MUTEX_NAME, out singletonCreated);

                // The mutex is created initially owned. Local mode runs only when this call
                // created it; remote mode runs even if another instance owns it.
                if (singletonCreated || SdkHelper.remoteAddress.Length > 0)
                {
                    log.svLogInfo("The process ID " + System.Diagnostics.Process.GetCurrentProcess().Id.ToString());

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // In remote mode the error names the address, then the address can be changed
                    // and tried again; locally it reports the driver as hung.
                    bool driverStarted;
                    // Loops until the driver reports started. In local mode one failure shows the
                    // hung message and ends the loop. In remote mode the user may edit the address
                    // and retry, or cancel.
                    while (!(driverStarted = SdkHelper.Instance.WaitUntilDriverStarted()))
                    {
                        String msg = "";

                        if (SdkHelper.remoteAddress.Length == 0)
                        {
                            msg = CommonTranslationTexts.Instance.MsgDmpHungUp.Text;
                        }
                        else
                        {
                            msg = String.Format(CommonTranslationTexts.Instance.MsgNoConnection.Text, SdkHelper.remoteAddress);
                        }

                        MessageBox.Show(msg, CommonTranslationTexts.Instance.BrandedProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        if (SdkHelper.remoteAddress.Length == 0)
                        {
                            break;
                        }
                        // On OK the dialog writes the edited text into SdkHelper.remoteAddress, so
                        // the next WaitUntilDriverStarted call uses the new address.
                        using (RemoteAddressDialog remoteAddressDialog = new RemoteAddressDialog())
                        {
                            if (remoteAddressDialog.ShowDialog() != DialogResult.OK)
                            {
                                break;
                            }
                        }
                    }
                    if (driverStarted)
                    {
                        XmlDocument doc = null;

                        // doc is the out value and used only when this returns true.
                        if (PrinterDriver.GetGlobalOptions(out doc))
                        {
                            SetLocalization(doc);

                            String pwHash = "";
                            try
                            {
                                // Reads the stored password hash from the module's last_window_pos
                                // option. It stays empty if the option or node is missing.
                                pwHash = doc.SelectSingleNode("/options/module[@name=\"Device Configurator\"]/option[@name=\"last_window_pos\"]/@value").Value;
                            }
                            catch (System.Exception)
                            {
                            }

                            // If the stored hash equals the hash of an empty password, no prompt
                            // is shown. Otherwise AccessCheckDialog loops until the right password
                            // is entered or the user cancels.
                            bool okToRun = Preferences.Instance.GetPasswordHash("") == pwHash;    // Users without password do not require our .xml file.

                            if (!okToRun)
                            {
                                using (AccessCheckDialog password = new AccessCheckDialog())
                                {
                                    okToRun = password.execute(pwHash);
                                }
                            }

                            if (okToRun)
                            {
                                // Blocks on the message loop until the main form closes; only then
                                // does the finally block release the mutex.
                                Application.Run(new mainForm());
                            }
                        }
                        else
                        {
                            Int32 error = PrinterDriver.GetLastErrorCode();

                            // PRT_ERR_XML_ALL is reported as a missing global_options.xml. Any
                            // other error code gets the driver-hung message.
                            if (error == (int)PrtErrno.PRT_ERR_XML_ALL)
                            {
                                MessageBox.Show(msgMissingGlobalOption.Text, CommonTranslationTexts.Instance.BrandedProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show(CommonTranslationTexts.Instance.MsgDmpHungUp.Text, CommonTranslationTexts.Instance.BrandedProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
            finally
            {
                // ReleaseMutex may only be called by the thread that owns the mutex, which is true
                // only when this call created it initially owned.
                if (singletonCreated)
                {
                    acSingleton.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Returns the user name that owns the process with this id, looked up through a WMI
        /// Win32_Process query. The result is an empty string when no process matches or GetOwner
        /// fails.
        /// </summary>
        private static String GetProcessOwner(Int32 processID)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            String query = "Select * From Win32_Process Where ProcessID = " + processID;
            using System.Management.ManagementObjectSearcher processList = new System.Management.ManagementObjectSearcher(query);
            using System.Management.ManagementObjectCollection processes = processList.Get();
            String processOwner = String.Empty;

            foreach (System.Management.ManagementObject p in processes)
            {
                // InvokeMethod writes GetOwner's first out parameter, the user name, into str[0].
                string[] str = new string[] { String.Empty };

                Int32 returnVal = Convert.ToInt32(p.InvokeMethod("GetOwner", str));

                // GetOwner returns 0 on success; any other value leaves the owner empty.
                if (returnVal == 0)
                {
                    processOwner = str[0];
                }
            }
            return processOwner;
        }
    }
}
