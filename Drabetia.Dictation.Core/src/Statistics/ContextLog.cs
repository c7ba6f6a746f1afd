using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Core.Statistics
{
    using Drabetia.Logging;

    /// <summary>
    /// A disposable scope that opens a MonitorProgress action when constructed and ends it on
    /// Dispose, so that `using (new ContextLog("name"))` times the enclosed block. To report a
    /// failure without a catch block, it records the latest first-chance exception on each thread.
    /// On Dispose it passes that exception to End only if an exception is being dispatched at that
    /// moment.
    /// </summary>
    public class ContextLog : IDisposable
    {
        /// <summary>
        /// ThreadStatic keeps an exception raised on one thread from being reported by a scope on
        /// another.
        /// </summary>
        [ThreadStatic]
        private static Exception _lastKnownException;
        private readonly string _contextName;

        static ContextLog()
        {
            // The subscription is made once per AppDomain, the first time this type is used.
            AppDomain.CurrentDomain.FirstChanceException += CurrentDomainFirstChanceException;
        }

        private static void CurrentDomainFirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            _lastKnownException = e.Exception;
        }

        public ContextLog(string contextName = "")
        {
            this._contextName = contextName;
            MonitorProgress.Begin(this._contextName);
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Because this is an explicit interface implementation, disposal happens through a using
        /// block or a cast to IDisposable.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed;

        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                var ex = GetCurrentException();

                MonitorProgress.End(this._contextName, ex);
                // Clearing the remembered exception keeps a later scope on this thread from
                // reporting a stale one.
                _lastKnownException = null;
            }

            _disposed = true;
        }

        #endregion        

        private Exception GetCurrentException()
        {
            // Exception pointers are non-zero only while an exception is in flight, for example
            // when Dispose runs from the finally block of a using statement during unwinding; on a
            // normal exit the result is null.
            IntPtr exceptionPointers = Marshal.GetExceptionPointers();
            if (exceptionPointers == IntPtr.Zero)
                return null;

            int code = Marshal.GetExceptionCode();
            if (code == 0)
                return null;

            return _lastKnownException;
        }

        /// <summary>
        /// The finalizer path skips MonitorProgress.End, so a scope that is never disposed leaves
        /// its action open.
        /// </summary>
        ~ContextLog()
        {
            Dispose(false);
        }
    }
}
