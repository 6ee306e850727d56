/*
 * A KeyValueDictionary keyed by strings, with no members of its own.
 */
namespace CalbeTix
{
	public class PluginDataStore : KeyValueDictionary<string>
	{
	}
}
