using System;
using System.Threading;
using System.Threading.Tasks;
using Drabetia.Dictation.Core.Services.Logging;

namespace DrabeTia.Client.Aspects.Interceptors.Lazy
{
    /// <summary>
    /// The LazyGetterSetter manages the async calls to the caller.
    /// </summary>
    /// <typeparam name="T">The underlying type of the getter and setter.</typeparam>
    public class LazyGetterSetter<T> : BaseGetterSetter<T>
    {
        /// <summary>
        /// Lock variable to ensure the pending set only happens once [Used for atomic syncronization.]
        /// </summary>
        private int _accessLock;

        /// <summary>
        /// Holds cached Value that is referenced by the getter/setter.
        /// </summary>
        private T _cachedValue;

        /// <summary>
        /// Holds the pending set value if the encapsulating lock is currently held.
        /// </summary>
        private T _pendingSetValue;

        /// <summary>
        /// Flag indicating that there are additional values in the pending queue.
        /// </summary>
        private Boolean _hasPendingValue;

        /// <summary>
        /// Flag indicating that there is a pending get to be processed.
        /// </summary>
        private Boolean _hasStaleValue;

        /// <summary>Initializes a new instance of the <see cref="LazyGetterSetter{T}"/> class.</summary>
        /// <param name="setterAction">The setter action.</param>
        public LazyGetterSetter(MethodSetter<T> setterAction) : base(setterAction, null)
        {
        }

        /// <summary>
        /// Awaitable setter
        /// </summary>
        /// <param name="value">Value to set</param>
        /// <returns>Task awaitable</returns>
        public async Task SetValueAsync(T value)
        {
            var oldCacheValue = _cachedValue;
            _cachedValue = value;

            if ( Interlocked.Exchange(ref _accessLock, 1) == 1 )
            {
                _pendingSetValue = value;
                _hasPendingValue = true;
                if ( Interlocked.CompareExchange(ref _accessLock, 1, 0) == 1 )
                {
                    return;
                }
                value = _pendingSetValue;
            }

            _hasPendingValue = false;

            try
            {
                await Task.Factory.StartNew(() => InvokeWeakSetter(value));
            }
            catch ( AspectInvokeException ai )
            {
                _cachedValue = oldCacheValue;
                Logger.Debug(ai, "Unable to call setter as function pointer is out of scope");
            }
            catch ( Exception e )
            {
                _cachedValue = oldCacheValue;
                Logger.Error(e, "Failed to set value asynchronously.");
                throw;
            }
            finally
            {
                Interlocked.Exchange(ref _accessLock, 0);
            }

            if ( _hasPendingValue )
            {
                SetValue(_pendingSetValue);
            }

            if ( _hasStaleValue )
            {
                // This will cause a loop to continue until no more values are necessary
                // Allowing the stack to unwind eventually.
                GetValueAsync();
            }
        }

        /// <summary>
        /// Non awaitable setter.
        /// </summary>
        /// <param name="value">Value to set</param>
        public override void SetValue(T value)
        {
            SetValueAsync(value);
        }

         /// <summary>
        /// For the lazy version of this proxy, we need to always get a value and we spin wait until it 
        /// has been loaded at which point it will return the result.
        /// </summary>
        /// <returns>Cached value of the encapsulated method.</returns>
        public override T GetValue()
        {
            if ( HasValidGetter )
            {
                using ( var syncManualResetEvent = new ManualResetEvent(false) )
                {
                    Action action =
                        // ReSharper disable once AsyncVoidLambda
                        async () =>
                        {
                            try
                            {
                                await GetValueAsync();
                            }
                            catch ( Exception ex )
                            {
                                Logger.Error(ex, "Failed to get value asynchronously.");
                            }
                            finally
                            {
                                syncManualResetEvent.Set();
                            }
                        };

                    Task.Factory.StartNew(action);

                    // Wait until the thread sets event  
                    syncManualResetEvent.WaitOne();
                }
            }

            return _cachedValue;
        }

        /// <summary>
        /// Awaitable getter.
        /// </summary>
        /// <returns>Value for get operation.</returns>
        public async Task<T> GetValueAsync()
        {
            if ( Interlocked.Exchange(ref _accessLock, 1) == 1 )
            {
                _hasStaleValue = true;
                return _cachedValue;
            }

            _hasStaleValue = false;

            try
            {
                _cachedValue = await Task<T>.Factory.StartNew(InvokeWeakGetter);
            }
            catch ( AspectInvokeException e )
            {
                Logger.Debug(e, "Unable to call getter as function pointer is out of scope");
            }
            finally
            {
                Interlocked.Exchange(ref _accessLock, 0);
            }

            if ( _hasPendingValue )
            {
                SetValue(_pendingSetValue);
            }

            if ( _hasStaleValue )
            {
                // This will cause a loop to continue until no more values are necessary
                // Allowing the stack to unwind eventually.
                GetValueAsync();
            }

            return _cachedValue;
        }
    }
}
