/*
 * Wraps an optional stored Action together with an ISetter of Action, and runs methods by handing
 * them to that setter's SetValue instead of calling them directly, so the setter decides when and
 * how each one runs. The parameterless Invoke uses the stored method, while Invoke(Action) uses
 * the one passed in. The implicit conversion exposes the parameterless form as a MethodBehavior
 * delegate.
 */
using System;

namespace DrabeTia.Client.Aspects.Interceptors
{
    /// <summary>
    /// The MethodInvoker class implements the Invoke methods that pass the
    /// delegate onto the setter which encapsulates the method dependent aspects of  
    /// the method.
    /// </summary>
    /// <remarks>This class uses inheritance to streamline the more traditional aggregation
    /// idiom. One of the concerns with inheritance is stack depth, if you are running into stack
    /// overflows, refactor this base class to use a MethodInvoker whose lifecycle is managed,
    /// and remove all virtual dependency chaining.</remarks>    
    [System.Diagnostics.DebuggerStepThrough]
    public abstract class MethodInvoker
    {
        /// <summary>
        /// Holds invoker object which methodreference will be passed itno.
        /// </summary>
        private readonly ISetter<Action> _methodInvoker;

        /// <summary>
        /// Holds method reference to invoke.
        /// </summary>
        private readonly Action _method;

        /// <summary>
        /// Constructer that takes a method setter as parameter.
        /// </summary>
        /// <param name="method">Method reference where periodic invocation will be managed.</param>
        /// <param name="methodSetter">Setter that will hold reference ot the method.</param>
        protected MethodInvoker(Action method, ISetter<Action> methodSetter)
        {
            _method = method;
            _methodInvoker = methodSetter;
        }

        /// <summary>
        /// Constructer that takes a method setter as parameter.
        /// </summary>
        /// <param name="methodSetter">Setter that will hold reference ot the method.</param>
        protected MethodInvoker(ISetter<Action> methodSetter)
        {
            // Leaves _method null, so the parameterless Invoke of such an invoker always returns
            // without calling the setter.
            _methodInvoker = methodSetter;
        }

        /// <summary>
        /// Invoke method reference that was initialized in the constructor.
        /// If no method reference was passed in to the constructor then this 
        /// has no effect.
        /// </summary>
        public void Invoke()
        {
            if ( _method == null )
            {
                return;
            }

            // The setter is not checked when it is stored, so a null one throws
            // NullReferenceException here on first use.
            _methodInvoker.SetValue(_method);
        }

        /// <summary>
        /// Invoke the method reference given.
        /// </summary>
        /// <param name="method">The reference of the method.</param>
        public void Invoke(Action method)
        {
            // Unlike the parameterless form, a null method is not filtered out but is passed to
            // the setter as it is.
            _methodInvoker.SetValue(method);
        }

        /// <summary>
        /// Helper method that invokes the action reference.
        /// </summary>
        /// <param name="task">The task to invoke.</param>
        protected void ActionInvoker(Action task)
        {
            task();
        }

        /// <summary>
        /// Implicit conversion operator takes a MethodInvoker and casts it into
        /// a MethodBehavior.
        /// </summary>
        /// <param name="invoker">Invoker reference to be cast as MethodBehavior</param>
        /// <returns>MethodBehavior with method reference as its delegate.</returns>
        public static implicit operator MethodBehavior(MethodInvoker invoker)
        {
            // invoker.Invoke resolves to the parameterless overload, the one matching
            // MethodBehavior's signature, so calling the result does nothing when no method was
            // stored.
            return new MethodBehavior(invoker.Invoke);
        }
    }
}
