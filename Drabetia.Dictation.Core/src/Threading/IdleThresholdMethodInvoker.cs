/*
 * Two invokers, for parameterless and one-argument methods, each hand their base an
 * IdleThresholdGetterSetter whose setter runs whatever Action it is given, with an idle time
 * defaulting to 100.
 */
using System;
using System.Diagnostics;

namespace Drabetia.Dictation.Core.Threading
{
    [DebuggerStepThrough]
    public class IdleThresholdMethodInvoker : MethodInvoker
    {
        public static IdleThresholdMethodInvoker Create(Action method, int idleTime = 100)
        {
            return new IdleThresholdMethodInvoker(method, idleTime);
        }

        /// <summary>
        /// Private, so the parameterless type is built only through Create; the one-argument type's
        /// constructor is public.
        /// </summary>
        private IdleThresholdMethodInvoker(Action method, int idleTime = 100)
            : base(method, new IdleThresholdGetterSetter<Action>(action => action.Invoke(), idleTime))
        { }
    }

    [DebuggerStepThrough]
    public class IdleThresholdMethodInvokerParam1<T> : MethodInvokerParam1<T>
    {
        public static IdleThresholdMethodInvokerParam1<T> Create(Action<T> method, int idleTime = 100)
        {
            return new IdleThresholdMethodInvokerParam1<T>(method, idleTime);
        }

        public IdleThresholdMethodInvokerParam1(Action<T> method, int idleThreadHold = 100)
            : base (method, new IdleThresholdGetterSetter<Action>(action => action.Invoke(), idleThreadHold))
        {}
    }
}
