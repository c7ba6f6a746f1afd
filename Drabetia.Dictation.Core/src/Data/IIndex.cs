/*
 * Declares three index contracts. The base one adds, removes and clears values. A keyed variant
 * maps each key to a single value, and a pigeon-holed variant maps each key to a sequence of
 * values. Both keyed forms declare an IndexChanged event typed to what a key holds.
 */
using System.Collections.Generic;
using Drabetia.Dictation.Core.Events;

namespace Drabetia.Dictation.Core.Data
{
	public interface IIndex<in TValue>
	{
		void IndexValue(TValue value);

		void UnindexValue(TValue value);

		void ClearIndex();
	}

	public interface IKeyedIndex<TKey, TValue> : IIndex<TValue>
	{
		TValue this[TKey index] { get; }

		bool ContainsKey(TKey key);

		bool TryGetValue(TKey key, out TValue value);

		event IndexChangedEventHandler<TKey, TValue> IndexChanged;
	}

	/// <summary>
	/// The indexer and TryGetValue hand back a sequence per key, so several indexed values can
	/// share one key.
	/// </summary>
	public interface IKeyedPigeonHoledIndex<TKey, TValue> : IIndex<TValue>
	{
		IEnumerable<TValue> this[TKey index] { get; }

		bool ContainsKey(TKey key);

		bool TryGetValue(TKey key, out IEnumerable<TValue> value);

		event IndexChangedEventHandler<TKey, IEnumerable<TValue>> IndexChanged;
    }
}
