using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Drabetia.Dictation.Core.ExtensionMethods
{
    /// <summary>
    /// Caches results through weak references, so the garbage collector may drop results and the
    /// function then runs again for that argument.
    /// </summary>
    [DebuggerStepThrough]
    public static class Memoizer
    {
        /// <summary>
        ///     Memoizes the given delegate, essentially by caching the return value against the input value. The next time this is
        ///     called
        ///     again with the same input, the return value will be retrieved from the cache. This is much cheaper, and works
        ///     perfectly
        ///     for "pure" methods, which means they don't change the state of the class. Also, this implements the feature of
        ///     weak reference.
        ///     This is useful when your return object / value is really big.
        /// </summary>
        /// <typeparam name="TA">input type</typeparam>
        /// <typeparam name="TR">return type</typeparam>
        /// <param name="f">The function to memoize</param>
        /// <returns>A memoized function</returns>
        [DebuggerStepThrough]
        public static Func<TA, TR> Memoize<TA, TR>(this Func<TA, TR> f) where TR : class
        {
            var closureDictionary = new Dictionary<TA, WeakReference>();
            return a =>
            {
                // Null arguments bypass the cache, because Dictionary keys cannot be null.
                if (Equals(a, null))
                    return f(default(TA));
                WeakReference res;
                TR result;
                if (!closureDictionary.TryGetValue(a, out res))
                {
                    // Entries are never removed; keys stay even after their results are collected.
                    result = f(a);
                    res = new WeakReference(result);
                    closureDictionary.Add(a, res);
                }
                else if ((result = res.Target as TR) == null)
                    res.Target = result = f(a);

                // The result is held in a local so a strong reference exists before returning;
                // reading Target again could see null.
                GC.KeepAlive(result);
                return result;
            };
        }

        /// <summary>
        ///     Memoizes the given delegate, essentially by caching the return value against the input value. The next time this is
        ///     called
        ///     again with the same input, the return value will be retrieved from the cache. This is much cheaper, and works
        ///     perfectly for
        ///     "pure" methods, which means they don't change the state of the class.Also, this implements the feature of weak
        ///     reference.
        ///     This is useful when your return object / value is really big.
        /// </summary>
        /// <typeparam name="TA1">input parameter 1 type</typeparam>
        /// <typeparam name="TA2">input parameter 2 type</typeparam>
        /// <typeparam name="TR">return type</typeparam>
        /// <param name="f">The function to memoize</param>
        /// <returns>A memoized function</returns>
        [DebuggerStepThrough]
        public static Func<TA1, TA2, TR> Memoize<TA1, TA2, TR>(this Func<TA1, TA2, TR> f) where TR : class
        {
            return f.Tuplify<TA1, TA2, TR>().Memoize().Detuplify();
        }
    }
}
