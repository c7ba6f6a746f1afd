using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Drabetia.Dictation.Core.ExtensionMethods
{
    /// <summary>
    /// Rebuilds collection change events with their items passed through a projection, keeping
    /// action and indexes.
    /// </summary>
    public static class NotifyCollectionChangeProjectionExtentions
    {
        /// <summary>
        /// Helper extension to project a <see cref="NotifyCollectionChangedEventArgs"/> object into a new form, for example if the underlying type has changed, like a group by
        /// </summary>
        /// <typeparam name="T">Collection type</typeparam>
        /// <param name="source">The source notify collection prior to any changes</param>
        /// <param name="projection">Function to project enumrable of objects of type TSourceType</param>
        /// <returns>New NotifyCollectionChangedEventArgs with projected objects</returns>
        public static NotifyCollectionChangedEventArgs Project<T>(this NotifyCollectionChangedEventArgs source,
            Func<IQueryable<T>, IQueryable<object>> projection)
        {
            var action = source.Action;
            // Items not of type T are dropped by OfType before projecting, so projected lists can
            // be shorter than the source lists and no longer match the indexes.
            var newItems = source.NewItems == null
                ? null
                : ArrayList.ReadOnly(
                    projection.Invoke(source.NewItems.OfType<T>().AsQueryable())
                    .ToArray());

            var oldItems = source.OldItems == null
                ? null
                : ArrayList.ReadOnly(
                    projection.Invoke(source.OldItems.OfType<T>().AsQueryable())
                    .ToArray());

            var newIndex = source.NewStartingIndex;
            var oldIndex = source.OldStartingIndex;
            return Ctor(action, newItems, oldItems, newIndex, oldIndex);
        }

        private static NotifyCollectionChangedEventArgs Ctor(NotifyCollectionChangedAction action,
            IList newItems, IList oldItems, int newIndex, int oldIndex)
        {
            switch (action)
            {
                case NotifyCollectionChangedAction.Add:
                    return new NotifyCollectionChangedEventArgs(action, newItems, newIndex);
                case NotifyCollectionChangedAction.Replace:
                    return new NotifyCollectionChangedEventArgs(action, newItems, oldItems, newIndex);
                case NotifyCollectionChangedAction.Remove:
                    return new NotifyCollectionChangedEventArgs(action, oldItems, oldIndex);
                case NotifyCollectionChangedAction.Move:
                    // Move passes the new items with both indexes, as the Move form of the event
                    // args constructor requires.
                    return new NotifyCollectionChangedEventArgs(action, newItems, newIndex, oldIndex);
                case NotifyCollectionChangedAction.Reset:
                    // Reset carries no items; a non-null list would make the event args
                    // constructor throw.
                    return new NotifyCollectionChangedEventArgs(action, (IList)null);
                default:
                    throw new ArgumentOutOfRangeException("action");
            }
        }
    }
}
