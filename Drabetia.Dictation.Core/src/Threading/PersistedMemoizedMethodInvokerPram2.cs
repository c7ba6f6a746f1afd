using System;
using System.Diagnostics;
using Drabetia.Dictation.Core.ExtensionMethods;

namespace Drabetia.Dictation.Core.Threading
{
	/// <summary>
	/// This calss provided a means of caching the results of a method based on the arguments that are sent along with it
	/// The way the class is implemennted means that it can be passed around as if it were a normal function
	/// E.g.
	/// var invoker = MemoizedMethodInvokerPram2(Factorial_of_n);
	/// MethodBehavior(invoker);
	/// </summary>
	/// <typeparam name="TA1"></typeparam>
	/// <typeparam name="TA2"></typeparam>
	/// <typeparam name="TR"></typeparam>
	[DebuggerStepThrough]
	public class PersistedMemoizedMethodInvokerPram2<TA1, TA2, TR> 
    {
        /// <summary>
        /// Wraps the memoized function returned by PersistingMemoize, not the raw method.
        /// </summary>
        private readonly Func<TA1, TA2, TR> _method;

        //--.Static
        public static PersistedMemoizedMethodInvokerPram2<TA1, TA2, TR> Create(Func<TA1, TA2, TR> method, int maxCacheSize = -1)
		{
			return new PersistedMemoizedMethodInvokerPram2<TA1, TA2, TR>(method, maxCacheSize);
		}

		private PersistedMemoizedMethodInvokerPram2(Func<TA1, TA2, TR> method, int maxCacheSize = -1)
		{
			_method = method.PersistingMemoize(maxCacheSize);
		}

		/// <summary>
		/// Lets the invoker be passed as a plain two-argument delegate while its cache stays in
		/// use.
		/// </summary>
		public static implicit operator MethodBehavior<TA1, TA2, TR>(PersistedMemoizedMethodInvokerPram2<TA1, TA2, TR> invoker)
		{
			return invoker.Invoke;
		}
		public TR Invoke(TA1 argument1, TA2 argument2)
		{
			return _method(argument1, argument2);
		}
	}
}
