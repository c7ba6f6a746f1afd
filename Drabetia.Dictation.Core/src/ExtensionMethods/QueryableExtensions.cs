using System.Collections.Generic;
using System.Linq;

namespace Drabetia.Dictation.Core.ExtensionMethods
{
    /// <summary>
    /// Compares an original set with a newer one. Items are matched by the comparer (the default
    /// equality when null), which tells whether two items stand for the same thing.
    /// </summary>
    public static class QueryableExtensions
    {
        /// <summary>
        /// The items of the newer set that match an original item.
        /// </summary>
        public static IQueryable<T> Changed<T>(this IQueryable<T> original, IEnumerable<T> newer, IEqualityComparer<T> compare = null)
        {
            var originals = original.ToList();
            return newer.Where(item => originals.Contains(item, compare ?? EqualityComparer<T>.Default)).ToList().AsQueryable();
        }

        /// <summary>
        /// The items of the newer set that match no original item.
        /// </summary>
        public static IQueryable<T> Added<T>(this IQueryable<T> original, IEnumerable<T> newer, IEqualityComparer<T> compare = null)
        {
            var originals = original.ToList();
            return newer.Where(item => !originals.Contains(item, compare ?? EqualityComparer<T>.Default)).ToList().AsQueryable();
        }

        /// <summary>
        /// The original items that match no item of the newer set.
        /// </summary>
        public static IQueryable<T> Removed<T>(this IQueryable<T> original, IEnumerable<T> newer, IEqualityComparer<T> compare = null)
        {
            var newers = newer.ToList();
            return original.ToList().Where(item => !newers.Contains(item, compare ?? EqualityComparer<T>.Default)).ToList().AsQueryable();
        }

        /// <summary>
        /// The original items in their order, each replaced by the newer item that matches it.
        /// </summary>
        public static IQueryable<T> Update<T>(this IQueryable<T> original, IEnumerable<T> newer, IEqualityComparer<T> compare = null)
        {
            var comparer = compare ?? EqualityComparer<T>.Default;
            var newers = newer.ToList();
            return original.ToList().Select(item =>
            {
                var index = newers.FindIndex(n => comparer.Equals(item, n));
                return index < 0 ? item : newers[index];
            }).ToList().AsQueryable();
        }
    }
}
