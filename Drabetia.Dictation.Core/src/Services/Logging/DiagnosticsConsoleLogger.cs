/*
 * Writes log entries to System.Diagnostics.Trace and picks the Trace method from the level. Log
 * builds the text in order: it formats the arguments, appends the exception, then prefixes the
 * level name. Every Is*Enabled flag returns true, so callers that check them always go on to call
 * Log. The factory ignores the requested name.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Drabetia.Dictation.Core.Services.Logging
{
	public class DiagnosticsConsoleLogger : ILogger
	{
		/// <summary>
		/// Null args or an empty args array skip string.Format, so braces in a message logged
		/// without arguments are written as they stand.
		/// </summary>
		public void Log(LogLevel logLevel, Exception exception, string message, params object[] args)
		{
			if (message == null)
			{
				message = string.Empty;
			}

			if (args != null && args.Length > 0)
			{
				message = string.Format(CultureInfo.CurrentCulture, message, args); 
			}
			
			if (exception != null)
			{
				// Concatenation takes the exception's ToString text, so the type, message and
				// stack trace follow on a new line.
				message = message + Environment.NewLine + exception;
			}

			// For example, Warning with "disk low" produces "Warning: disk low" followed by a
			// newline.
			var fullMessage = string.Format("{0}: {1}" + Environment.NewLine, logLevel, message);
			switch (logLevel)
			{
				case LogLevel.Error :
					Trace.TraceError(fullMessage);
					break;
				case LogLevel.Fatal:
					Trace.TraceError(fullMessage);
					break;
				case LogLevel.Info :
					Trace.TraceInformation(fullMessage);
					break;
				case LogLevel.Trace :
					Trace.Write(fullMessage);
					break;
				case LogLevel.Warning :
					Trace.TraceWarning(fullMessage);
					break;
				// Debug entries are built and then dropped, so nothing is written for this level.
				case LogLevel.Debug :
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

	public class DiagnosticsLoggerFactory : ILoggerFactory
	{
		/// <summary>
		/// Each call returns a new logger that keeps no state, whatever the name.
		/// </summary>
		public ILogger LoggerFor(string name)
		{
			return new DiagnosticsConsoleLogger();
		}
	}
}
