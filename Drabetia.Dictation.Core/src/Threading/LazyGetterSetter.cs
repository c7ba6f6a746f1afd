using System;
using System.Threading;
using System.Threading.Tasks;
using Drabetia.Dictation.Core.Errors;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.Threading
{
	/// <summary>
	/// A class that hold the results of an Func or Action in a cache governed by a WeakReferenced.
	/// Spawns a thread whenever SetValue or GetValue are called.
	/// Setting values are dispatched async but throw exceptions that can only be handled by logs.
	/// GetValue(s) will block until the thread completes.
	/// </summary>
	/// <typeparam name="T">The return type of the getter as well as the setter value.</typeparam>
	public class LazyGetterSetter<T> : BaseGetterSetter<T>
	{
		/// <summary>
		/// Holds 1 while a set or get is running and 0 otherwise; callers that lose the exchange
		/// record their work in the pending or stale flags instead of waiting.
		/// </summary>
		private int _accessLock;

		private T _cachedValue;
		private T _pendingSetValue;

		private bool _hasPendingValue;
		private bool _hasStaleValue;


		public LazyGetterSetter(MethodSetter<T> setterAction, MethodGetter<T> getterFunction) : base(setterAction, getterFunction)
		{
		}

		public LazyGetterSetter(MethodSetter<T> setterAction) : base(setterAction, null)
		{
		}

		public async Task SetValueAsync(T value)
		{
			// Kept so the cache can be rolled back if the setter fails or its target has been
			// collected.
			T currentValue = _cachedValue;

			// Cache the value just in case it was requested before this value could be set.
			_cachedValue = value;

			// Only one lock can outstanding at a time, will return if we did not get the lock first
			if (Interlocked.Exchange(ref _accessLock, 1) == 1)
			{
				// If not, then we will set a pending value to be set upon ConcurrencyLock release.
				_pendingSetValue = value;
				// Only the latest pending value survives; earlier values set during the same
				// locked period are dropped.
				_hasPendingValue = true;
				if (Interlocked.CompareExchange(ref _accessLock, 1, 0) == 1)
				{
					return;
				}
				value = _pendingSetValue;
			}
			// A pending value is no longer needed.
			_hasPendingValue = false;

			// Try and set the value.
			try
			{
				// The value captured at entry is written, not _cachedValue, so a later value is
				// left to the pending path.
				await Task.Factory.StartNew(() => InvokeWeakSetter(value));
			}
			catch (AspectInvokeException ex)
			{
				// A collected setter target is logged at debug level and not rethrown, so callers
				// see no error.
				_cachedValue = currentValue;
				Logger.Debug(ex, "Unable to call setter as function pointer is out of scope");
			}
			catch (Exception ex)
			{
				_cachedValue = currentValue;
				Logger.Error(ex, "Failed to set value asynchronously.");
				// Rethrown after rollback, but SetValue does not await this task, so in that path
				// the error only reaches the log.
				throw;
			}
			finally
			{
				// Lets release the lock.
				Interlocked.Exchange(ref _accessLock, 0);
			}

			// Next do our book keeping...
			if (_hasPendingValue)
			{
				// Runs after the lock is released, so the pending set can take the lock itself.
				SetValue(_pendingSetValue);
			}

			if (_hasStaleValue)
			{
				// Not awaited; a get requested while the lock was held is replayed here and only
				// refreshes the cache.
				GetValueAsync();
			}
		}

		public override void SetValue(T value)
		{
			// Fire and forget: the task is dropped, so the caller continues before the setter has
			// run.
			SetValueAsync(value);
		}

		public override T GetValue()
		{
			// With no getter, or a collected getter target, the last cached value is returned
			// without blocking.
			if (HasValidGetter)
			{
				// This exists because the weak ref will not give up ownership of
				// its Func object as long as we await -- so we create a new Task
				// object (since Task objects require an immutable action).
				// Our Sync blocks untill GetValueAsync completes.
				using (var syncManualResetEvent = new ManualResetEvent(false))
				{
					// Errors are logged inside the lambda and the event is always set in finally,
					// so WaitOne cannot hang on a failed get.
					Action getValueAsync = async () =>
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
						};
					Task.Factory.StartNew(getValueAsync);
					// Blocks the calling thread until the async get finishes or fails.
					syncManualResetEvent.WaitOne();
				}
			}
			return _cachedValue;
		}

		public async Task<T> GetValueAsync()
		{
			if (Interlocked.Exchange(ref _accessLock, 1) == 1)
			{
				// The lock is busy, so the caller gets the cached value now and a fresh get is
				// scheduled for when the lock is released.
				_hasStaleValue = true;
				return _cachedValue;
			}

			_hasStaleValue = false;

			try
			{
				// Preserve any cache values should setting / getting fail.
				T value;
				var copyCached = _cachedValue;
				value = await Task<T>.Factory.StartNew(InvokeWeakGetter);
				_cachedValue = value;
			}
			catch (AspectInvokeException ex)
			{
				// Only a collected getter is swallowed; other exceptions pass to the caller after
				// the lock is released.
				Logger.Debug(ex, "Unable to call getter as function pointer is out of scope");
			}
			finally
			{
				// Lets release the lock.
				Interlocked.Exchange(ref _accessLock, 0);
			}

			// We do not want to run this code in the lock.
			// Since pendings will dispatch themselves as their own locks, we need to release this one first.
			if (_hasPendingValue)
			{
				SetValue(_pendingSetValue);
			}

			if (_hasStaleValue)
			{
				GetValueAsync();
			}

			return _cachedValue;
		}
	}
}
