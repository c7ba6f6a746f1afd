using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Drabetia.Dictation.Core.ExtensionMethods
{
    /// <summary>
    /// Caches results with strong references for the life of the returned delegate; the cache is a
    /// plain Dictionary, so the delegate must not be called from several threads at once.
    /// </summary>
    [DebuggerStepThrough]
    public static class PersistingMemoizer
    {
        /// <summary>
        ///     Memoizes the given delegate, essentially by caching the return value against the input value. The next time this is
        ///     called
        ///     again with the same input, the return value will be retrieved from the cache. This is much cheaper, and works
        ///     perfectly
        ///     for "pure" methods, which means they don't change the state of the class.
        /// </summary>
        /// <typeparam name="TA">input type</typeparam>
        /// <typeparam name="TR">return type</typeparam>
        /// <param name="f">The function to memoize</param>
        /// <param name="cacheMaxSize">Optional maximum number of items in the memoization cache</param>
        /// <returns>A memoized function</returns>
        [DebuggerStepThrough]
        public static Func<TA, TR> PersistingMemoize<TA, TR>(this Func<TA, TR> f, int cacheMaxSize = -1)
        {
            var closureDictionary = new Dictionary<TA, TR>();
            return a =>
            {
                // A null argument is never cached, because Dictionary keys cannot be null; f runs
                // on every such call.
                if (Equals(a, null))
                    return f(default(TA));
                TR res;
                if (!closureDictionary.TryGetValue(a, out res))
                {
                    res = f(a);
                    // With a limit the cache is emptied whole once full, not trimmed; e.g. with
                    // limit 2 the third new argument clears both entries and then adds itself.
                    if (cacheMaxSize != -1 && closureDictionary.Count >= cacheMaxSize)
                        closureDictionary.Clear();
                    closureDictionary.Add(a, res);
                }

                return res;
            };
        }

        /// <summary>
        ///     Memoizes the given delegate, essentially by caching the return value against the input value. The next time this is
        ///     called
        ///     again with the same input, the return value will be retrieved from the cache. This is much cheaper, and works
        ///     perfectly for
        ///     "pure" methods, which means they don't change the state of the class.
        /// </summary>
        /// <typeparam name="TA1">input parameter 1 type</typeparam>
        /// <typeparam name="TA2">input parameter 2 type</typeparam>
        /// <typeparam name="TR">return type</typeparam>
        /// <param name="f">The function to memoize</param>
        /// <param name="cacheMaxSize"> Optional maximum number of items in the memoization cache</param>
        /// <returns>A memoized function</returns>
        [DebuggerStepThrough]
        public static Func<TA1, TA2, TR> PersistingMemoize<TA1, TA2, TR>(this Func<TA1, TA2, TR> f, int cacheMaxSize = -1)
        {
            // Two arguments are packed into a Tuple used as the key, so caching depends on both
            // arguments' equality.
            return f.Tuplify<TA1, TA2, TR>().PersistingMemoize<Tuple<TA1, TA2>, TR>(cacheMaxSize).Detuplify();
        }
    }
}
