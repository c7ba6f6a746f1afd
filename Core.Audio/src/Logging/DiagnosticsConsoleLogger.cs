/*
 * Builds a log line from the message, its format arguments and any exception, prefixes the level
 * name, and writes it to the System.Diagnostics trace listeners. Every level is written except
 * Debug. Each enabled flag returns true.
 */
using System;
using System.Diagnostics;

namespace Core.Audio.Logging
{
    public class DiagnosticsConsoleLogger : ILogger
    {
        public void Log(LogLevel logLevel, Exception exception, string message, params object[] args)
        {
            if (message == null)
                message = String.Empty;
            // Formatting runs only when arguments are given, so a message with literal braces and
            // no arguments passes through as is; for example "{0} ms" with args {12} becomes "12
            // ms" under the current culture.
            if (args != null && args.Length > 0)
                message = String.Format(System.Globalization.CultureInfo.CurrentCulture, message, args);

            if (exception != null)
            {
                message = message + Environment.NewLine + exception;
            }

            // The enum name leads the line, as in "Warning: disk slow". A newline is added because
            // Trace.Write does not add one.
            string messageWithType = string.Format("{0}: {1}" + Environment.NewLine, logLevel, message);

            switch (logLevel)
            {
                case LogLevel.Error:
                    Trace.Write(messageWithType);
                    break;
                case LogLevel.Fatal:
                    Trace.Write(messageWithType);
                    break;
                case LogLevel.Info:
                    Trace.Write(messageWithType);
                    break;
                case LogLevel.Trace:
                    Trace.Write(messageWithType);
                    break;
                case LogLevel.Warning:
                    Trace.Write(messageWithType);
                    break;
                // Debug entries are built but nothing is written for them.
                case LogLevel.Debug:
                    break;
            }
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
