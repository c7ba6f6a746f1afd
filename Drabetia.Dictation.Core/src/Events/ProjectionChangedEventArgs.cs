/*
 * Describes one change to a queried collection as five IQueryable sets: the original items, the
 * modified, added and removed items, and the resulting items, plus an optional equality comparer.
 * Static factories build these sets for common cases: a fresh set, removals, additions, a merge of
 * updates into an original, and a diff between an original and a new result. Matching is left to
 * the Changed, Added, Removed and Update extension methods. An instance can be filtered with
 * Project, re-based on a new superset with UpdateResultSet, tested for changes, and turned into
 * NotifyCollectionChangedEventArgs for bound collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Drabetia.Dictation.Core.ExtensionMethods;

namespace Drabetia.Dictation.Core.Events
{
    public class ProjectionChangedEventArgs<T> : EventArgs
    {
        private bool? _hasChanges;
        private readonly IEqualityComparer<T> _equality;

        public static ProjectionChangedEventArgs<T> New(IQueryable<T> completeSet, IEqualityComparer<T> compare = null)
        {
            // A first snapshot has no original, so every item counts as added and also forms the
            // result.
            return new ProjectionChangedEventArgs<T>(new T[] { }.AsQueryable(),
                new T[] { }.AsQueryable(),
                completeSet,
                new T[] { }.AsQueryable(),
                completeSet, compare);
        }
        public static ProjectionChangedEventArgs<T> Remove(IQueryable<T> originalItems, T removedItem, IEqualityComparer<T> compare = null)
        {
            var removeSet = new[] { removedItem }.AsQueryable();
            return Remove(originalItems, removeSet, compare);
        }
        public static ProjectionChangedEventArgs<T> Remove(IQueryable<T> originalItems, IQueryable<T> removeSet, IEqualityComparer<T> compare = null)
        {
            // Result is the original minus the removed items under the comparer. LINQ Except also
            // drops duplicates, so original {a, b, b, c} minus {b} gives {a, c}.
            return new ProjectionChangedEventArgs<T>(originalItems,
                new T[] { }.AsQueryable(),
                new T[] { }.AsQueryable(),
                removeSet,
                originalItems.Except(removeSet, compare), compare);
        }

        public static ProjectionChangedEventArgs<T> Add(IQueryable<T> originalItems, T addedItem, IEqualityComparer<T> compare = null)
        {
            var addedSet = new[] { addedItem }.AsQueryable();
            return Add(originalItems, addedSet, compare);
        }
        public static ProjectionChangedEventArgs<T> Add(IQueryable<T> originalItems, IQueryable<T> addSet, IEqualityComparer<T> compare = null)
        {
            // Both sets are materialized with ToList, so each extension query runs once, against
            // the original items as they stand now.
            var modifiedSet = originalItems.Changed(addSet, compare).ToList();
            var addedSet = originalItems.Added(addSet, compare).ToList();
            var removedSet = (new T[] { }).AsQueryable();
            // Result is what Update returns for the original items and the modified set, with the
            // newly added items appended at the end.
            var resultSet = originalItems.Update(modifiedSet, compare).Concat(addedSet);
            return new ProjectionChangedEventArgs<T>(originalItems,
                modifiedSet.AsQueryable(),
                addedSet.AsQueryable(),
                removedSet,
                resultSet.AsQueryable(), compare);
        }


        public static ProjectionChangedEventArgs<T> MergeUpdate(IQueryable<T> originalSet, IQueryable<T> updateSet, IEqualityComparer<T> compare = null)
        {
            // An empty update changes nothing: the original is returned as the result, and every
            // change set is empty.
            if (!updateSet.Any()) return new ProjectionChangedEventArgs<T>(originalSet, new T[] { }.AsQueryable(),
                                                                               new T[] { }.AsQueryable(),
                                                                               new T[] { }.AsQueryable(),
                                                                               originalSet, compare);
            // Against an empty original, every update item counts as added.
            if (!originalSet.Any()) return new ProjectionChangedEventArgs<T>(new T[] { }.AsQueryable(), new T[] { }.AsQueryable(),
                                                                                 updateSet,
                                                                                 new T[] { }.AsQueryable(),
                                                                                 updateSet, compare);

            var modifiedSet = originalSet.Changed(updateSet, compare);
            var addedSet = originalSet.Added(updateSet, compare).ToList();

            // This factory always reports an empty Removed set, unlike MergeResult. The result is
            // whatever Update builds from the original and the whole update set.
            var resultSet = originalSet.Update(updateSet, compare);

            return new ProjectionChangedEventArgs<T>(originalSet, modifiedSet.AsQueryable(), addedSet.AsQueryable(),
                                                     new T[] { }.AsQueryable(),
                                                     resultSet.AsQueryable(),
                                                     compare);
        }

        public static ProjectionChangedEventArgs<T> MergeResult(IQueryable<T> originalSet, IQueryable<T> resultSet, IEqualityComparer<T> compare = null)
        {
            // An empty new result means every original item is reported as removed.
            if (!resultSet.Any()) return new ProjectionChangedEventArgs<T>(originalSet, new T[] { }.AsQueryable(),
                                                                               new T[] { }.AsQueryable(),
                                                                               originalSet,
                                                                               resultSet, compare);
            if (!originalSet.Any()) return new ProjectionChangedEventArgs<T>(new T[] { }.AsQueryable(),
                new T[] { }.AsQueryable(), resultSet, new T[] { }.AsQueryable(), resultSet, compare);

            var modifiedSet = originalSet.Changed(resultSet, compare);
            var addedSet = originalSet.Added(resultSet, compare).ToList();
            var removedSet = originalSet.Removed(resultSet, compare).ToList();

            // The new result is taken as given rather than rebuilt from the original, so its order
            // and contents are the caller's.
            var newResult = resultSet;

            return new ProjectionChangedEventArgs<T>(originalSet, modifiedSet.AsQueryable(), addedSet.AsQueryable(),
                                                     removedSet.AsQueryable(),
                                                     newResult.AsQueryable(),
                                                     compare);

        }

        public ProjectionChangedEventArgs<T> UpdateResultSet(IQueryable<T> superSet)
        {
            // Rebuilds the original from a new superset by adding back the removed items and
            // taking out the added ones. For example, superset {a, c, d} with Added {d} and
            // Removed {b} gives {a, c, b}. Except also drops duplicates from the rebuilt original.
            return new ProjectionChangedEventArgs<T>(superSet.Concat(Removed).Except(Added, _equality).AsQueryable(),
                  Modified, Added, Removed, superSet.AsQueryable(), _equality);
        }

        public IQueryable<T> Modified { get; protected set; }
        public IQueryable<T> Orignal { get; protected set; }
        public IQueryable<T> Removed { get; protected set; }
        public IQueryable<T> Added { get; protected set; }
        public IQueryable<T> Result { get; protected set; }


        public bool HasChanges
        {
            get
            {
                // Computed on first read and then cached, so the change sets are queried for this
                // only once.
                if (!_hasChanges.HasValue)
                {
                    _hasChanges = Modified.Any() ||
                                  Added.Any() ||
                                  Removed.Any();
                }
                return _hasChanges.Value;
            }
        }

        public ProjectionChangedEventArgs(IQueryable<T> orignalSet,
            IQueryable<T> modifiedSet,
            IQueryable<T> addedSet,
            IQueryable<T> removedSet,
            IQueryable<T> resultSet,
            IEqualityComparer<T> compare = null)
        {
            Modified = modifiedSet;
            Orignal = orignalSet;
            Removed = removedSet;
            Added = addedSet;
            Result = resultSet;
            _equality = compare;
        }

        public bool Contains(Func<IQueryable<T>, IQueryable<T>> predicate)
        {
            // The same filter runs over each change set and the original, stopping at the first
            // match; Result is not checked.
            return predicate(Modified).Any() ||
                   predicate(Orignal).Any() ||
                   predicate(Added).Any() ||
                   predicate(Removed).Any();
        }

        public ProjectionChangedEventArgs<T> Project(Func<IQueryable<T>, IQueryable<T>> projection)
        {
            // The projected instance is built without a comparer, so its _equality is null.
            return new ProjectionChangedEventArgs<T>(projection(Orignal), projection(Modified), projection(Added), projection(Removed), projection(Result));
        }

        public IEnumerable<NotifyCollectionChangedEventArgs> AsNotifyCollectionChangedEventArgs()
        {
            // Notices come out lazily in the order Remove, Replace, Add. Empty sets yield no
            // notice, so an instance with no changes yields nothing.
            if (Removed.Any())
            {
                yield return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove,
                                                                  (Removed).ToList());
            }
            if (Modified.Any())
            {
                // The Replace notice pairs Modified as new items with, in the same order, the
                // Orignal item each one matches (by the comparer) as old items.
                yield return new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Replace,
                                                                  (Modified).ToList(),
                                                                  (Modified.Update(Orignal, _equality)).ToList());
            }


            if (Added.Any())
            {
                yield return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                                                                  (Added).ToList());
            }


        }
    }
}
