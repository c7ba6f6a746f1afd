/*
 * Groups values into per-key lists, with the key for each value computed by a subclass through
 * TryCalculateIndexKey, and values that get no key are ignored. IndexValue and UnindexValue are
 * reached only through the IIndex interface; they keep the dictionary in step and raise
 * IndexChanged with the key and its current list after each change. ClearIndex raises one event
 * for every key that existed, each with an empty list. Readers use the indexer, ContainsKey and
 * TryGetValue.
 */
using System.Collections.Generic;
using Drabetia.Dictation.Core.Events;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.Data
{
    public abstract class PigeonHoledIndex<TKey, TValue> : IKeyedPigeonHoledIndex<TKey, TValue>, IIndex<TValue>
    {
        private readonly Dictionary<TKey, IList<TValue>> _dictionary =
            new Dictionary<TKey, IList<TValue>>();

        public event IndexChangedEventHandler<TKey, IEnumerable<TValue>> IndexChanged;

        private void OnIndexChanged(TKey key, IEnumerable<TValue> values)
        {
            // Copying the event to a local first means a handler removed on another thread between
            // the null check and the call cannot cause a null invocation.
            var handler = IndexChanged;
            if (handler != null)
                handler(this, new IndexChangedEventArgs<TKey, IEnumerable<TValue>>(key, values));
        }

        void IIndex<TValue>.IndexValue(TValue value)
        {
            TKey indexKey;
            if (!TryCalculateIndexKey(value, out indexKey))
                return;

            IList<TValue> values;
            if (!_dictionary.TryGetValue(indexKey, out values))
            {
                values = new List<TValue>();
                _dictionary.Add(indexKey, values);
            }

            // Duplicates are kept, so indexing the same value twice stores it twice, and each
            // UnindexValue removes one occurrence.
            values.Add(value);
            OnIndexChanged(indexKey, values);
        }   
     
        void IIndex<TValue>.UnindexValue(TValue value)
        {
            TKey indexKey;
            if (!TryCalculateIndexKey(value, out indexKey))
                return;

            IList<TValue> values;
            if (!_dictionary.TryGetValue(indexKey, out values))
                return;

            values.Remove(value);
            // Dropping the key when the last value goes makes ContainsKey false for it; the event
            // below still passes the now-empty list, and it is raised even if the value was not in
            // the list.
            if (values.Count == 0) // no more values, so remove the key
                _dictionary.Remove(indexKey);

            OnIndexChanged(indexKey, values);
        }

        void IIndex<TValue>.ClearIndex()
        {
            // Keys are copied before Clear so events can still be raised for them once the
            // dictionary is empty.
            var keys = new List<TKey>(_dictionary.Keys);
            _dictionary.Clear();
            foreach (var key in keys)
                OnIndexChanged(key, new List<TValue>());
        }

        protected abstract bool TryCalculateIndexKey(TValue value, out TKey key);

        public IEnumerable<TValue> this[TKey index]
        {
            get
            {
                IList<TValue> values;
                // A missing key yields an empty array rather than null; a present key returns the
                // stored list itself, so later index changes show through it.
                return _dictionary.TryGetValue(index, out values) ? values : new TValue[0];
            }
        }

        public bool ContainsKey(TKey key)
        {
            return _dictionary.ContainsKey(key);
        }

        public bool TryGetValue(TKey key, out IEnumerable<TValue> value)
        {
            IList<TValue> values;
            var result = _dictionary.TryGetValue(key, out values);
            // On a miss the out value is null, unlike the indexer's empty result.
            value = values;
            return result;
        }
    }

}
