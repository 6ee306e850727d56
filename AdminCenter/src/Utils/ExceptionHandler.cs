/*
 * Installs process-wide handlers for exceptions that nothing else catches. Two public entry points
 * are provided: one shows dialogs and writes to the Windows event log, the other passes exceptions
 * to a caller-supplied logging delegate. Both go through AddApplicationExceptionHandlers. It wires
 * the UI-thread handler to Application.ThreadException and the other-thread handler to
 * AppDomain.UnhandledException. It also sets CatchException mode so Windows Forms errors reach the
 * first handler instead of ending the program. Because that mode must be set before any window is
 * created, either entry point has to be called early at start-up.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using WelviVik.Logging;

namespace Utils
{
    public class ExceptionHandler
    {
        /// <summary>
        /// Signature of the logging callback. Severity receives a LogMessageSeverity value cast to
        /// Int32, and code and log level are always passed as 0.
        /// </summary>
        public delegate void logExceptionDelegate(Object ASender, Int32 ASeverity, Int32 ACode, Int32 ALogLevel, String AInfo, Exception AException);
        /// <summary>
        /// Multicast delegate; every callback added through
        /// AddApplicationExceptionHandlersForLogging is invoked for each exception.
        /// </summary>
        static logExceptionDelegate LogException;

        /// <summary>
        /// Critical (0) marks UI-thread exceptions the program can continue after; Fatal (1) marks
        /// exceptions from other threads.
        /// </summary>
        private enum LogMessageSeverity
        {
            Critical,
            Fatal,
        };

        [SecurityPermissionAttribute(SecurityAction.Demand,
        Flags = SecurityPermissionFlag.ControlAppDomain)]
        static private void AddApplicationExceptionHandlers(ThreadExceptionEventHandler AHandlerOwnThreadExceptions,
                                        UnhandledExceptionEventHandler AHandlerForeignThreadException)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            // Add the event handler for handling UI thread exceptions to the event.
            Application.ThreadException += AHandlerOwnThreadExceptions.Invoke;

            // Set the unhandled exception mode to force all Windows Forms errors to go through
            // our handler.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            // Add the event handler for handling non-UI thread exceptions to the event. 
            AppDomain.CurrentDomain.UnhandledException += AHandlerForeignThreadException.Invoke;
        }

        /// <summary>
        /// Dialog flavour, used by Main before any form is shown.
        /// </summary>
        static public void AddApplicationExceptionHandlersWithDialog()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            AddApplicationExceptionHandlers(OnThreadExceptionShowDialog, OnUnhandledExceptionShowDialog);
        }

        /// <summary>
        /// Shows Abort/Retry/Ignore. Abort exits the application, while Retry and Ignore both
        /// return and let the message loop continue. If the dialog itself fails, a plain fatal box
        /// is shown and the application exits.
        /// </summary>
        static private void OnThreadExceptionShowDialog(object sender, ThreadExceptionEventArgs t)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            DialogResult result = DialogResult.Cancel;

            try
            {
                result = ShowThreadExceptionDialog("Windows Forms Error", t.Exception);
            }
            catch
            {
                try
                {
                    MessageBox.Show("Fatal Windows Forms Error", "Fatal Windows Forms Error",
 MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }

            // Exits the program when the user clicks Abort. 
            if (result == DialogResult.Abort)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Writes the exception message and stack trace to the Application event log under the
        /// "ThreadException" source, creating the source if it is not registered. If that fails,
        /// including when ExceptionObject is not an Exception, a message box reports why and the
        /// application exits.
        /// </summary>
        static private void OnUnhandledExceptionShowDialog(object sender, UnhandledExceptionEventArgs e)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            try
            {
                Exception HandleException = (Exception)e.ExceptionObject;
                string errorMsg = "An application error occurred. Please contact the administrator" +
                    " with the following information:\n\n";

                // Since we can't prevent the app from terminating, log this to the event log.
                if (!EventLog.SourceExists("ThreadException"))
                {
                    EventLog.CreateEventSource("ThreadException", "Application");
                }

                // Create an EventLog instance and assign its source.
                EventLog myLog = new EventLog();
                myLog.Source = "ThreadException";
                myLog.WriteEntry(errorMsg + HandleException.Message + "\n\nStack Trace:\n" + HandleException.StackTrace);
            }
            catch (Exception exc)
            {
                try
                {
                    MessageBox.Show(string.Format("Fatal Non-UI Error. Could not write the error to the event log. Reason: {0}", exc.Message), "Fatal Non-UI Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Builds the text from the exception message and stack trace and returns the button the
        /// user pressed.
        /// </summary>
        private static DialogResult ShowThreadExceptionDialog(string title, Exception e)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            String errorMsg = String.Format("An application error occurred. Please contact the administrator with the following information:\n\n" +  "{0}\n\nStack Trace:\n{1}", e.Message, e.StackTrace);

            return MessageBox.Show(errorMsg, title, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Logging flavour. The delegate is added before the handlers are attached, so it is in
        /// place when they first run.
        /// </summary>
        static public void AddApplicationExceptionHandlersForLogging(logExceptionDelegate d)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            LogException += d;

            AddApplicationExceptionHandlers(OnThreadExceptionLogException, OnUnhandledExceptionLogException);
        }

        static private void OnThreadExceptionLogException(object sender, ThreadExceptionEventArgs t)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            LogException(sender, (Int32)LogMessageSeverity.Critical, 0, 0, "Unhandled exception", t.Exception);
        }

        /// <summary>
        /// If ExceptionObject is not an Exception, the failed cast is caught and that cast
        /// exception is logged instead, still as Fatal.
        /// </summary>
        static private void OnUnhandledExceptionLogException(object sender, UnhandledExceptionEventArgs e)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());

            log.svLogScope();

            try
            {
                Exception HandleException = (Exception)e.ExceptionObject;
           
                LogException(sender, (Int32)LogMessageSeverity.Fatal, 0, 0, "Fatal exception", HandleException);
            }
            catch (Exception exc)
            {
                LogException(sender, (Int32)LogMessageSeverity.Fatal, 0, 0, "Fatal exception, casting exception failed", exc);
            }
        }
    }
}
