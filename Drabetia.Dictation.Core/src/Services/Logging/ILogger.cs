using System;

namespace Drabetia.Dictation.Core.Services.Logging
{
	/// <summary>
	/// A named logger. LoggerExtensions adds the Debug/Info/Warning/Error/Fatal shorthands.
	/// </summary>
	public interface ILogger
	{
		/// <summary>
		/// Writes message, formatted with args, at the given level; exception may be null.
		/// </summary>
		void Log(LogLevel logLevel, Exception exception, string message, params object[] args);

		bool IsTraceEnabled { get; }

		bool IsDebugEnabled { get; }

		bool IsInfoEnabled { get; }

		bool IsWarnEnabled { get; }

		bool IsErrorEnabled { get; }

		bool IsFatalEnabled { get; }
	}

	/// <summary>
	/// Makes the loggers of one logging implementation.
	/// </summary>
	public interface ILoggerFactory
	{
		ILogger LoggerFor(string name);
	}

	public enum LogLevel
	{
		Trace,
		Debug,
		Info,
		Warning,
		Error,
		Fatal
	}
}
