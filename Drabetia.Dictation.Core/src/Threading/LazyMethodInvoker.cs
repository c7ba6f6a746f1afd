using System;
using System.Diagnostics;

namespace Drabetia.Dictation.Core.Threading
{
	/// <summary>
	/// A method invoker that dispatches its method through a <see cref="LazyGetterSetter{T}"/>.
	/// </summary>
	[DebuggerStepThrough]
	public class LazyMethodInvoker : MethodInvoker
	{
		public static LazyMethodInvoker Create(Action method)
		{
			return new LazyMethodInvoker(method);
		}

		public static LazyMethodInvoker Create()
		{
			return new LazyMethodInvoker(null);
		}

		/// <summary>
		/// The lambda is held only through a WeakReference in BaseGetterSetter, and nothing else
		/// refers to it, so a collection can make later calls skip the action and log only at debug
		/// level.
		/// </summary>
		public LazyMethodInvoker(Action method = null)
			: base(method, new LazyGetterSetter<Action>(action => action()))
		{
		}
	}

	/// <summary>
	/// A method invoker with one argument that dispatches its method through a <see cref="LazyGetterSetter{T}"/>.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	[DebuggerStepThrough]
	public class LazyMethodInvokerParam1<T> : MethodInvokerParam1<T>
	{
		public static LazyMethodInvokerParam1<T> Create(Action<T> method)
		{
			return new LazyMethodInvokerParam1<T>(method);
		}

		public static LazyMethodInvokerParam1<T> Create()
		{
			return new LazyMethodInvokerParam1<T>(null);
		}

		/// <summary>
		/// Same weakly held dispatch lambda as LazyMethodInvoker, with the same risk of calls being
		/// skipped after a collection.
		/// </summary>
		public LazyMethodInvokerParam1(Action<T> method = null)
			: base(method, new LazyGetterSetter<Action>(action => action()))
		{
		}
	}
}
