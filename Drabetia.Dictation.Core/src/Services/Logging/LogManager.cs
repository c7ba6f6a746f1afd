/*
 * Hands out named loggers from one lazily chosen, process-wide logger factory. An explicitly
 * registered factory is used as is. Otherwise the first read resolves one in this order: the
 * diagnostics factory under unit tests, then the service locator unless that lookup is disabled,
 * then the default factory loaded by type name through reflection, and finally the diagnostics
 * factory again. The choice is cached in a lock-guarded static field, so resolution runs once
 * until a registration replaces it.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Drabetia.Dictation.Core.Errors;
using Drabetia.Dictation.Core.TestHelpers;

namespace Drabetia.Dictation.Core.Services.Logging
{
	public static class LogManager
	{
		/// <summary>
		/// Serialises registration against the lazy resolution, so no other thread reads the field
		/// while the getter is still trying candidates.
		/// </summary>
		private static readonly object loggerLock = new object();        
        /// <summary>
        /// Assembly-qualified type name for Type.GetType; it resolves only if that assembly can be
        /// loaded by the application.
        /// </summary>
        const string DefaultLogger = "Drabetia.Dictation.Core.Services.Logging.NLog.NLogLoggerFactory, Drabetia.Dictation.Core.Services.Logging.NLog";

		private static ILoggerFactory _loggerFactory;
		/// <summary>
		/// Replaces the cached factory; passing null makes the next read run the resolution again.
		/// </summary>
		public static void RegisterLoggerFactory(ILoggerFactory loggerFactory)
		{
			lock (loggerLock)
			{
				_loggerFactory = loggerFactory;
			}
		}

        /// <summary>
        /// Ignore retrieving logger factory from service locator, use last in effect/registered
        /// </summary>
        public static bool DisableGettingDynamicLoggerFactory { get; set; }

		private static ILoggerFactory LoggerFactory
		{
			get
			{
				lock (loggerLock)
				{
					if (_loggerFactory != null)
					{
						return _loggerFactory;
					}


					DiagnosticsLoggerFactory diagnosticsLoggerFactory;
					// Created first so its logger can record each resolution step.
					_loggerFactory = diagnosticsLoggerFactory = new DiagnosticsLoggerFactory();
                    var logerLog = diagnosticsLoggerFactory.LoggerFor(typeof(LogManager).Name);
					logerLog.Debug("LogManager.LoggerFactory checking what logging implementation to use.");

					if (UnitTestHelper.IsInUnitTest)
					{
                        logerLog.Debug("LogManager.LoggerFactory detected unit tests. Using {0} logger factory", diagnosticsLoggerFactory.GetType().FullName);
						return _loggerFactory = diagnosticsLoggerFactory;
                    }

                    if (!DisableGettingDynamicLoggerFactory)
                    {
                        try
                        {
                            var serviceManager = ServiceManager.Instance;
                            // If the locator returns null, the GetType call below throws, and the
                            // catch moves on to the reflection step.
                            _loggerFactory = serviceManager.GetService<ILoggerFactory>();

                            logerLog.Debug("LogManager.LoggerFactory detected logger factory in container. Using {0} logger factory", _loggerFactory.GetType().Name);

                            return _loggerFactory;
                        }
                        catch (Exception exception)
                        {
                            logerLog.Warning("LogManager.LoggerFactory couldn't find a default logger in the container.", exception);
                        }
                    }

					try
					{
						logerLog.Debug("LogManager.LoggerFactory attempting to instantiate default logger of {0} using reflection...", DefaultLogger);
						var defaultLoggerType = Type.GetType(DefaultLogger);
						if (defaultLoggerType == null)
						{
							// This throw is caught by the catch below, so a missing type ends in
							// the diagnostics fallback rather than escaping.
							throw new DictationException("LogManager.LoggerFactory couldn't create a default logger factory of type: {0}. Have you added a reference to Core.Services.Logging.NLog on your application project?", DefaultLogger);
						}

						logerLog.Debug("LogManager.LoggerFactory instantiating default logger...");
						_loggerFactory = (ILoggerFactory)Activator.CreateInstance(defaultLoggerType);
					}
					catch (Exception exception)
					{
						logerLog.Warning("LogManager.LoggerFactory creating fallback logger of DiagnosticsLogger, as couldn't create default NLog logger.", exception);
						_loggerFactory = diagnosticsLoggerFactory;
					}

					return _loggerFactory;
				}
			}
		}

		/// <summary>
		/// NoInlining keeps this method a real stack frame, so StackFrame(1) below is the code that
		/// called GetLogger; the logger is named after that caller's declaring type, or after the
		/// method name when there is none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ILogger GetLogger()
		{
			var stackFrame = new StackFrame(1, false);
			var methodBase = stackFrame.GetMethod();
			var declaringType = methodBase.DeclaringType;
			if (declaringType != null)
			{
				return LoggerFactory.LoggerFor(declaringType.FullName);
			}

			// some Actions are compiler generated without declaring types
			Trace.TraceWarning("No declaring type for method: " + methodBase);
			return LoggerFactory.LoggerFor(methodBase.Name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ILogger GetLogger(Type type)
		{
			return LoggerFactory.LoggerFor(type.FullName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ILogger GetLogger(string name)
		{
			return LoggerFactory.LoggerFor(name);
		}
	}
}
