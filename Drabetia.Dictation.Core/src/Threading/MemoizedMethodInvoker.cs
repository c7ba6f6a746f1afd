using System;
using System.Diagnostics;
using Drabetia.Dictation.Core.ExtensionMethods;

namespace Drabetia.Dictation.Core.Threading
{
	/// <summary>
	/// This clss provided a means of caching the results of a method based on the argument that is sent along with it
	/// The way the class is impemented means that it can be passed around as if it were a normal function
	/// 
	/// E.g.-
	/// var invoker = MemoizedMethodInvoker(Factorial_of_n)
	/// MethodBehavior(invoker)
	/// </summary>
	/// <typeparam name="TA"></typeparam>
	/// <typeparam name="TR"></typeparam>
	[DebuggerStepThrough]
	public class MemoizedMethodInvoker<TA, TR> where TR : class
    {
		/// <summary>
		/// Holds the memoized wrapper, so repeated arguments reuse results cached by Memoize.
		/// </summary>
		private readonly Func<TA, TR> _method;

		//--Static
		public static MemoizedMethodInvoker<TA, TR> Create(Func<TA, TR> method)
		{
			return new MemoizedMethodInvoker<TA, TR>(method);
		}
		/// <summary>
		/// This constructor is public, unlike the private one in the two-argument variant.
		/// </summary>
		public MemoizedMethodInvoker(Func<TA, TR> method)
		{
			_method = method.Memoize();
		}

		/// <summary>
		/// The cache is shared by every delegate created from this instance through the conversion.
		/// </summary>
		public static implicit operator MethodBehavior<TA, TR>(MemoizedMethodInvoker<TA, TR> invoker)
		{
			return invoker.Invoke;
		}

		public TR Invoke(TA argument)
		{
			return _method(argument);
		}
	}

	/// <summary>
	/// Two-argument memoizing invoker; build it through Create, since the constructor is private.
	/// </summary>
	[DebuggerStepThrough]
	public class MemoizedMethodInvokerPram2<TA1, TA2, TR> where TR : class
    {
        private readonly Func<TA1, TA2, TR> _method;

		//--.Static
		public static MemoizedMethodInvokerPram2<TA1, TA2, TR> Create(Func<TA1, TA2, TR> method)
		{
			return new MemoizedMethodInvokerPram2<TA1, TA2, TR>(method);
		}

		private MemoizedMethodInvokerPram2(Func<TA1, TA2, TR> method)
		{
			// The method is memoized once here; all later calls go through the cache.
			_method = method.Memoize();
		}

		public static implicit operator MethodBehavior<TA1, TA2, TR>(MemoizedMethodInvokerPram2<TA1, TA2, TR> invoker)
		{
			return invoker.Invoke;
		}
		public TR Invoke(TA1 argument1, TA2 argument2)
		{
			return _method(argument1, argument2);
		}
	}
}
