/*
 * Forwards every IList<T> member to one private List<T>; the only behaviour of its own is that
 * enumeration runs over a snapshot.
 */
using System.Collections;
using System.Collections.Generic;
using Drabetia.Remoting;

namespace Drabetia.OlympusDevices.Remoting
{
    /// <summary>
    /// A list handed across the remoting boundary by reference. Enumerating it from another domain
    /// walks a copy taken when the enumeration starts.
    /// </summary>
    public class RemotableList<T> : MarshalByRefObjectSingleton, IList<T>
    {
        /// <summary>
        /// The single backing store. No member locks it, and the indexer, Insert and RemoveAt throw
        /// just as List&lt;T&gt; does on an index out of range.
        /// </summary>
        private readonly List<T> items = new List<T>();

        public T this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsReadOnly
        {
            // Always false; every mutating member acts directly on the inner list.
            get { return false; }
        }

        public void Add(T item)
        {
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Because the items are copied first, the list can change during a foreach without
            // breaking the loop: enumerating three items and adding a fourth inside the loop still
            // yields just the original three.
            return new List<T>(items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            items.Insert(index, item);
        }

        public bool Remove(T item)
        {
            return items.Remove(item);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }
    }
}
