/*
 * Holds optional getter and setter delegates only through weak references, so the wrapper never
 * keeps them alive by itself. Subclasses implement GetValue and SetValue by calling
 * InvokeWeakGetter or InvokeWeakSetter to reach the delegates. A delegate that was not supplied
 * leaves its reference null. One that has been garbage collected makes the invoke helpers throw
 * AspectInvokeException, so whoever creates the delegates must keep them referenced while the
 * wrapper is in use.
 */
using System;

using Drabetia.Dictation.Core.Services.Logging;

namespace DrabeTia.Client.Aspects.Interceptors
{
    /// <summary>
    /// Base getter/setter implementation for encapsulating access.
    /// </summary>
    /// <typeparam name="T">The return type of the getter and parameter type of the setter.</typeparam>
    public abstract class BaseGetterSetter<T> : IGetterSetter<T>
    {
        /// <summary>
        /// Holds logger instance for debugging.
        /// </summary>
        protected readonly ILogger Logger = LogManager.GetLogger();

        /// <summary>
        /// Weak reference of getter function.
        /// </summary>
        private readonly WeakReference _getterWeakReference;

        /// <summary>
        /// Weak reference of setter function.
        /// </summary>
        private readonly WeakReference _setterWeakReference;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseGetterSetter{T}"/> class.
        /// </summary>
        protected BaseGetterSetter(MethodSetter<T> setterAction, MethodGetter<T> getterFunction)
        {
            // A null delegate leaves its weak reference null, which HasValidGetter reports as
            // false and the invoke helpers reject with NullReferenceException.
            if ( getterFunction != null )
            {
                // Only a weak reference is kept, so the delegate can be collected as soon as the
                // caller drops its own references to it.
                _getterWeakReference = new WeakReference(getterFunction);
            }

            if ( setterAction != null )
            {
                _setterWeakReference = new WeakReference(setterAction);
            }
        }

        /// <summary>
        /// Determines if the getter can be invoked.
        /// </summary>
        protected bool HasValidGetter
        {
            // False both when no getter was given and when it has been collected; true does not
            // promise the getter is still alive at the next call.
            get { return _getterWeakReference != null && _getterWeakReference.IsAlive; }
        }

        /// <summary>
        /// Invokes the getter function for the method.
        /// </summary>
        /// <returns>Getter return type result.</returns>
        protected T InvokeWeakGetter()
        {
            if ( _getterWeakReference == null )
            {
                throw new NullReferenceException("No Getter Delegate set.");
            }

            // Target is read into a local before the alive check, and while the local holds the
            // delegate it cannot be collected before the call below.
            var target = _getterWeakReference.Target;
            if ( !_getterWeakReference.IsAlive )
            {
                throw new AspectInvokeException("Was unable to invoke weak Getter as target is no longer alive.");
            }

            var weakGetter = target as MethodGetter<T>;
            if ( weakGetter == null )
            {
                throw new InvalidOperationException("Was unable to invoke weak Func as target is equal to null.");
            }

            return weakGetter();
        }

        /// <summary>
        /// Invokes the setter function for the method.
        /// </summary>
        /// <param name="value">The parameter passed onto the setter.</param>
        protected void InvokeWeakSetter(T value)
        {
            if ( _setterWeakReference == null )
            {
                throw new NullReferenceException("No Getter Delegate set.");
            }

            // The same order as in the getter applies here: the cast result keeps the delegate
            // alive through the call.
            var weakSetter = _setterWeakReference.Target as MethodSetter<T>;
            if ( !_setterWeakReference.IsAlive )
            {
                throw new AspectInvokeException("Was unable to invoke weak Setter as target is no longer alive.");
            }

            if ( weakSetter == null )
            {
                throw new InvalidOperationException("Was unable to invoke weak Action as target is equal to null.");
            }

            weakSetter(value);
        }

        /// <summary>
        /// Get the value.
        /// </summary>
        /// <returns>The encapsulated value.</returns>
        public abstract T GetValue();

        /// <summary>
        /// Set the value.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public abstract void SetValue(T value);
    }
}
