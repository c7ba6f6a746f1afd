/*
 * Wraps a one-argument function in the result of PersistingMemoize, built once in the constructor,
 * so Invoke calls that wrapped version. Create is the only way to build one, and an implicit
 * conversion turns it into a MethodBehavior over Invoke.
 */
using System;
using System.Diagnostics;
using Drabetia.Dictation.Core.ExtensionMethods;

namespace Drabetia.Dictation.Core.Threading
{
    [DebuggerStepThrough]
    public class PersistedMemoizedMethodInvoker<TA, TR>
    {
        public static PersistedMemoizedMethodInvoker<TA, TR> Create(Func<TA, TR> method, int maxCacheSize = -1)
        {
            return new PersistedMemoizedMethodInvoker<TA, TR>(method, maxCacheSize);
        }

        private PersistedMemoizedMethodInvoker(Func<TA, TR> method, int maxCacheSize = -1)
        { _method = method.PersistingMemoize(maxCacheSize); }

        public static implicit operator MethodBehavior<TA, TR>(PersistedMemoizedMethodInvoker<TA, TR> invoker)
        {
            return new MethodBehavior<TA, TR>(invoker.Invoke);
        }

        private readonly Func<TA, TR> _method;

        public TR Invoke(TA argument)
        {
            return _method(argument);
        }
    }
}
