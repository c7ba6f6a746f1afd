/*
 * Wraps a setter and an optional getter so that a call arriving while another is running is
 * dropped rather than queued. One int flag, swapped with Interlocked.Exchange, is shared by
 * setting and getting, so a running set also makes a get return the cache, and a running get makes
 * a set do nothing. The last value set or fetched is kept in a cache that GetValue returns. Setter
 * and getter run on tasks started with Task.Factory.StartNew.
 */
using System.Threading;
using System.Threading.Tasks;
using Drabetia.Dictation.Core.Errors;
using Drabetia.Dictation.Core.Services.Logging;
using System;

namespace Drabetia.Dictation.Core.Threading
{
    public class IgnoreWhenBusyGetterSetter<T> : BaseGetterSetter<T>
    {
        #region Member fields

        private int _accessLock;
        private T _cachedValue;

        #endregion Member fields
        #region Lifecycle

        public IgnoreWhenBusyGetterSetter(MethodSetter<T> setterAction, MethodGetter<T> getterFunction)
            :base(setterAction, getterFunction)
        {
        }

        public IgnoreWhenBusyGetterSetter(MethodSetter<T> setterAction)
            : base(setterAction, null)
        {
        }

        #endregion Lifecycle

        #region Operations


        public async Task SetValueAsync(T value)
        {
            // The previous cache is saved so it can be restored if the setter fails.
            var projectedCache = _cachedValue;
            // Exchange returns the old flag; 1 means another call holds it, so this value is
            // discarded without being cached.
            if (Interlocked.Exchange(ref _accessLock, 1) == 1)
                return;
            try
            {
                // Caching before the setter runs means a get during the set returns the new value
                // through its busy path.
                _cachedValue = value;
                await Task.Factory.StartNew(() => InvokeWeakSetter(value));
            }
            catch (AspectInvokeException ex)
            {
                // This failure is logged at debug level and not rethrown, unlike other exceptions
                // below.
                _cachedValue = projectedCache;
                Logger.Debug(ex, "Unable to call setter as function pointer is out of scope");
            }
            catch (Exception ex)
            {
                _cachedValue = projectedCache;
                Logger.Error(ex, "Failed to set value asynchronously.");
                throw;
            }
            finally
            {
                // Running in finally releases the flag even when the exception is rethrown.
                Interlocked.Exchange(ref _accessLock, 0);
            }
        }

        public override void SetValue(T value)
        {
            // The task is not awaited, so SetValue returns once the setter task has started, and
            // an exception rethrown later is not seen by this caller.
            SetValueAsync(value);
        }

        public override T GetValue()
        {
            // Without a valid getter only the cached value is returned.
            if (HasValidGetter)
            {
                using (var syncManualResetEvent = new System.Threading.ManualResetEvent(false))
                {
                    // StartNew with an async lambda finishes its outer task at the first await, so
                    // the event is used to block until GetValueAsync really ends; setting it in
                    // finally ends the wait even after an error, which is only logged.
                    Task.Factory.StartNew(
                        async () =>
                        {
                            try
                            {
                                await GetValueAsync();
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(ex, "Failed to get value asynchronously.");
                            }
                            finally
                            {
                                syncManualResetEvent.Set();
                            }
                        });
                    syncManualResetEvent.WaitOne();
                }
            }
            return _cachedValue;
        }

        public async Task<T> GetValueAsync()
        {
            // When busy, the getter is not called and the current cache is returned.
            if (Interlocked.Exchange(ref _accessLock, 1) == 1)
                return _cachedValue;
            try
            {
                // Need a different thread as this object isn't initialized by the time caller is waiting for us.
                _cachedValue = await Task<T>.Factory.StartNew(InvokeWeakGetter);
            }
            catch (AspectInvokeException ex)
            {
                // The cache is left unchanged; other exceptions propagate after the flag is
                // released.
                Logger.Debug(ex, "Unable to call getter as function pointer is out of scope");
            }
            finally
            {
                Interlocked.Exchange(ref _accessLock, 0);
            }
            return _cachedValue;
        }
        #endregion Operations
    }
}
