using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.Threading
{
	/// <summary>
	/// A class that hold the results of an Func or Action in a cache governed by a WeakReference.
	/// Delegates any SetValue calls off to a spawned Thread and awaits consumer IdleThreasholdTims prior to setting.
	/// Will not wait more then IdleThresholdTime since the first value was set.
	/// Spawns a thread whenever setting. GetValue resolved locally.
	/// </summary>
	/// <typeparam name="T">The return type of the getter. Can be void as well as the setter value.</typeparam>
	[DebuggerStepThrough]
	public class IdleThresholdGetterSetter<T> : BaseGetterSetter<T>
	{
		/// <summary>
		/// Set to 1 while a background task is waiting to call the setter, so only one waiting task
		/// runs at a time.
		/// </summary>
		private int _waitingForIdle;
		/// <summary>
		/// Milliseconds still to sleep; each SetValue resets it to IdleThreadHold, which extends
		/// the wait.
		/// </summary>
		private int _idlePendingTime;
		private T _cachedValue;


		public int IdleThreadHold { get; set; }

		public IdleThresholdGetterSetter(MethodSetter<T> setterAction, MethodGetter<T> getterFunction, int idleThreadHold = 100)
			: base(setterAction, getterFunction)
		{
			IdleThreadHold = idleThreadHold;
		}

		public IdleThresholdGetterSetter(MethodSetter<T> setterAction, int idleThreadHold = 100)
			: base(setterAction, null)
		{
			IdleThreadHold = idleThreadHold;
		}

		/// <summary>
		/// Runs on the caller's thread without caching and throws if the getter is missing or has
		/// been collected.
		/// </summary>
		public override T GetValue() 
		{
			return InvokeWeakGetter();
		}

		public override void SetValue(T value)
		{
			_cachedValue = value;
			Interlocked.Exchange(ref _idlePendingTime, IdleThreadHold);
			// Later calls only refresh the value and the timer; the running task picks up the
			// newest _cachedValue.
			if (Interlocked.Exchange(ref _waitingForIdle, 1) == 1)
			{
				// Since we are already idle-time-tracking, we can exit.
				// idlePendingTime will handle setting its own value.
				return;
			}
			Task.Factory.StartNew(() =>
				{
					do
					{
					try
					{
						//this loop ensures that idlePendingTime has been allowed to complete its idle period.
						while (_idlePendingTime > 0)
						{
							// Takes the remaining time and zeroes it in one step. If another
							// SetValue arrives during the sleep, the loop sleeps again. Example: a
							// hold of 100 with a set 50 ms in gives roughly 150 ms in total.
							Thread.Sleep(Interlocked.Exchange(ref _idlePendingTime, 0));
						}
						InvokeWeakSetter(_cachedValue);
					}
					catch (Exception ex)
					{
						Logger.Error(ex, "Delayed Invoke threw an exception.");
					}
					finally
					{
						// Cleared even when the setter throws, so the next SetValue starts a new
						// task.
						Interlocked.Exchange(ref _waitingForIdle, 0);
					}
					}
					while (_idlePendingTime > 0 && Interlocked.CompareExchange(ref _waitingForIdle, 1, 0) == 0);
				});
		}
	}
}
