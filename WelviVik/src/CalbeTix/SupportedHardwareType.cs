/*
 * Holds a single public isEnabled flag and nothing else.
 */
namespace CalbeTix
{
	public class SupportedHardwareType
	{
		public bool isEnabled;
	}
}
