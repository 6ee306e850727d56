namespace WELVIVO.Common
{
    /// <summary>
    /// Error codes of the printer driver's own XML handling, as sent in
    /// &lt;error_output code=".."/&gt;.
    /// </summary>
    public enum PrtErrno
    {
        /// <summary>
        /// An XML file of the driver (e.g. global_options.xml) is missing or unreadable.
        /// </summary>
        PRT_ERR_XML_ALL = 100040
    }
}
