/*
 * Keeps a list and a set of lookup indexes in step. IndexedList wraps a caller-supplied IList and,
 * after each add, insert, remove or clear, passes the affected item to every registered IIndex so
 * that index can add or drop it. OverrideableList forwards every IList member to an abstract
 * InnerList, which gives IndexedList virtual members to hook. NonPigeonHoledIndex is one such
 * index: it maps a key computed from each value to that value and raises IndexChanged whenever a
 * key gains or loses its entry. An index that is added late is first fed every item already in the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drabetia.Dictation.Core.Events;

namespace Drabetia.Dictation.Core.Data
{
    public class IndexedList<T> : OverrideableList<T>
    {
        protected override IList<T> InnerList
        {
            get { return _innerList; }
        }

        public IndexedList(IList<T> list)
        {
            _indexListLock = new object();

            _indexerList = new Dictionary<Type, IIndex<T>>();

            // The caller's list is kept as is, not copied, so changes made to it directly, outside
            // this wrapper, reach no index.
            _innerList = list;
        }

        /// <summary>
        /// Lookup is by the exact type the index was registered under, and AddIndex takes that from
        /// the instance's runtime type. Asking with an interface or base type finds no entry, and
        /// the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public IIndex<T> GetIndex<TIndex>() where TIndex:IIndex<T>
        {
            return _indexerList[typeof (TIndex)];
        }

        public void AddIndex(IIndex<T> index)
        {
            var type = index.GetType();
            // A second index of the same runtime type makes Dictionary.Add throw ArgumentException
            // before any item is indexed.
            _indexerList.Add(type, index);

            // Back-fills the new index with the items already present, so it matches the list from
            // the start.
            foreach (var item in InnerList)
            {
                index.IndexValue(item);
            }
        }

        public override void Add(T item)
        {
            base.Add(item);
            // The lock covers only the walk over the indexes; the inner list has already changed
            // before the lock is taken.
            lock (_indexListLock)
            {
                foreach (var index in _indexerList.Values)
                {
                    index.IndexValue(item);
                }
            }
        }

        public override void Clear()
        {
            base.Clear();
            lock (_indexListLock)
            {
                foreach (var index in _indexerList.Values)
                {
                    index.ClearIndex();
                }
            }
        }

        public override void Insert(int index, T item)
        {
            base.Insert(index,item);
            lock (_indexListLock)
            {
                foreach (var index1 in _indexerList.Values)
                {
                    index1.IndexValue(item);
                }
            }
        }

        public override bool Remove(T item)
        {
            var output = base.Remove(item);
            lock (_indexListLock)
            {
                foreach (var index in _indexerList.Values)
                {
                    index.UnindexValue(item);
                }
            }
            return output;

        }

        public override void RemoveAt(int index)
        {
            // The item is read before removal because afterwards this position holds the next item
            // or is out of range, and the indexes need the removed item.
            var item = this[index];
            base.RemoveAt(index);
            lock (_indexListLock)
            {
                foreach (var index1 in _indexerList.Values)
                {
                    index1.UnindexValue(item);
                }
            }
        }

        private readonly IDictionary<Type, IIndex<T>> _indexerList;
        private readonly IList<T> _innerList;
        private readonly object _indexListLock;
    }


    /// <summary>
    /// A unique key TKey gets mapped to an output value TValue
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public abstract class NonPigeonHoledIndex<TKey, TValue> : IKeyedIndex<TKey, TValue>
    {
        protected abstract bool TryCalculateIndexKey(TValue value, out TKey key);

        private readonly Dictionary<TKey, TValue> _dictionary = new Dictionary<TKey, TValue>();

        public event IndexChangedEventHandler<TKey, TValue> IndexChanged;

        private void OnIndexChanged(TKey key, TValue value)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot cause a NullReferenceException.
            var handler = IndexChanged;
            if (handler != null) handler(this,new IndexChangedEventArgs<TKey,TValue>(key,value));
        }

        void IIndex<TValue>.IndexValue(TValue value)
        {
            TKey key;
            // Values for which no key can be computed are left out of the index without error.
            if(!TryCalculateIndexKey(value, out key))
                return;

            // Dictionary.Add throws ArgumentException if another value already sits under this
            // key, so computed keys must be unique across the list. Through IndexedList, that
            // exception surfaces after the item is already in the list.
            _dictionary.Add(key, value);
            OnIndexChanged(key,value);

        }
        void IIndex<TValue>.UnindexValue(TValue value)
        {
            TKey key;
            if (!TryCalculateIndexKey(value, out key))
                return;

            // Removal goes by key alone, so whatever value is stored under that key is dropped.
            // The event then reports default(TValue) to signal that the key is now empty.
            _dictionary.Remove(key);
            OnIndexChanged(key, default(TValue));

        }
        void IIndex<TValue>.ClearIndex()
        {
            // Keys are copied first because the dictionary's live key view would be empty after
            // Clear, and each cleared key still needs its own event.
            var keys = _dictionary.Keys.ToList();
            _dictionary.Clear();
            foreach (var key in keys)
            {
                OnIndexChanged(key, default(TValue));
            }
        }

        public TValue this[TKey index]
        {
            get { return _dictionary[index]; }
        }

        public bool ContainsKey(TKey key)
        {
            return _dictionary.ContainsKey(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _dictionary.TryGetValue(key, out value);
        }
    }


    public abstract class OverrideableList<T>: IList<T>
    {
        protected abstract IList<T> InnerList { get; }

        public virtual IEnumerator<T> GetEnumerator()
        {
            return (InnerList).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (InnerList).GetEnumerator();
        }

        public virtual int IndexOf(T item)
        {
            return InnerList.IndexOf(item);

        }

        public virtual void Insert(int index, T item)
        {
            InnerList.Insert(index, item);
        }

        public virtual void RemoveAt(int index)
        {
            InnerList.RemoveAt(index);
        }

        public virtual T this[int index]
        {
            get { return InnerList[index]; }
            set { InnerList[index] = value; }
        }

        public virtual void Add(T item)
        {
            InnerList.Add(item);
        }

        public virtual void Clear()
        {
            InnerList.Clear();
        }

        public virtual bool Contains(T item)
        {
            return InnerList.Contains(item);
        }

        public virtual void CopyTo(T[] array, int arrayIndex)
        {
            InnerList.CopyTo(array, arrayIndex);
        }

        public virtual int Count
        {
            get { return InnerList.Count(); }
        }

        public virtual bool IsReadOnly
        {
            get { return InnerList.IsReadOnly; }
        }

        public virtual bool Remove(T item)
        {
            return InnerList.Remove(item);
        }

    }
}
