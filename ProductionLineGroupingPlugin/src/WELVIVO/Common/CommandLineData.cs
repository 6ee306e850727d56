/*
 * Holds an executable path together with its command-line argument string.
 */
namespace WELVIVO.Common
{
    public class CommandLineData
    {
        public string exePath;
        public string commandLineArguments;
    }
}
