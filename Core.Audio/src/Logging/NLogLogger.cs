/*
 * Wraps an NLog logger. Each Log call builds an NLog event holding the unformatted message and
 * arguments, the mapped level, the logger name and a UTC timestamp. It then attaches the current
 * stack trace, offset so it starts at the first frame outside the logging wrapper. A frame counts
 * as wrapper code when its type name is in a fixed list or its type lives in NLog's assembly, the
 * core library or the assembly holding System.Diagnostics.Debug. The enabled flags defer to the
 * wrapped NLog logger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Core.Audio.Logging
{
    #region Using Directives

    #endregion

    public class NLogLogger : ILogger
    {
        #region Static Fields and Constants

        // since we're a wrapper class this class will skip some methods when walking backwards to find 
        // the true calling function.
        private static readonly IEnumerable<string> skipTypes = new[]
                                                                                {
                                                                                    typeof (NLogLogger).FullName,
                                                                                    typeof (LoggerExtensions).FullName,
                                                                                    "Drabetia.Dictation.Data.Services.Hibernate.Logging.Logger"
                                                                                };

        /// <summary>
        /// A frame with no declaring type has a null assembly, which never matches an entry here.
        /// </summary>
        private static readonly IEnumerable<Assembly> skipAssemblies = new[]
                                                                                       {
                                                                                           typeof (NLog.Logger).Assembly,
                                                                                           typeof (string).Assembly,
                                                                                           typeof (Debug).Assembly
                                                                                       };

        #endregion

        #region Fields

        /// <summary>
        /// This is the NLog target. Its Name is stamped on every event, and its Log(Type, event)
        /// call does the writing.
        /// </summary>
        private readonly NLog.Logger logger;

        #endregion

        #region Constructors and Destructor

        public NLogLogger(NLog.Logger logger)
        {
            this.logger = logger;
        }

        #endregion

        #region Public Properties

        public bool IsTraceEnabled
        {
            get { return logger.IsTraceEnabled; }
        }

        public bool IsDebugEnabled
        {
            get { return logger.IsDebugEnabled; }
        }

        public bool IsInfoEnabled
        {
            get { return logger.IsInfoEnabled; }
        }

        public bool IsWarnEnabled
        {
            get { return logger.IsWarnEnabled; }
        }

        public bool IsErrorEnabled
        {
            get { return logger.IsErrorEnabled; }
        }

        public bool IsFatalEnabled
        {
            get { return logger.IsFatalEnabled; }
        }

        #endregion

        #region Public Methods and Operators

        public void Log(
            LogLevel logMessageType,
            Exception exception,
            string formattableMessage,
            params object[] formatArgs)
        {
            // Message and Parameters are kept separate, so formatting is left to NLog when the
            // event's formatted message is produced.
            var outputEvent = new NLog.LogEventInfo
                                  {
                                      Message = formattableMessage,
                                      Exception = exception,
                                      Parameters = formatArgs,
                                      Level = ConvertLogLevel(logMessageType),
                                      LoggerName = logger.Name,
                                      TimeStamp = DateTime.UtcNow
                                  };

            // Skipping 0 frames means frame 0 is this method. Passing true captures file and line
            // details for layouts that show source positions.
            var trace = new StackTrace(0, true);
            int baseFrame = FindCallingMethodOnStackTrace(trace);

            outputEvent.SetStackTrace(trace, baseFrame);

            // GetType() is passed as the wrapper type so NLog treats this class as the boundary
            // when it resolves the caller.
            logger.Log(GetType(), outputEvent);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Walks frames from the innermost outward and returns the index just past the first run of
        /// wrapper frames, or 0 if no frame is skipped. For example, [NLogLogger.Log,
        /// LoggerExtensions.Debug, Caller, Main] sets the base to 1 and then 2, and stops at
        /// Caller, giving 2. For [A, NLogLogger.Log, B], A is passed over while the base is still
        /// 0, and the result is 2.
        /// </summary>
        private static int FindCallingMethodOnStackTrace(StackTrace stackTrace)
        {
            int baseFrame = 0;
            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                StackFrame sf = stackTrace.GetFrame(i);
                MethodBase mb = sf.GetMethod();
                Assembly frameAssembly = null;
                // A frame whose method has no declaring type keeps a null assembly and is never
                // skipped.
                if (mb.DeclaringType != null)
                {
                    frameAssembly = mb.DeclaringType.Assembly;
                }

                // Type names are compared case-insensitively against the skip list.
                if (SkipAssembly(frameAssembly) || (mb.DeclaringType != null
                                                    && skipTypes.Any(
                                                        s => s.Equals(mb.DeclaringType.FullName,
                                                            StringComparison.OrdinalIgnoreCase))))
                {
                    // i + 1 points at the frame just above the skipped one, which is the candidate
                    // caller.
                    baseFrame = i + 1;
                }
                else if (baseFrame != 0)
                {
                    // Stopping at the first non-wrapper frame keeps deeper core library frames
                    // further out from pushing the base past the real caller.
                    break;
                }
            }

            return baseFrame;
        }

        private static bool SkipAssembly(Assembly assembly)
        {
            return skipAssemblies.Any(assembly1 => assembly1 == assembly);
        }

        /// <summary>
        /// Maps the six levels one to one, with Warning becoming NLog's Warn. Any other value
        /// throws ArgumentOutOfRangeException, which escapes from Log.
        /// </summary>
        private static NLog.LogLevel ConvertLogLevel(LogLevel logLevel)
        {
            switch (logLevel)
            {
                case LogLevel.Trace:
                    return NLog.LogLevel.Trace;
                case LogLevel.Debug:
                    return NLog.LogLevel.Debug;
                case LogLevel.Info:
                    return NLog.LogLevel.Info;
                case LogLevel.Warning:
                    return NLog.LogLevel.Warn;
                case LogLevel.Error:
                    return NLog.LogLevel.Error;
                case LogLevel.Fatal:
                    return NLog.LogLevel.Fatal;
                default:
                    throw new ArgumentOutOfRangeException("logLevel");
            }
        }

        #endregion
    }
}
