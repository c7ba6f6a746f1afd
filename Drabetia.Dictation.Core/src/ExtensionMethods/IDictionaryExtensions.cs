/*
 * Dictionary helpers: a lookup that yields default(TValue) for a missing key, and an insert that
 * overwrites any existing entry.
 */
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.ExtensionMethods
{
	public static class IDictionaryExtensions
	{
		public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
		{
			TValue value;
			dictionary.TryGetValue(key, out value);

			return value;
		}

        public static void AddOrReplace <TKey, TValue>(this IDictionary<TKey, TValue> dictionary, 
            TKey key, TValue value)
        {
            // Removing first lets Add succeed when the key already exists; removing an absent key
            // just returns false.
            dictionary.Remove(key);
			dictionary.Add(key, value);
        }
	}
}
