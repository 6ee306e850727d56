/*
 * Holds one public flag telling whether a hardware type is enabled.
 */
namespace WelviVik.Driver
{
    public class SupportedHardwareType
    {
        public bool isEnabled;
    }
}
