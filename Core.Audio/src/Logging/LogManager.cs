/*
 * Hands out loggers by name, backed by a single NLog factory created in the type initializer.
 * While a debugger is attached, each call returns a trace-writing console logger instead. The
 * parameterless overload names the logger after the class of the method that called it.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

namespace Core.Audio.Logging
{
    public static class LogManager
    {
        private delegate Action<int, string> GetLoggerDel(string name);

        private static readonly ILoggerFactory LoggerFactory;

        static LogManager()
        {
            LoggerFactory = new NLogLoggerFactory();
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so frame 1 is the real caller; if
        /// it were inlined, the walk would report the wrong method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILogger GetLogger()
        {
            var st = new StackFrame(1, false);
            MethodBase mb = st.GetMethod();

            var type = mb.DeclaringType;
            if (type != null)
                return GetLogger(type.FullName);

            Trace.TraceWarning("No declaring type for method: " + mb);

            // A method with no declaring type falls back to its bare method name as the logger
            // name.
            return GetLogger(mb.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILogger GetLogger(Type type)
        {
            return GetLogger(type.FullName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILogger GetLogger(string name)
        {
            // The debugger check happens on every call, not at startup, so a logger stored in a
            // static field keeps whichever kind it got when it was fetched.
            if (Debugger.IsAttached)
            {
                return new DiagnosticsConsoleLogger();
            }

            return LoggerFactory.LoggerFor(name);
        }
    }
}
