/*
 * Adapts ILogger to a callback supplied by the caller. Each message is formatted with its
 * arguments and has the exception text appended on a new line. The result is handed over with the
 * level as its integer value. Every enabled flag returns true, so any filtering is left to the
 * callback.
 */
using System;

namespace Core.Audio.Logging
{
    public class DynamicLogger : ILogger
    {
        /// <summary>
        /// The callback receives the numeric level and the final text. It is invoked directly, so
        /// it must be non-null by the first Log call.
        /// </summary>
        private readonly Action<int, string> _writeToAnonymousLogger;
       

        public DynamicLogger(Action<int, string> writeToAnonymousLogger)
        {
           
           
            _writeToAnonymousLogger = writeToAnonymousLogger;
        }

        public void Log(LogLevel logLevel, Exception exception, string message, params object[] args)
        {
            if (message == null)
            {
                message = string.Empty;
            }

            if (args != null && args.Length > 0)
            {
                message = string.Format(System.Globalization.CultureInfo.CurrentCulture, message, args);
            }

            if (exception != null)
            {
                message = message + Environment.NewLine + exception;
            }

            // The cast passes the enum's underlying number, so the receiver must map it back to a
            // level itself.
            _writeToAnonymousLogger((int)logLevel, message);
        }

        public bool IsTraceEnabled
        {
            get { return true; }
        }

        public bool IsDebugEnabled
        {
            get { return true; }
        }

        public bool IsWarnEnabled
        {
            get { return true; }
        }

        public bool IsErrorEnabled
        {
            get { return true; }
        }

        public bool IsInfoEnabled
        {
            get { return true; }
        }

        public bool IsFatalEnabled
        {
            get { return true; }
        }
    }
}
