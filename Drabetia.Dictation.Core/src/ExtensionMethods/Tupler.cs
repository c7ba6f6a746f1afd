/*
 * Converts functions between taking separate arguments and taking one Tuple of those arguments, in
 * both directions, for two through seven arguments. Tuplify wraps a function so it can be called
 * with a single tuple. Detuplify wraps a tuple-taking function so it can be called with loose
 * arguments. Either way, the wrapper forwards to the original function on each call and adds no
 * other behaviour.
 */
namespace Drabetia.Dictation.Core.ExtensionMethods
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// DebuggerStepThrough on the class and on each method makes the debugger step over these
    /// one-line wrappers rather than into them.
    /// </summary>
    [DebuggerStepThrough]
    internal static class Tupler
    {
        // 2 Tupled Arguments
        [DebuggerStepThrough]
        internal static Func<Tuple<TA1, TA2>, TR> Tuplify<TA1, TA2, TR>(this Func<TA1, TA2, TR> func)
        {
            // Unpacks the tuple's items into the arguments in order, so Item1 feeds the first
            // parameter. A null tuple throws NullReferenceException when the wrapper is called.
            return (t) => func(t.Item1, t.Item2);
        }
        [DebuggerStepThrough]
        internal static Func<TA1, TA2, TR> Detuplify<TA1, TA2, TR>(this Func<Tuple<TA1, TA2>, TR> func)
        {
            // Builds a new Tuple on every call to hand the loose arguments to the wrapped
            // function.
            return (a, b) => func(Tuple.Create(a, b));
        }
        // 3 Tupled Arguments
        [DebuggerStepThrough]
        internal static Func<Tuple<TA1, TA2, TA3>, TR> Tuplify<TA1, TA2, TA3, TR>(this Func<TA1, TA2, TA3, TR> func)
        {
            return (t) => func(t.Item1, t.Item2, t.Item3);
        }
        [DebuggerStepThrough]
        internal static Func<TA1, TA2, TA3, TR> Detuplify<TA1, TA2, TA3, TR>(this Func<Tuple<TA1, TA2, TA3>, TR> func)
        {
            return (a, b, c) => func(Tuple.Create(a, b, c));
        }
        // 4 Tupled Arguments
        [DebuggerStepThrough]
        internal static Func<Tuple<TA1, TA2, TA3, TA4>, TR> Tuplify<TA1, TA2, TA3, TA4, TR>(this Func<TA1, TA2, TA3, TA4, TR> func)
        {
            return (t) => func(t.Item1, t.Item2, t.Item3, t.Item4);
        }
        [DebuggerStepThrough]
        internal static Func<TA1, TA2, TA3, TA4, TR> Detuplify<TA1, TA2, TA3, TA4, TR>(this Func<Tuple<TA1, TA2, TA3, TA4>, TR> func)
        {
            return (a, b, c, d) => func(Tuple.Create(a, b, c, d));
        }
        // 5 Tupled Arguments
        [DebuggerStepThrough]
        internal static Func<Tuple<TA1, TA2, TA3, TA4, TA5>, TR> Tuplify<TA1, TA2, TA3, TA4, TA5, TR>(this Func<TA1, TA2, TA3, TA4, TA5, TR> func)
        {
            return (t) => func(t.Item1, t.Item2, t.Item3, t.Item4, t.Item5);
        }
        [DebuggerStepThrough]
        internal static Func<TA1, TA2, TA3, TA4, TA5, TR> Detuplify<TA1, TA2, TA3, TA4, TA5, TR>(this Func<Tuple<TA1, TA2, TA3, TA4, TA5>, TR> func)
        {
            return (a, b, c, d, e) => func(Tuple.Create(a, b, c, d, e));
        }
        // 6 Tupled Arguments
        [DebuggerStepThrough]
        internal static Func<Tuple<TA1, TA2, TA3, TA4, TA5, TA6>, TR> Tuplify<TA1, TA2, TA3, TA4, TA5, TA6, TR>(this Func<TA1, TA2, TA3, TA4, TA5, TA6, TR> func)
        {
            return (t) => func(t.Item1, t.Item2, t.Item3, t.Item4, t.Item5, t.Item6);
        }
        [DebuggerStepThrough]
        internal static Func<TA1, TA2, TA3, TA4, TA5, TA6, TR> Detuplify<TA1, TA2, TA3, TA4, TA5, TA6, TR>(this Func<Tuple<TA1, TA2, TA3, TA4, TA5, TA6>, TR> func)
        {
            return (a, b, c, d, e, f) => func(Tuple.Create(a, b, c, d, e, f));
        }
        // 7 Tupled Arguments
        [DebuggerStepThrough]
        internal static Func<Tuple<TA1, TA2, TA3, TA4, TA5, TA6, TA7>, TR> Tuplify<TA1, TA2, TA3, TA4, TA5, TA6, TA7, TR>(this Func<TA1, TA2, TA3, TA4, TA5, TA6, TA7, TR> func)
        {
            // Seven is the largest count that Tuple.Create turns into a flat Tuple; an eighth item
            // would go into a nested Rest tuple.
            return (t) => func(t.Item1, t.Item2, t.Item3, t.Item4, t.Item5, t.Item6, t.Item7);
        }
        [DebuggerStepThrough]
        internal static Func<TA1, TA2, TA3, TA4, TA5, TA6, TA7, TR> Detuplify<TA1, TA2, TA3, TA4, TA5, TA6, TA7, TR>(this Func<Tuple<TA1, TA2, TA3, TA4, TA5, TA6, TA7>, TR> func)
        {
            return (a, b, c, d, e, f, g) => func(Tuple.Create(a, b, c, d, e, f, g));
        }
    }
}
