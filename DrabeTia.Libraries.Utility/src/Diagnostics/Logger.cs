/*
 * Routes log calls from anywhere in the client to a named core logger, found by walking the call
 * stack. Each public method passes its level, optional exception, message and arguments to Write.
 * Write looks up the logger of the class three frames up and logs there; IsDebugLoggingEnabled
 * looks two frames up. Every method is marked NoInlining because an inlined frame would shift
 * those counts and log under the wrong class.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Drabetia.Dictation.Core.Services.Logging;

namespace DrabeTia.Libraries.Diagnostics
{
    /// <summary>
    /// Static logging entry point of the client parts. Each call is written through the core
    /// LogManager, to the logger named after the calling class.
    /// </summary>
    public static class Logger
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug()
        {
            // Frame 1 is the caller, so its method name becomes the message, e.g. a call inside
            // Save logs "Save" at debug level.
            var method = new StackFrame(1, false).GetMethod();
            Write(LogLevel.Debug, null, method.Name, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string message, params object[] args)
        {
            Write(LogLevel.Debug, null, message, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string message, Exception exception)
        {
            Write(LogLevel.Debug, exception, message, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Info(string message, params object[] args)
        {
            Write(LogLevel.Info, null, message, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warning(object message)
        {
            // An exception passed as the message is also logged as the exception. Any other object
            // is logged only as its string, and null as an empty one.
            Write(LogLevel.Warning, message as Exception, Convert.ToString(message), null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warning(string message, params object[] args)
        {
            Write(LogLevel.Warning, null, message, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warning(string message, Exception exception)
        {
            Write(LogLevel.Warning, exception, message, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(object message)
        {
            Write(LogLevel.Error, message as Exception, Convert.ToString(message), null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string message, params object[] args)
        {
            Write(LogLevel.Error, null, message, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string message, Exception exception)
        {
            Write(LogLevel.Error, exception, message, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fatal(string message)
        {
            Write(LogLevel.Fatal, null, message, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fatal(string message, Exception exception)
        {
            Write(LogLevel.Fatal, exception, message, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDebugLoggingEnabled()
        {
            // Depth 2 reaches the caller: frame 0 is CallerLogger and frame 1 is this method.
            return CallerLogger(2).IsDebugEnabled;
        }

        /// <summary>
        /// Depth 3 reaches the code that called a public method: frame 0 is CallerLogger, 1 is
        /// Write and 2 is the public method. A null message becomes an empty string and null
        /// arguments an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(LogLevel level, Exception exception, string message, object[] args)
        {
            // The loggers format only when arguments are given, so a plain message keeps its braces.
            CallerLogger(3).Log(level, exception, message ?? string.Empty, args ?? new object[0]);
        }

        /// <summary>
        /// The logger of the class that called one of the public methods, that many frames up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ILogger CallerLogger(int depth)
        {
            // Passing false skips reading file and line information, which isn't needed to find
            // the type.
            var frame = new StackFrame(depth, false);
            // A frame beyond the top of the stack, or a method with no declaring type, falls back
            // to this class's own logger name.
            var type = frame.GetMethod() == null ? null : frame.GetMethod().DeclaringType;
            return LogManager.GetLogger(type == null ? typeof(Logger).FullName : type.FullName);
        }
    }
}
