/*
 * Parameterless and one-argument invokers built on IgnoreWhenBusyGetterSetter, whose setter
 * invokes whatever Action it is given. The method may be null, and both types offer a no-argument
 * Create.
 */
using System;
using System.Diagnostics;

namespace Drabetia.Dictation.Core.Threading
{
    [DebuggerStepThrough]
    public class IgnoreWhenBusyInvoker : MethodInvoker
    { 
        public static IgnoreWhenBusyInvoker Create(Action method)
        {
            return new IgnoreWhenBusyInvoker(method);
        }

        public static IgnoreWhenBusyInvoker Create()
        {
            return new IgnoreWhenBusyInvoker();
        }

        public IgnoreWhenBusyInvoker(Action method = null)
            :base(method, new IgnoreWhenBusyGetterSetter<Action>(a => a.Invoke()))
        { }
    }

    [DebuggerStepThrough]
    public class IgnoreWhenBusyInvokerParam1<T> : MethodInvokerParam1<T>
    {
        public static IgnoreWhenBusyInvokerParam1<T> Create(Action<T> method)
        {
            return new IgnoreWhenBusyInvokerParam1<T>(method);
        }

        public static IgnoreWhenBusyInvokerParam1<T> Create()
        {
            return new IgnoreWhenBusyInvokerParam1<T>();
        }

        /// <summary>
        /// Both types use the same Action-typed getter-setter; the one-argument type passes its
        /// Action&lt;T&gt; to MethodInvokerParam1 alongside it.
        /// </summary>
        public IgnoreWhenBusyInvokerParam1(Action<T> method = null)
            : base(method, new IgnoreWhenBusyGetterSetter<Action>(a => a.Invoke()))
        { }
    }
}
