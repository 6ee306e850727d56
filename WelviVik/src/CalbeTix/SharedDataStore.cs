/*
 * A KeyValueDictionary keyed by SharedDataStoreKey values, with no members of its own.
 */
namespace CalbeTix
{
	public class SharedDataStore : KeyValueDictionary<SharedDataStoreKey>
	{
	}
}
