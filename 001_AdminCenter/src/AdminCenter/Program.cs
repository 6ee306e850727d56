namespace AdminCenter
{
  using System;
  using System.Reflection;
  using System.Windows.Forms;
  using System.IO;
  using System.Collections;
  using System.Threading;
  using System.Management;   // WMI
  using System.Diagnostics;
  using System.Runtime.InteropServices;
  using Utils;
  using WelviVik.Settings;
  using WelviVik.Localization;
  using WelviVik.Logging;
  using WELVIVO;
  using WELVIVO.Common;
  using WelviVik.Driver;


  /// <summary>
  ///  Program class
  /// </summary>
  static class Program
  {
    #region Windows API
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern bool IsIconic(IntPtr hWindow);
    #endregion

    #region Members
    private const int SW_HIDE      = 0;
    private const int SW_SHOWNORMAL = 1;
    private const int SW_SHOWMINIMIZED = 2;
    private const int SW_SHOWMAXIMIZED = 3;
    private const int SW_SHOWNOACTIVATE = 4;
    private const int SW_RESTORE = 9;
    private const int SW_SHOWDEFAULT = 10;

    /// <summary>
    /// The assembly full name includes the version. Builds with different versions therefore use
    /// different mutex names and do not block each other.
    /// </summary>
    static readonly string MUTEX_NAME = Assembly.GetExecutingAssembly().FullName;
    private static Mutex acSingleton;
    #endregion

    // Messages
    static LocalizationBinding msgMissingGlobalOption = Localizer.Instance.CreateStaticTextBinding("global_options.xml is missing!");

    /// <summary>
    ///  The main entry point for the application.
    /// </summary>
    [STAThread]  // STAThread needed for the thread calling Application.Run
    static void Main( string[] args )
    {
      try
      {
        var log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
        LogAccess.Instance.createLogFile( Preferences.Instance.LogDir,
                                          "AdministrationCenter" );
        // The log file is created before this scope opens, so the scope's entries are written to
        // it.
        using( log.svLogScope() )
        {
					LogVersionInformation();

          ExceptionHandler.AddApplicationExceptionHandlersWithDialog();

          // If another instance's mutex exists, this ends the process through Environment.Exit.
          // RunAdminCenter runs only when no such mutex was found.
          CheckUniqueInstance();
          RunAdminCenter();
        }
      } catch( Exception e )
      {
        // Any exception that gets this far is shown in a message box, including the message-less
        // one thrown when the driver does not start.
        ExceptionView.MsgBox( e );
      }
    }  // Main

    /// <summary>
    ///  Prints the Operating System version plus global environment variables into the log
    /// </summary>
		static void LogVersionInformation()
		{
			SvLog log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
			string s1 = "  OSVersion = " + Environment.OSVersion.ToString();
			log.svLogInfo( s1 );
			//Dump environment variables
			IDictionary environment_variables = Environment.GetEnvironmentVariables();
			foreach( DictionaryEntry de in environment_variables )
				log.svLogInfo( String.Format( "  {0} = {1}", de.Key, de.Value ) );
		}  // LogVersionInformation

    /// <summary>
    ///  Sets localization
    /// </summary>
    static void SetLocalization( System.Xml.XmlDocument doc )
    {
      var log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
        //Set Localization
        string textTablePath = "";
        try
        {
          textTablePath = Path.Combine( Preferences.Instance.CommonDriverDir,
                                        doc.SelectSingleNode( "/options/module[@name=\"Administration Center\"]/option[@name=\"translations_file\"]/@value" ).Value );
        } catch( Exception )
        {
          // nothing to do; empty name is OK (no file will be loaded, but system remains operative)
        }

        // reading texts from Driver txt
        Localizer.Instance.Culture = "enu";
        try
        {
          // SelectSingleNode returns null when nothing matches. The resulting exception is caught,
          // and the culture stays "enu".
          Localizer.Instance.Culture = doc.SelectSingleNode( "/options/option[@name=\"language\"]/@value" ).Value;
        } catch( Exception )
        {
        }
        // If the lookup of the translations file failed, textTablePath is still empty here. Any
        // non-zero return code stops startup with an exception.
        int retCode = Translator.Instance.LoadLanguageTable( textTablePath );
        if( retCode != 0 )
          throw new Exception( String.Format( "could not open text table '{0}', error code {1}", textTablePath, retCode ) );
        retCode = Translator.Instance.SetDestinationLanguage( Localizer.Instance.Culture );
        if( retCode != 0 )
          throw new Exception( String.Format( "could not activate language '{0}', error code {1}", Localizer.Instance.Culture, retCode ) );

        // the first time one of this texts is used the translation is done
        var dummy = CommonTranslationTexts.Instance;

      }  // using
    }  // SetLocalization


    /// <summary>
    ///  Ensures that only one instance of the AdminCenter can be started.
    ///  If one instance is already running, bring it to the foreground
    ///  and end this process
    /// </summary>
    static void CheckUniqueInstance()
    {
      var log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
        // Open and verify the mutex
        try
        {
          // If OpenExisting fails for any reason, this is treated as no other instance, and
          // startup continues.
          acSingleton = Mutex.OpenExisting( MUTEX_NAME );
        } catch( Exception )
        {
          return;
        }

        // The Admin Center is already running.  Find the process in which it is already
        // running, check whether it is running in THIS window station on THIS Windows
        // user session, and bring it to the foreground.
        string processName     = Process.GetCurrentProcess().ProcessName;
        Process[] processArray = Process.GetProcessesByName( processName );
        int num                = processArray.Length;

        // Only this process has the name, so there is no window to bring forward. The process
        // still exits below.
        if( num > 1 )        // The Admin Center is already running
        {
          log.svLogWarning( $"There are {processArray.Length} processes with the name {MUTEX_NAME} " );

          // Get the current process and its owner
          Process thisProcess = Process.GetCurrentProcess();
          int ownPid          = thisProcess.Id;
          string sOwnUserName = GetProcessOwner( ownPid );
          log.svLogWarning( $"current user : {sOwnUserName}; process id : {ownPid}\n" );

          // default process is the first one; required to save the handle. The choice
          // is forced if the own process is not found.
          int iWantedProcess = 0;

          // Search for a process owned by this user, and get the one with different PID, if any
          for( int n = 0; n < num; n++ ) // loop all known running processes
          {
            int currentPid       = processArray[ n ].Id;
            // Only the user name from GetOwner is kept, so owners are compared by user name alone,
            // without the domain.
            string sProcessOwner = GetProcessOwner( currentPid );
            log.svLogInfo( $"process no. {n}; process id : {currentPid}; user name : {sProcessOwner} " );

            // Retrieve the owner of the process. If the process is owned by this user,
            // and not the process we are in, prepare to retrieve its main window
            if( StringTools.IsEqualNoCase( sProcessOwner, sOwnUserName ) != false )
            {
              // Save index
              iWantedProcess = n;

              // Different PID found
              if( currentPid != ownPid )
              {
                iWantedProcess = n;
                log.svLogWarning( $"\nwanted process no. {iWantedProcess}; process id : {currentPid}; user name : {sProcessOwner} " );
                break;
              }
            }
          } // for each process

          // If the window is iconified, show it minimized.
          // Restore and focus.
          IntPtr hMainWindow = processArray[ iWantedProcess ].MainWindowHandle;
          if( IsIconic( hMainWindow ) != false )
          {
            // The async call posts the restore to the other process's window, so this process does
            // not wait on that window's thread.
            ShowWindowAsync( hMainWindow, SW_RESTORE );
          }
          SetForegroundWindow( hMainWindow );
        }  // if multiple processes with name

        // Porcessing ends here
        Environment.Exit( 0 );
      }  // using
    }  // CheckUniqueInstance

    /// <summary>
    ///  Prepares and launches the admin center. Called by Main when
    ///  the single instance boundary is safely overcome!
    /// </summary>
    static void RunAdminCenter()
    {
      try
      {
        var log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
        using( log.svLogScope() )
        {
          bool bOnlyInstance;
          // If another instance creates the mutex between the check and this call, bOnlyInstance
          // is false, and nothing is started.
          acSingleton = new Mutex( initiallyOwned:true ,
                                   name:MUTEX_NAME ,
                                   out bOnlyInstance );

          if( bOnlyInstance )
          {
            log.svLogInfo( "The process ID " + Process.GetCurrentProcess().Id.ToString() );

            // Both calls must come before any window exists. SetCompatibleTextRenderingDefault
            // throws once a window has been created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );

            // Verify whether the DMP driver is running; if not, don't try to launch
            if( SdkHelper.Instance.WaitUntilDriverStarted() == true )
            {
              if( PrinterDriver.GetGlobalOptions( out System.Xml.XmlDocument doc ) == true )
              {
                // Localization must be loaded before mainForm, because the form's constructor
                // reads CommonTranslationTexts for its title.
                SetLocalization( doc );

                // Check password
                String storedPwd = "";
                try
                {
                  storedPwd = doc.SelectSingleNode( "/options/module[@name=\"Administration Center\"]/option[@name=\"last_window_pos\"]/@value" ).Value;
                } catch( Exception )
                {
                  // nothing to do; an empty value is OK
                }

                // If the stored value equals the hash of an empty password, no dialog is shown.
                // Otherwise the dialog decides.
                bool passwordCheckOk = (Preferences.Instance.GetPasswordHash( "" ) == storedPwd);
                if( passwordCheckOk == false )
                {
                  using( AdminCenter.UI.AccessCheckDialog dlgAccess = new AdminCenter.UI.AccessCheckDialog() )
                    passwordCheckOk = dlgAccess.execute( storedPwd );
                }

                // if settings say to ask password...
                if( passwordCheckOk ) // ...and password is OK, or empty, then
                {
                  // Go for it!
                  Application.Run( new mainForm() );
                }
              } else
              {
                // Could not retrieve global options
                int iLastDmpError = PrinterDriver.GetLastErrorCode();
                // A missing global options file gets its own message. Every other driver error is
                // reported as the driver not responding.
                if( iLastDmpError == (int)SDKError.SECURE_E_FILE_NOT_FOUND )
                {
                  MessageBox.Show( msgMissingGlobalOption.Text.ToString(),
                    CommonTranslationTexts.Instance.BrandedProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error );
                } else
                {
                  MessageBox.Show( CommonTranslationTexts.Instance.MsgDmpHungUp.Text,
                    CommonTranslationTexts.Instance.BrandedProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
              }
            } else
            {
              // SdkHelper.Instance.WaitUntilDriverStarted() == false
              // The DMP is not running or might not be responding in time; cannot go on.
              MessageBox.Show( CommonTranslationTexts.Instance.MsgDmpHungUp.Text,
                 CommonTranslationTexts.Instance.BrandedProductName,
                 MessageBoxButtons.OK, MessageBoxIcon.Error );
              // This unwinds through the finally block to Main, which shows it with
              // ExceptionView.MsgBox.
              throw new Exception(); // the mutex is released in the finally block; no windows code is called afterwards
            }  // if startup ok

          } // if single instance
        }  // using
      } finally
      {
        // WARNING! this function may end via Exception; do NOT call Windows functions in the finally block!
        acSingleton.ReleaseMutex();
      }  // try/finally
    }  // RunAdminCenter

    /// <summary>
    /// This method determines the owner of the process passed in as a paramater.
    /// </summary>
    private static String GetProcessOwner( int processId )
    {
      var log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
        // This query matches at most one Win32_Process, the one with this PID.
        string query = "Select * From Win32_Process Where ProcessID = " + processId;
        ManagementObjectSearcher searcher = new ManagementObjectSearcher( query );
        ManagementObjectCollection processList = searcher.Get();

        // This stays empty if the process has exited or if GetOwner returns non-zero.
        string owner = string.Empty;
        foreach( ManagementObject obj in processList )
        {
          string[] argList = new string[] { string.Empty };
          // InvokeMethod writes the output parameters back into argList. The first slot receives
          // the user name, and 0 means success.
          int returnVal = Convert.ToInt32( obj.InvokeMethod( "GetOwner", argList ) );
          if( returnVal == 0 )
          {
            // return the user name
            owner = argList[ 0 ];
          }
        }

        return owner;
      }  // using
    }  // GetProcessOwner
  }  // Program
}  // namespace AdminCenter
