/*
 * Abstract wrapper that does not call actions itself but hands them to an ISetter<Action>, so the
 * setter a subclass supplies decides when and where they run. Invoke() passes the action stored at
 * construction, and Invoke(Action) passes the one given. The implicit conversion lets an instance
 * be used wherever a MethodBehavior is expected.
 */
using System;
using System.Diagnostics;

namespace Drabetia.Dictation.Core.Threading
{
	// Provides a method with a given argument along with an implicit to allow it to be called using Invoke
	// E.g.
	// methodInvokerInstance(12345);
    [DebuggerStepThrough]
    public abstract class MethodInvoker
    {
        private readonly ISetter<Action> _methodInvoker;
        private readonly Action _method;

        protected MethodInvoker(Action method, ISetter<Action> methodSetter)
        {
            _method = method;
            _methodInvoker = methodSetter;
        }

        /// <summary>
        /// This constructor leaves the stored action null, so the parameterless Invoke returns
        /// without reaching the setter.
        /// </summary>
        protected MethodInvoker(ISetter<Action> methodSetter)
        {
            _methodInvoker = methodSetter;
        }

        public void Invoke()
        {
            if (_method == null)
            {
                return;
            }
            _methodInvoker.SetValue(_method);
        }

        public void Invoke(Action method)
        {
            // No null check here: whatever is passed, null included, goes straight to the setter.
            _methodInvoker.SetValue(method);
        }

        protected void ActionInvoker(Action task)
        {
            task.Invoke();
        }

        public static implicit operator MethodBehavior(MethodInvoker invoker)
        {
            return invoker.Invoke;
        }
    }
}
