/*
 * Base for getter/setter wrappers that hold their getter and setter delegates only through weak
 * references. Subclasses implement GetValue and SetValue by calling InvokeWeakGetter or
 * InvokeWeakSetter. Those helpers throw when a delegate was never supplied, has been collected, or
 * is not of the expected type. Only the delegate object is weakly held, so it can be collected
 * once nothing else references that delegate, even while its target object lives.
 */
using System;
using Drabetia.Dictation.Core.Errors;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.Threading
{
	public abstract class BaseGetterSetter<T> : IGetterSetter<T>
	{
		private readonly WeakReference _getterWeakReference;
		private readonly WeakReference _setterWeakReference;

		public abstract T GetValue();
		public abstract void SetValue(T value);
		/// <summary>
		/// A snapshot only; the delegate can be collected right after this returns true, so
		/// invocation must still handle failure.
		/// </summary>
		protected bool HasValidGetter
		{
			get { return _getterWeakReference != null && _getterWeakReference.IsAlive; }
		}
		protected bool HasValidSetter
		{
			get { return _setterWeakReference != null && _setterWeakReference.IsAlive; }
		}
		/// <summary>
		/// Obtained from LogManager as each instance is constructed, for subclasses to report
		/// failures.
		/// </summary>
		protected readonly ILogger Logger = LogManager.GetLogger();

		/// <summary>
		/// A null argument leaves its weak reference null, so the matching Has check returns false
		/// and invoking throws NullReferenceException.
		/// </summary>
		protected BaseGetterSetter(MethodSetter<T> setterAction, MethodGetter<T> getterFunction)
		{
			if (getterFunction != null)
			{
				_getterWeakReference = new WeakReference(getterFunction);
			}
			if (setterAction != null)
			{
				_setterWeakReference = new WeakReference(setterAction);
			}
		}
		protected T InvokeWeakGetter()
		{
			if (_getterWeakReference == null)
			{
				throw new NullReferenceException("No Getter Delegate set.");
			}
			if (!_getterWeakReference.IsAlive)
			{
				throw new AspectInvokeException("Was unable to invoke weak Getter as target is no longer alive.");
			}
			// Copying Target into a strong local keeps the delegate alive for the call. If
			// collection happens between the IsAlive check and this read, Target is null and
			// InvalidOperationException is thrown instead.
			var weakFuncDereference = _getterWeakReference.Target as MethodGetter<T>;
			if (weakFuncDereference == null)
			{
				throw new InvalidOperationException("Was unable to invoke weak Func as target is equal to null.");
			}
			return weakFuncDereference();
		}
		protected void InvokeWeakSetter(T value)
		{
			if (_setterWeakReference == null)
			{
				throw new NullReferenceException("No Setter Delegate set.");
			}
			// Target is read before the IsAlive check here. A collected delegate still fails at
			// the IsAlive check with AspectInvokeException, and a surviving one is held by this
			// local during the call.
			var weakFuncDereference = _setterWeakReference.Target as MethodSetter<T>;
			if (!_setterWeakReference.IsAlive)
			{
				throw new AspectInvokeException("Was unable to invoke weak Setter as target is no longer alive.");
			}
			if (weakFuncDereference == null)
			{
				throw new InvalidOperationException("Was unable to invoke weak Action as target is equal to null.");
			}
			weakFuncDereference(value);
		}
	}
}
