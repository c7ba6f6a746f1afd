/*
 * Offers level-named shortcuts over ILogger.Log, each with and without an exception. The message
 * and arguments pass through unchanged, so the logger itself does the formatting. Only the Info
 * overloads check for a null logger and throw ArgumentNullException; the others call Log on the
 * logger directly, so a null logger surfaces as a NullReferenceException.
 */
using System;

namespace Core.Audio.Logging
{
    public static class LoggerExtensions
    {
        public static void Debug(this ILogger logger, string message, params object[] args)
        {
            logger.Log(LogLevel.Debug, null, message, args);
        }

        public static void Debug(this ILogger logger, Exception ex, string message, params object[] args)
        {
            logger.Log(LogLevel.Debug, ex, message, args);
        }

        public static void Info(this ILogger logger, string message, params object[] args)
        {
            if (logger == null) throw new ArgumentNullException("logger");

            logger.Log(LogLevel.Info, null, message, args);
        }

        public static void Info(this ILogger logger, Exception ex, string message, params object[] args)
        {
            if (logger == null) throw new ArgumentNullException("logger");

            logger.Log(LogLevel.Info, ex, message, args);
        }

        public static void Warning(this ILogger logger, string message, params object[] args)
        {
            logger.Log(LogLevel.Warning, null, message, args);
        }

        public static void Warning(this ILogger logger, Exception ex, string message, params object[] args)
        {
            logger.Log(LogLevel.Warning, ex, message, args);
        }

        public static void Error(this ILogger logger, string message, params object[] args)
        {
            // The cast makes the call bind to the Exception overload, so null becomes the
            // exception and the message stays in the message slot.
            Error(logger, (Exception)null, message, args);
        }

        public static void Error(this ILogger logger, Exception ex, string message, params object[] args)
        {
            logger.Log(LogLevel.Error, ex, message, args);
        }
        public static void Fatal(this ILogger logger, string message, params object[] args)
        {
            // Same forwarding as Error: the null cast picks the overload that takes an exception.
            Fatal(logger, (Exception)null, message, args);
        }

        public static void Fatal(this ILogger logger, Exception ex, string message, params object[] args)
        {
            logger.Log(LogLevel.Fatal, ex, message, args);
        }
    }
}
