using System;
using System.Diagnostics;

namespace Drabetia.Dictation.Core.Services.Logging {
	/// <summary>
	/// The debugger steps over these wrappers into the logger itself.
	/// </summary>
	[DebuggerStepThrough]
	public static class LoggerExtensions {
		/// <summary>
		/// Arguments pass through unformatted; the ILogger decides how to format them and whether
		/// to write anything.
		/// </summary>
		public static void Debug(this ILogger logger, string message, params object[] args) {
			logger.Log(LogLevel.Debug, null, message, args);
		}

		public static void Debug(this ILogger logger, Exception ex, string message, params object[] args) {
			logger.Log(LogLevel.Debug, ex, message, args);
		}

		/// <summary>
		/// Only the Info overloads check for a null logger; the others call Log on it directly.
		/// </summary>
		public static void Info(this ILogger logger, string message, params object[] args) {
			if (logger == null) {
				throw new ArgumentNullException("logger");
			}

			logger.Log(LogLevel.Info, null, message, args);
		}

		public static void Info(this ILogger logger, Exception ex, string message, params object[] args) {
			if (logger == null) {
				throw new ArgumentNullException("logger");
			}

			logger.Log(LogLevel.Info, ex, message, args);
		}

		/// <summary>
		/// Log a message at the Warning level.
		/// </summary>
		/// <param name="logger">The Logger to use.</param>
		/// <param name="message">A message, which may contain 0 or more formatting tokens.</param>
		/// <param name="args">Arguments corresponding to the formatting tokens in message.</param>
		public static void Warning(this ILogger logger, string message, params object[] args) {
			logger.Log(LogLevel.Warning, null, message, args);
		}

		public static void Warning(this ILogger logger, Exception ex, string message, params object[] args) {
			logger.Log(LogLevel.Warning, ex, message, args);
		}

		/// <summary>
		/// Log a message at the Error level.
		/// </summary>
		/// <param name="logger">The Logger to use.</param>
		/// <param name="message">A message, which may contain 0 or more formatting tokens.</param>
		/// <param name="args">Arguments corresponding to the formatting tokens in message.</param>
		public static void Error(this ILogger logger, string message, params object[] args) {
			// Forwards a null exception, so only the formatted message is logged.
			Error(logger, null, message, args);
		}

		public static void Error(this ILogger logger, Exception ex, string message, params object[] args) {
			logger.Log(LogLevel.Error, ex, message, args);
		}

		/// <summary>
		/// Log a message at the Fatal level.
		/// </summary>
		/// <param name="logger">The Logger to use.</param>
		/// <param name="message">A message, which may contain 0 or more formatting tokens.</param>
		/// <param name="args">Arguments corresponding to the formatting tokens in message.</param>
		public static void Fatal(this ILogger logger, string message, params object[] args) {
			Fatal(logger, null, message, args);
		}

		public static void Fatal(this ILogger logger, Exception ex, string message, params object[] args) {
			logger.Log(LogLevel.Fatal, ex, message, args);
		}
	}
}
