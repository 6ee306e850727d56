/*
 * Stores values of any type under keys of one type and reads them back cast to the type the caller
 * asks for; Set overwrites, Get falls back to the default, TryGet also checks the type.
 */
using System.Collections.Generic;

namespace CalbeTix
{
	public class KeyValueDictionary<KeyType_t>
	{
		private Dictionary<KeyType_t, object> properties_ = new Dictionary<KeyType_t, object>();

		public void Set(KeyType_t key, object value)
		{
			properties_[key] = value;
		}

		public T Get<T>(KeyType_t key)
		{
			if (properties_.ContainsKey(key))
			{
				return (T)properties_[key];
			}

			return default(T);
		}

		public bool TryGet<T>(KeyType_t key, out T value)
		{
			object dictionaryValue;
			if (properties_.TryGetValue(key, out dictionaryValue))
			{
				if (dictionaryValue is T)
				{
					value = (T)dictionaryValue;
					return true;
				}
			}

			value = default(T);
			return false;
		}
	}
}
