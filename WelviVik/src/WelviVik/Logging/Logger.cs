/*
 * Logs an exception's message as an error under the method that called LogException, found at
 * stack frame 1.
 */
using System.Diagnostics;

namespace WelviVik.Logging
{
    public class Logger
    {
        public static void LogException(System.Exception ex)
        {
            StackTrace stackTrace = new StackTrace();
            SvLog log = new SvLog(stackTrace.GetFrame(1).GetMethod());
            log.svLogError(ex.Message);
        }
    }
}
