/*
 * Provides one lazily created instance holding a shared driver folder under the common application
 * data folder and its Settings, Log and encoding-plugin subfolders. All four paths are computed
 * once in the private constructor. The same class also turns a password into a hex MD5 digest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using WelviVik.Logging;

namespace WelviVik.Settings
{
    public class Preferences
    {
        private static Preferences instance_;

        public static Preferences Instance
        {
            get
            {
                // Created on first access; later calls return the same object, so the paths are
                // built only once.
                if (instance_ == null)
                {
                    instance_ = new Preferences();
                }
                return instance_;
            }
        }

        private string commonDriverDir;
        public string CommonDriverDir
        {
            get
            {
                return commonDriverDir;
            }
        }

        private string commonSettingsDir;
        public string CommonSettingsDir
        {
            get
            {
                return commonSettingsDir;
            }
        }

        private string logDir;
        public string LogDir
        {
            get
            {
                return logDir;
            }
        }

        private string commonEncodingDir;
        public string CommonEncodingDir
        {
            get
            {
                return commonEncodingDir;
            }
        }

        private Preferences()
        {
            commonDriverDir = GetCommonDriverDir();
            commonSettingsDir = Path.Combine(commonDriverDir, "Settings");
            commonEncodingDir = Path.Combine(commonDriverDir, "ACEF Plugin");
            logDir = Path.Combine(commonDriverDir, "Log");
        }

        private string GetCommonDriverDir() 
        {
            // CommonApplicationData is the all-users data folder, so every user on the machine
            // gets the same paths.
            string sCommonAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string sCommonDriverDir = Path.Combine(sCommonAppDataDir, @"Belralio\EDIsecure");

            return sCommonDriverDir;
        }

        public string GetPasswordHash(string password)
        {
            SvLog l_ = new SvLog(System.Reflection.MethodBase.GetCurrentMethod());
            l_.svLogScope();

            MD5 md5 = new MD5CryptoServiceProvider();

            // A fixed suffix is appended and the text is UTF-8 encoded before hashing, so equal
            // passwords always give equal hashes.
            byte[] hashBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(password + "ACx%6d"));

            StringBuilder sBuilder = new StringBuilder();

            // Each of the 16 digest bytes becomes two lowercase hex digits, giving a 32-character
            // string.
            foreach (byte hashByte in hashBytes)
            {
                sBuilder.Append(hashByte.ToString("x2"));
            }
            return sBuilder.ToString();
        }
    }
}
