/*
 * Factory methods that wrap delegates in invoker objects from the Threading namespace and return
 * them as MethodBehavior values, which callers invoke instead of the raw delegate. Each method
 * only forwards to a Create factory, so the lazy, idle-threshold and memoizing behavior lives in
 * those invoker classes. SafeEventHandler returns a handler that looks up the real handler each
 * time it is raised.
 */
using System;

namespace Drabetia.Dictation.Core
{
    using global::Drabetia.Dictation.Core.Threading;

    public static class MethodBehaviors
	{

		/// <summary>
		/// The factory runs on every raise, so it sees the handler value current at that moment; if
		/// the result is null, the raise does nothing.
		/// </summary>
		public static EventHandler SafeEventHandler(Func<EventHandler> unsafeEventFact)
		{
			return (sender, args) =>
			{
                var eh = unsafeEventFact();
                if (eh != null)
				    eh(sender, args);
			};
		}

		
		
		#region Method Behaviors

		public static MethodBehavior Lazy(Action action)
		{
			return LazyMethodInvoker.Create(action);
		}

		public static MethodBehavior<TArg1> Lazy<TArg1>(Action<TArg1> action)
		{
			return LazyMethodInvokerParam1<TArg1>.Create(action);
		}

		/// <summary>
		/// IgnoreWhenBusy creates the same LazyMethodInvoker as Lazy, so the two behave
		/// identically.
		/// </summary>
		public static MethodBehavior IgnoreWhenBusy(Action action)
		{
			return LazyMethodInvoker.Create(action);
		}

		public static MethodBehavior<TArg1> IgnoreWhenBusy<TArg1>(Action<TArg1> action)
		{
			return LazyMethodInvokerParam1<TArg1>.Create(action);
		}

		/// <summary>
		/// The threshold defaults to 100 and is passed unchanged to the invoker, which defines what
		/// the number means.
		/// </summary>
		public static MethodBehavior IdleThreshold(Action action, int idleThreshHold = 100)
		{
			return IdleThresholdMethodInvoker.Create(action, idleThreshHold);
		}

		public static MethodBehavior<TArg1> IdleThreshold<TArg1>(Action<TArg1> action, int idleThreshHold = 100)
		{
			return IdleThresholdMethodInvokerParam1<TArg1>.Create(action, idleThreshHold);
		}

		#endregion
		#region Memoized
		
		/// <summary>
		/// The in-memory memoize overloads require TResult to be a reference type; the persisted
		/// overloads have no such constraint.
		/// </summary>
		public static MethodBehavior<TArgs,TResult> Memoize<TArgs,TResult>(Func<TArgs,TResult> method)
		where TResult : class
		{
			return MemoizedMethodInvoker<TArgs,TResult>.Create(method);
		}

		public static MethodBehavior<TArgs,TResult> PersistedMemoize<TArgs,TResult>(Func<TArgs,TResult> method, int maxCacheSize = -1)
		{
			return PersistedMemoizedMethodInvoker<TArgs,TResult>.Create(method);
		}

		public static MethodBehavior<TArgs1, TArgs2, TResult> Memoize<TArgs1, TArgs2, TResult>(Func<TArgs1, TArgs2 ,TResult> method)
			where TResult : class
		{
			return MemoizedMethodInvokerPram2<TArgs1, TArgs2, TResult>.Create(method);
		}

		public static MethodBehavior<TArgs1, TArgs2, TResult> PersistedMemoize<TArgs1, TArgs2, TResult>(Func<TArgs1, TArgs2, TResult> method, int maxCacheSize = -1)
		{
			return PersistedMemoizedMethodInvokerPram2<TArgs1, TArgs2, TResult>.Create(method);
		}

		#endregion
	}
}
