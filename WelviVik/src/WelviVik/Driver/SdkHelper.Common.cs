using System;
using System.Runtime.InteropServices;

using WelviVik.Logging;
using Microsoft.Win32;
using System.Xml;

namespace WelviVik.Driver
{
    /// <summary>
    /// This Helper Function writes an XML string containing command and
    /// parameters for DeviceManger. Wraps all commands to DeviceManger,
    /// gets result, and parses it.
    /// </summary>
    public partial class SdkHelper
    {
        public static string remoteAddress = "";
        public static bool isConnectedToRemote = false;

        private const int MAKE_CONNECTION_FAILED = 710600;
        private const int ALREADY_RUNNING = 100053;
        private const int MAX_TIMEOUT_WAITING = 120000;

        private static SdkHelper instance_;

        public static SdkHelper Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new SdkHelper();
                }
                return instance_;
            }
        }

        /// <summary>
        /// Tag name for error output.
        /// </summary>
        public static readonly string ERROR_OUTPUT_TAG = "error_output";
        /// <summary>
        /// Tag name for multi root output.
        /// </summary>
        public static readonly string MULTIROOT_OUTPUT_TAG = "multi_root_output";

        [ComImport]
        [Guid("52759D4E-12F7-47A5-A7CE-387BFE7CBF38")]
        [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
        public interface IPrnDrvServer
        {
            [DispId(1)]
            int callFunc(ref string input, out string output);
        }

        /// <remarks>
        /// The CoCOMServer coClass does not require a type cast to work, but
        /// the compiler likes to know that this coClass object and the IPrnDrvServer
        /// are somehow linked (e.g. being the same type).
        /// The (CoClass<<=>>Interface) association is not registered in the type library.
        /// </remarks>
        IPrnDrvServer server = new CoCOMServerClass() as IPrnDrvServer;

        /// <summary>
        /// Computes a simple sum hash of the given string.
        /// </summary>
        /// <param name="toHash"></param>
        /// <returns></returns>
        byte[] _ComputeHash(string toHash)
        {
            // This is the multiply-by-33-and-add string hash, and uint arithmetic wraps on
            // overflow. For the single character "A" (65): 5381 * 33 + 65 = 177638.
            uint initializationValue = 5381;
            foreach (char c in toHash)
            {
                uint ch = (uint)c;
                initializationValue = ((initializationValue << 5) + initializationValue) + ch;
            }
            // The four bytes follow the machine's byte order.
            byte[] hash = BitConverter.GetBytes(initializationValue);
            return hash;
        }
        /// <summary>
        /// 16 letters A through P used as digits for encoding each half byte.
        /// </summary>
        char[] hexaDigits = new char[] {
            'A','B','C','D','E','F','G','H',
            'I','J','K','L','M','N','O','P'
        };
        /// <summary>
        /// Creates a time hash parameter.
        /// </summary>
        /// <returns></returns>
        string _CreateTimestampEntry()
        {
            string timestampEntry = "";
            DateTime current = DateTime.Now.ToUniversalTime();
            // The numbers are not zero-padded, so different triples can give the same text. Minute
            // 1 on day 11 and minute 11 on day 1 both begin "_111".
            string val = String.Format("_{0}{1}{2}_", current.Minute, current.Day, current.Hour);
            byte[] hash = _ComputeHash(val);
            for (int i = 0; i < hash.Length; i++)
            {
                // Each byte is encoded as two letters from A..P
                timestampEntry += hexaDigits[hash[i] / 16];
                // A byte of 47 becomes "CP" (47 / 16 = 2 -> 'C', 47 % 16 = 15 -> 'P'). Four bytes
                // always give eight letters.
                timestampEntry += hexaDigits[hash[i] % 16];
            }
            string param = String.Format(";time_hash={0}", timestampEntry);
            return param;
        }

        public bool WaitUntilDriverStarted()
        {
            string isReadyCommand = MakeXmlCommandString("get_global_options", null, null);
            string outString;

            long ticks = System.Environment.TickCount;
            int retval = _CallFunc(ref isReadyCommand, out outString);
            // A remote connection failure ends the wait at once, without polling.
            if ((remoteAddress != "") && ((retval) == MAKE_CONNECTION_FAILED))
            {
                return false;
            }
            // Polls once per second for up to MAX_TIMEOUT_WAITING milliseconds (two minutes) while
            // the driver reports it is still starting.
            while (retval == ALREADY_RUNNING &&
                (System.Environment.TickCount - ticks) < MAX_TIMEOUT_WAITING)
            {
                System.Diagnostics.Process[] dmpProcesses = System.Diagnostics.Process.GetProcessesByName("dmp");
                // If no "dmp" process is left, the loop stops and the method returns false.
                if (dmpProcesses.GetLength(0) == 0) 
                    { break; } // Driver switched off meanwhile => exit loop
                System.Threading.Thread.Sleep(1000);
                retval = _CallFunc(ref isReadyCommand, out outString);
            }
            return (retval != ALREADY_RUNNING);
        }

        /// <summary>
        /// Pass an XML command string and return an XML string that
        /// contains command results.
        /// The result output is logged.
        /// </summary>
        /// <param name="xmlCommandString">String as understood by the printer driver.</param>
        /// <returns>the driver's return code.</returns>
        int _CallFunc(ref string xmlCommandString, out string xmlCommandResultString)
        {
            SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            log.svLogScope();

            int retVal = server.callFunc(ref xmlCommandString, out xmlCommandResultString);
            log.svLogInfo("Driver responded with \"" + retVal + ": " + xmlCommandResultString + "\".");

            return retVal;
        }

        /// <summary>
        /// Execute a driver command.
        /// </summary>
        /// <param name="commandName">the driver command to execute.</param>
        /// <param name="attributeParameters">Attributes of an XML element.</param>
        /// <param name="elementParameters">Sub-elements of the XML document described by the elements and attributes.</param>
        /// <returns></returns>
        public SdkCallResult CallDriver(string commandName, System.Collections.Generic.Dictionary<string, string> attributeParameters = null,string elementParameters = null)
        {
            SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            log.svLogScope();

            string xmlCommandString = MakeXmlCommandString(commandName, attributeParameters, elementParameters);
            log.svLogInfo("Calling driver with \"" + xmlCommandString + "\".");
            return CallDriverCommandString(xmlCommandString);
        }

        private int lastErrorCode = 0;
        /// <summary>
        /// The code of the last call: the COM return code when that failed, else the reply's ErrorCode.
        /// </summary>
        public int LastErrorCode
        {
            get { return lastErrorCode; }
        }
        /// <summary>
        /// Call driver with prepared XML string parameters.
        /// </summary>
        public SdkCallResult CallDriverCommandString(string xmlCommandString)
        {
            SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            log.svLogScope();

            string retCommand;
            // lastErrorCode starts as the COM return code. When that is 0, the ErrorCode parsed from
            // the output text replaces it.
            lastErrorCode = _CallFunc(ref xmlCommandString, out retCommand);

            SdkCallResult ret = new SdkCallResult(100000);
            ret.ParseResult(retCommand);
            if (lastErrorCode == 0)
            {
                lastErrorCode = ret.ErrorCode;
            }
            // The first successful call marks the connection. Nothing here resets the flag.
            if (!isConnectedToRemote && ret.ErrorCode == 0)
            {
                isConnectedToRemote = true;
            }
            return ret;
        }


        /// <summary>
        /// This creates a command string that is then posted to
        /// the Device manager.
        /// </summary>
        /// <param name="command">the driver command to execute.</param>
        /// <param name="attributeParameters">Attributes of an XML element.</param>
        /// <param name="elementParameters">Sub-elements of the XML document described by the elements and attributes.</param>
        /// <returns></returns>
        public string MakeXmlCommandString(string command, System.Collections.Generic.Dictionary<string, string> attributeParameters, string elementParameters)
        {
            SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
            log.svLogScope();
            // This code creates an XML Document that has a root element called 
            // "command" with the following additional XML parameters in the
            // command tag itself.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement root = doc.CreateElement("command");
            root.SetAttribute("name", command);
            // With an empty remoteAddress the command goes to the local driver.
            if (remoteAddress.Length > 0)
            {
                root.SetAttribute("remote", remoteAddress);
            }
            if (attributeParameters != null)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, string> kv in attributeParameters)
                {
                    // SetAttribute replaces existing values, so a parameter named "name" or
                    // "remote" overrides the ones set above.
                    root.SetAttribute(kv.Key, kv.Value);
                }
            }
            doc.AppendChild(root);
            // The element parameters are inserted as raw XML.
            if (elementParameters != null)
            {
                // The text must be a well-formed XML fragment, otherwise InnerXml throws
                // XmlException.
                root.InnerXml = elementParameters;
            }
            // The returned string is the XML data.
            return doc.OuterXml;
        }

    }
}
