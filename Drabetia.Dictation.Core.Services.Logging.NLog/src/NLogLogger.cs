/*
 * Adapts the application's ILogger interface to NLog, forwarding level checks and turning each Log
 * call into an NLog LogEventInfo stamped with UTC time. Before the event is written, Log captures
 * the current stack trace and FindCallingMethodOnStackTrace walks it past frames belonging to this
 * logger, its extension helpers, a named hibernate logger and a few framework assemblies. The
 * event's stack trace is then anchored at the first frame outside those, so NLog reports the
 * application's call site instead of this wrapper. The type and assembly skip lists are static and
 * shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

using NLog;

namespace Drabetia.Dictation.Core.Services.Logging.NLog
{
    [DebuggerStepThrough]
    public class NLogLogger : ILogger
    {
        private readonly global::NLog.Logger logger;
        
        /// <summary>
        /// Full type names compared case-insensitively against each frame's declaring type; frames
        /// from these types count as logging plumbing, not as the caller.
        /// </summary>
        private static readonly IEnumerable<string> skipTypes = new List<string>
        {
            typeof(NLogLogger).FullName,
            typeof(LoggerExtensions).FullName,
            "Drabetia.Dictation.Data.Services.Hibernate.Logging.Logger"
        };

        /// <summary>
        /// Frames whose declaring type lives in one of these assemblies are also treated as
        /// plumbing.
        /// </summary>
        private static readonly IEnumerable<Assembly> skipAssemblies = new List<Assembly>
        {
            typeof(global::NLog.Logger).Assembly,
            typeof(String).Assembly,
            typeof(Debug).Assembly
        };
        
        public NLogLogger(global::NLog.Logger logger)
        {
            this.logger = logger;
        }

        #region ILogger Members

        public bool IsTraceEnabled => logger.IsTraceEnabled;

        public bool IsDebugEnabled => logger.IsDebugEnabled;

        public bool IsInfoEnabled => logger.IsInfoEnabled;

        public bool IsWarnEnabled => logger.IsWarnEnabled;

        public bool IsErrorEnabled => logger.IsErrorEnabled;

        public bool IsFatalEnabled => logger.IsFatalEnabled;

        public void Log(LogLevel logMessageType, Exception exception, string formattableMessage, params object[] formatArgs)
        {
            var logEventInfo = new LogEventInfo
            {
                Message = formattableMessage,
                Exception = exception,
                Parameters = formatArgs,
                Level = ConvertLogLevel(logMessageType),
                LoggerName = logger.Name,
                TimeStamp = DateTime.UtcNow
            };

            // Frame 0 is this Log method itself, so it is always skipped by the search below.
            var stackTrace = new StackTrace(0, true);
            var callingMethodIndex = FindCallingMethodOnStackTrace(stackTrace);

            logEventInfo.SetStackTrace(stackTrace, callingMethodIndex);

            logger.Log(GetType(), logEventInfo);
        }

        #endregion

        /// <summary>
        /// Returns one past the last skipped frame of the leading run of skipped frames. Example:
        /// frames Log (skip), a LoggerExtensions method (skip), application method: the index
        /// becomes 1, then 2, and the third frame breaks the loop, returning 2. If every frame is
        /// skipped, the result equals FrameCount.
        /// </summary>
        private static int FindCallingMethodOnStackTrace(StackTrace stackTrace)
        {
            var callLocationFrameIndex = 0;
            for (var frameIndex = 0; frameIndex < stackTrace.FrameCount; frameIndex++)
            {
                var frameAtIndex = stackTrace.GetFrame(frameIndex);
                var methodBase = frameAtIndex.GetMethod();
                Assembly declaringTypeAssembly = null;
                // Some frames, such as dynamic methods, may have no declaring type, leaving the
                // assembly null.
                if (methodBase.DeclaringType != null)
                {
                    declaringTypeAssembly = methodBase.DeclaringType.Assembly;
                }
                if (SkipAssembly(declaringTypeAssembly) ||
                    (methodBase.DeclaringType != null && skipTypes.Any(s => s.Equals(methodBase.DeclaringType.FullName, StringComparison.OrdinalIgnoreCase))))
                {
                    callLocationFrameIndex = frameIndex + 1;
                }
                else if (callLocationFrameIndex != 0)
                {
                    // Stops at the first caller after the skipped run; a non-skipped frame before
                    // any skip leaves the index at 0 and keeps scanning.
                    break;
                }
            }
            return callLocationFrameIndex;
        }

        private static bool SkipAssembly(Assembly assembly) => skipAssemblies.Any(assembly1 => assembly1 == assembly);

        private static global::NLog.LogLevel ConvertLogLevel(Core.Services.Logging.LogLevel logLevel)
        {
            switch (logLevel)
            {
                case Core.Services.Logging.LogLevel.Trace:
                    return global::NLog.LogLevel.Trace;
                case Core.Services.Logging.LogLevel.Debug:
                    return global::NLog.LogLevel.Debug;
                case Core.Services.Logging.LogLevel.Info:
                    return global::NLog.LogLevel.Info;
                case Core.Services.Logging.LogLevel.Warning:
                    return global::NLog.LogLevel.Warn;
                case Core.Services.Logging.LogLevel.Error:
                    return global::NLog.LogLevel.Error;
                case Core.Services.Logging.LogLevel.Fatal:
                    return global::NLog.LogLevel.Fatal;
                default:
                    // Any value outside the six mapped levels throws instead of logging at a
                    // guessed level.
                    throw new ArgumentOutOfRangeException(nameof(logLevel));
            }
        }
    }
}
