/*
 * Sends every message to Logger at the matching level and, while the static debugViewer flag is
 * set, also to Trace with the level name as the category.
 */
using System;
using System.Diagnostics;
using DrabeTia.Libraries.Diagnostics;

namespace Drabetia.Hardware.Logging
{
    /// <summary>
    /// The device library's log: each line goes to the client's log, and while the event view is
    /// started (StartDebugViewer) also to the trace listeners, for a debug viewer to show.
    /// </summary>
    public static class HardwareLogger
    {
        /// <summary>
        /// Set and cleared by StartDebugViewer and StopDebugViewer and read by View on every call;
        /// it starts false, so tracing is off until started.
        /// </summary>
        private static bool debugViewer;

        public static void StartDebugViewer()
        {
            debugViewer = true;
        }

        public static void StopDebugViewer()
        {
            debugViewer = false;
        }

        public static void Debug(string message, params object[] args)
        {
            // Placeholders are filled only when arguments are passed: Debug("took {0} ms", 12)
            // logs "took 12 ms", while a message containing braces and passed without arguments is
            // logged unchanged instead of going through string.Format.
            if (args != null && args.Length > 0)
            {
                message = string.Format(message, args);
            }
            Logger.Debug(message);
            View("Debug", message, null);
        }

        public static void Info(string message, params object[] args)
        {
            if (args.Length > 0)
            {
                message = string.Format(message, args);
            }
            Logger.Info(message);
            View("Info", message, null);
        }

        public static void Warning(string message)
        {
            Logger.Warning(message);
            View("Warning", message, null);
        }

        public static void Warning(string message, Exception exception)
        {
            Logger.Warning(message, exception);
            View("Warning", message, exception);
        }

        public static void Error(string message)
        {
            Logger.Error(message);
            View("Error", message, null);
        }

        public static void Error(string message, Exception exception)
        {
            Logger.Error(message, exception);
            View("Error", message, exception);
        }

        private static void View(string level, string message, Exception exception)
        {
            if (debugViewer)
            {
                // level becomes the Trace category. An exception is appended after a space in its
                // string form, which includes its type, message and stack trace.
                Trace.WriteLine(exception == null ? message : message + " " + exception, level);
            }
        }
    }
}
