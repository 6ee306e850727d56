/*
 * Runs the external driver installer for a list of INF identifiers while showing a progress bar,
 * then closes itself. Once the form is shown, a BackgroundWorker builds the command line, starts
 * the installer hidden and waits for it. The completion handler stores the DriverInstResult and
 * closes the form, after which GetInstallationResult returns it.
 */
using WelviVik.Driver;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WelviVik.Controls;
using WelviVik.Logging;
using WelviVik.Localization;
using WELVIVO.Common;
using MessageBox = System.Windows.Forms.MessageBox;

namespace ProductionLineGroupingPlugin
{
    public partial class DriverInstallationDialog : Form
    {
        private IList<string> infIdentifiersOfDriversToBeInstalled_;
        /// <summary>
        /// Stays a default result, exit code 0 and no identifier, until the worker completes.
        /// </summary>
        private DriverInstResult result_ = new DriverInstResult();

        public DriverInstallationDialog(IList<string> infIdentifiersOfDriversToBeInstalled)
        {
            InitializeComponent();
            infIdentifiersOfDriversToBeInstalled_ = infIdentifiersOfDriversToBeInstalled;
            Localizer.Instance.TranslateComponent(this);
        }

        private void _OnShown(object sender, EventArgs e)
        {
            var worker_thread = new BackgroundWorker();
            worker_thread.DoWork += new DoWorkEventHandler(_OnDoWork);
            worker_thread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_OnRunWorkerCompleted);
            // The identifier list travels as the worker argument and is read back in _OnDoWork.
            worker_thread.RunWorkerAsync(infIdentifiersOfDriversToBeInstalled_);
        }

        public const int NO_ERROR = 0;

        private void _OnDoWork(object sender, DoWorkEventArgs e)
        {
            var log = new SvLog(MethodInfo.GetCurrentMethod());

            var inf_identifiers_of_drivers_to_be_installed = (IList<string>)e.Argument;
            var result = new DriverInstResult();
            CommandLineData cmd_line = null;
            try
            {
                cmd_line = _MakeDriverInstCommandLine(inf_identifiers_of_drivers_to_be_installed);

                var process_info = new ProcessStartInfo();
                process_info.FileName = cmd_line.exePath;
                process_info.Arguments = cmd_line.commandLineArguments;
                process_info.WindowStyle = ProcessWindowStyle.Hidden;

                using var process = Process.Start(process_info);
                process.WaitForExit();

                if (process.ExitCode != NO_ERROR)
                {
                    result.exitCode = process.ExitCode;
                    result.infIdentifier = "<unknown>";
                    // Exit codes in the installer's range that are at or above
                    // eInstallationFailedOnDriverArg_begin give the failing identifier's position
                    // in the list. With a begin value B, code B+1 selects the second identifier.
                    // Other nonzero codes keep "<unknown>".
                    if (ge_driver_inst.IsInRange(result.exitCode)
                        && result.exitCode >= ge_driver_inst.eInstallationFailedOnDriverArg_begin)
                    {
                        int index = result.exitCode - ge_driver_inst.eInstallationFailedOnDriverArg_begin;
                        result.infIdentifier = inf_identifiers_of_drivers_to_be_installed[index];
                        log.svLogError("Error from DriverInst (" + process.ExitCode + "): " + result.infIdentifier);
                    }
                    else
                    {
                        log.svLogError("Error from DriverInst (" + process.ExitCode + ")");
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while building the command line or starting the process lands
                // here. The identifier stays null and the exit code is set to a fixed nonzero
                // value.
                log.svLogError("Error launching DriverInst.exe:");
                if (cmd_line != null)
                {
                    log.svLogError("\"" + cmd_line.exePath + "\" " + cmd_line.commandLineArguments);
                }
                result.exitCode = 100233;
            }

            e.Result = result;
        }

        private void _OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The result is stored before Close, so it is ready when the dialog has closed.
            result_ = (DriverInstResult)e.Result;
            Close();
        }

        public DriverInstResult GetInstallationResult()
        {
            return result_;
        }

        const string DRIVER_INST_APP = "DriverInst.exe";
        private CommandLineData _MakeDriverInstCommandLine(IList<string> infIdentifiersOfDriversToBeInstalled)
        {
            CommandLineData cmd_line = new CommandLineData();

            var builder = new StringBuilder();

            string dir = PrinterDriver.GetInstallationDirectory();
            // With no installation directory, exePath stays unset and the arguments are empty, so
            // Process.Start in _OnDoWork throws and the catch block records the failure.
            if (!string.IsNullOrEmpty(dir))
            {
                cmd_line.exePath = System.IO.Path.Combine(dir, "Printer Driver\\" + DRIVER_INST_APP);
                foreach (var identifier in infIdentifiersOfDriversToBeInstalled)
                {
                    // Each identifier becomes a space-led quoted switch; identifiers a and b give
                    // -i"a" -i"b".
                    builder.Append(" -i\"");
                    builder.Append(_EscapeArgument(identifier));
                    builder.Append("\"");
                }
            }
            else
            {
                MessageBox.Show(CommonTranslationTexts.Instance.MsgCannotFindInstallationDirectory.Text,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            cmd_line.commandLineArguments = builder.ToString();

            return cmd_line;
        }

        /// <summary>
        /// Escapes a value for use inside double quotes: a quote gets a backslash after any
        /// backslashes before it are doubled, and trailing backslashes are doubled so they cannot
        /// escape the closing quote. Example: a"b becomes a\"b, and c\ becomes c\\. Null or empty
        /// values are returned unchanged.
        /// </summary>
        private static string _EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            value = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            return Regex.Replace(value, @"(\\+)$", "$1$1");
        }
    }
}
