/*
 * Read-only to callers: the key and value an index reports when the entry under that key changes.
 */
using System;

namespace Drabetia.Dictation.Core.Events
{
    public class IndexChangedEventArgs<TKey, TValue> : EventArgs
    {
        public TKey Key { get; private set; }
        public TValue Value { get; private set; }
        public IndexChangedEventArgs(TKey key, TValue value)
        {
            Value = value;
            Key = key;
        }

    }
}
