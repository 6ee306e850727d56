/*
 * Result of a driver installation run: exit code and failing identifier.
 */
namespace ProductionLineGroupingPlugin
{
    public class DriverInstResult
    {
        public int exitCode;
        public string infIdentifier;
    }
}
