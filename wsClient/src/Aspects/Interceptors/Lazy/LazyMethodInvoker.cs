/*
 * Builds a MethodInvoker whose setter is a LazyGetterSetter of Action, constructed with a lambda
 * that calls the Action it is handed. The base class's Invoke passes the stored or given Action to
 * that setter rather than calling it directly. The two Create factories match the constructor with
 * and without a stored method, and without one the parameterless Invoke does nothing.
 */
using System;

namespace DrabeTia.Client.Aspects.Interceptors.Lazy
{
    /// <summary>
    /// The LazyMethodInvoker class implemented the Invoke methods that manage the lazy
    /// delegate invocation. It passes the delegate off onto the LazyGetterSetter invocation.
    /// </summary>
    /// <remarks>This class uses inheritance to streamline the more traditional aggregation
    /// idiom. One of the concerns with inheritance is stack depth, if you are running into stack
    /// overflows, refactor this base class to use a MethodInvoker whose lifecycle is managed,
    /// and remove all virtual dependency chaining.</remarks> 
    [System.Diagnostics.DebuggerStepThrough]
    public class LazyMethodInvoker : MethodInvoker
    {
        /// <summary>
        /// Factory method to create a Lazy method invoker.
        /// </summary>
        /// <param name="method">The method to encapsulate.</param>
        /// <returns>A LazyMethodInvoker holding the encapsulated method reference.</returns>
        public static LazyMethodInvoker Create(Action method)
        {
            // A null method is allowed and yields an invoker whose parameterless Invoke does
            // nothing.
            return new LazyMethodInvoker(method);
        }

        /// <summary>
        /// Factory method to create a Lazy method invoker.
        /// </summary>
        public static LazyMethodInvoker Create()
        {
            return new LazyMethodInvoker();
        }

        /// <summary>
        /// Chained constructor to base class
        /// </summary>
        /// <param name="method">Method to allow invoke on.</param>
        public LazyMethodInvoker(Action method = null) : 
            base(method,
                 new LazyGetterSetter<Action>(a =>
                                                  {
                                                      // Runs the Action it receives; a null Action here
                                                      // throws NullReferenceException.
                                                      a();
                                                  }
                     ))
        {
        }
    }
}
