/*
 * Appends timestamped lines to a log file, but only while a trigger file exists and was modified
 * within the last FreshHours hours. W checks the trigger, creates the folder, trims an oversized
 * log, then appends. Wf adds the calling method's name and passes the message to W. Errors are
 * caught and ignored.
 */
using System;
using System.Diagnostics;
using System.IO;

    public static class Dclog {
        private static readonly string logFolder = @"C:\temp\jlogs";
        private static readonly string logFile   = Path.Combine(logFolder, "dc.log");
        private static readonly string triggerFile = Path.Combine(logFolder, "dclog.tgr");

        private static readonly int FreshHours      = 3;
        private static readonly long MaxSizeBytes   = 1048576L; // 1 MiB

        public static void W(string message) {
            try {
                if (!ShouldLog()) return;
                EnsureLogFolder();
                CheckAndChopLog();
                using (var sw = new StreamWriter(logFile, true)) {
                    var line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message;
                    sw.WriteLine(line);
                }
            } catch {
                // swallow all errors
            }
        }

        public static void Wf(string message) {
            string callerName = "";
            try {
                // Frame 1 = the method that *called* Wf()
                var frame = new StackTrace().GetFrame(1);
                // If the stack lookup fails, callerName stays empty and the message is prefixed
                // with "[] ".
                callerName = frame.GetMethod().Name;
            } catch {}
            W("[" + callerName + "] " + message);
        }

        private static bool ShouldLog() {
            try {
                if (!File.Exists(triggerFile)) return false;
                var trg = File.GetLastWriteTime(triggerFile);
                // A trigger written at 09:00 enables logging until 12:00; touching the file again
                // extends the window.
                return trg > DateTime.Now.AddHours(-FreshHours);
            } catch {
                return false;
            }
        }

        private static void EnsureLogFolder() {
            try {
                if (!Directory.Exists(logFolder))
                    Directory.CreateDirectory(logFolder);
            } catch {}
        }

        private static void CheckAndChopLog() {
            try {
                var fi = new FileInfo(logFile);
                // The size is checked before each append, so the file can grow past 1 MiB by one
                // message.
                if (fi.Exists && fi.Length > MaxSizeBytes) {
                    var bytes = File.ReadAllBytes(logFile);
                    int mid = bytes.Length / 2;
                    // rewrite only the second half
                    using (var fs = new FileStream(logFile, FileMode.Create, FileAccess.Write, FileShare.Read)) {
                        // This keeps the newer half: for 1,048,577 bytes, mid is 524,288 and
                        // 524,289 bytes remain. The cut ignores line boundaries, so the first kept
                        // line may be partial.
                        fs.Write(bytes, mid, bytes.Length - mid);
                    }
                }
            } catch {}
        }
    }
