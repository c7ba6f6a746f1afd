using System;
using System.Diagnostics;

namespace Drabetia.Dictation.Core.Threading
{
	/// <summary>
	/// Provides a method with a given argument along with an implicit to allow it to be called using Invoke
	/// E.g.
	/// methodInvokerInstance(12345);
	/// </summary>
	/// <typeparam name="T"></typeparam>
	[DebuggerStepThrough]
	public abstract class MethodInvokerParam1<T>
    {
        private readonly Action<T> _method;
        private readonly ISetter<Action> _methodInvoker;

        protected MethodInvokerParam1(Action<T> method, ISetter<Action> methodInvoker)
        {
            _method = method;
            _methodInvoker = methodInvoker;
        }

        public static implicit operator MethodBehavior<T>(MethodInvokerParam1<T> invoker)
        {
            return invoker.Invoke;
        }

        public void Invoke(T args)
        {
            // The argument is captured in a closure, so the setter stores only a parameterless
            // Action.
            _methodInvoker.SetValue(() => _method(args));
        }

        /// <summary>
        /// Bypasses _method; the given action goes straight to the setter.
        /// </summary>
        public void Invoke(Action method)
        {
            _methodInvoker.SetValue(method);
        }
    }
}
