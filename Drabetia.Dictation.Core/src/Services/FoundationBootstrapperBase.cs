/*
 * Bootstraps an application in a fixed order. Run registers the logger factory from
 * CreateLoggerFactory with LogManager. RunAsync then calls the overridable hooks RegisterMonitors,
 * Initialise and CreateContainer, configures the container and finally calls RunInner, wrapping
 * each step in a Progress.Log scope. Container configuration injects a logger, auto-registers
 * types found under each path from GetContainerContentsPaths, logs scan failures as warnings, and
 * then hands over to ConfigureContainer.
 */
#pragma warning disable 1591

namespace Drabetia.Dictation.Core.Services
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Threading.Tasks;
    using Logging;

    public abstract class FoundationBootstrapperBase
    {
        /// <summary>
        /// Set at the start of RunAsync and read only when ConfigureContainer is called, so the
        /// flag reaches that step without being passed through the other hooks.
        /// </summary>
        private bool _useDefaultConfiguration;

        /// <summary>
        /// Null until CreateContainer returns inside RunAsync; RegisterTypeIfMissing and the
        /// configuration step both dereference it.
        /// </summary>
        public IServiceManager Container { get; private set; }
        /// <summary>
        /// Static, so one cached logger is shared by every bootstrapper instance.
        /// </summary>
        private static ILogger _logger;

        protected ILogger Logger
        {
            get
            {
                // Fetched on first read and then kept; Run registers the logger factory before
                // RunAsync first reads this.
                return _logger ?? (_logger = LogManager.GetLogger());
            }
        }

        protected abstract ILoggerFactory CreateLoggerFactory();

        public void Run()
        {
            this.Run(true);
        }

        /// <summary>
        /// Being async void, this returns to the caller at the first await that does not complete
        /// at once, so bootstrapping may still be running when it returns.
        /// </summary>
        public virtual async void Run(bool runWithDefaultConfiguration)
        {
            var factory = CreateLoggerFactory();
            Trace.TraceInformation("Registering Application Logger Factory of type {0}", factory.GetType());
            LogManager.RegisterLoggerFactory(factory);

            using (Progress.Log("Bootstrapping Application ..."))
            {
                await this.RunAsync(runWithDefaultConfiguration);
            }
        }

        protected virtual async Task RunAsync(bool runWithDefaultConfiguration)
        {
            _useDefaultConfiguration = runWithDefaultConfiguration;

            using (Progress.Log("Initializing Environment Monitors ..."))
            {
                this.RegisterMonitors();
            }

            using (Progress.Log("Appointing Application Logger ..."))
            {
                if (this.Logger == null)
                {
                    throw new InvalidOperationException("Failed to bootstrap as LoggerFacade was equal to null");
                }
            }

            using (Progress.Log("Readying Framework ..."))
            {
                this.Initialise();
            }

            using (Progress.Log("Discovering Framework Container ... "))
            {
                this.Container = this.CreateContainer();

                if (this.Container == null)
                {
                    throw new InvalidOperationException("Failed to bootstrap as container was equal to null");
                }
            }

            using (Progress.Log("Packing Framework Container ... "))
            {
                this.ConfigureFountationContainer();
            }

            await this.RunInner();
        }

        protected virtual void RegisterMonitors()
        {
        }

        protected virtual void Initialise()
        {
        }

        protected virtual IServiceManager CreateContainer()
        {
            return ServiceManager.Instance;
        }

        protected virtual void ConfigureContainer(bool useDefaultConfiguration)
        {
        }

        private void ConfigureFountationContainer()
        {
            Container.AddInstance<ILogger>(LogManager.GetLogger("Injected Type"));

            foreach (var discoveryPath in GetContainerContentsPaths())
            {
                AutoRegistrationResult inspectionResult = ServiceManager.AutoRegistration(discoveryPath);

                // Scan exceptions are inspected only when warnings are enabled and are otherwise
                // dropped. A ReflectionTypeLoadException also has each of its LoaderExceptions
                // logged, since the per-type load failures are held there rather than in the outer
                // exception.
                if (Logger.IsWarnEnabled)
                {
                    foreach (var inspectionResultException in inspectionResult.Exceptions)
                    {
                        Logger.Warning("Exception when scanning for container registration:", inspectionResultException);

                        var cast = inspectionResultException as ReflectionTypeLoadException;

                        if (cast != null)
                        {
                            foreach (var loaderException in cast.LoaderExceptions)
                            {
                                Logger.Warning(loaderException, "LoaderException: ");
                            }
                        }
                    }
                }
            }

            // Runs after every path has been scanned, so subclass registrations can check what
            // auto-registration already added, for example through RegisterTypeIfMissing.
            ConfigureContainer(_useDefaultConfiguration);
        }

        protected virtual string[] GetContainerContentsPaths()
        {
            // Prefers the AppDomain's private bin path; with none set and the executing assembly
            // at bin\Core.dll, the single path returned is bin.
            var discoveryPath = AppDomain.CurrentDomain.SetupInformation.PrivateBinPath ?? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (discoveryPath == null)
            {
                throw new InvalidOperationException("Cannot discover types: the AppDomain does not have a private bin path and the executing assembly's path is null.");
            }

            return new[] { discoveryPath };
        }

        /// <summary>
        /// Last step of RunAsync; the default task runs an empty action, so awaiting it finishes
        /// with no further work.
        /// </summary>
        protected virtual Task RunInner()
        {
            return Task.Factory.StartNew(() => { });
        }

        /// <summary>
        /// Leaves any existing registration for TFromType in place and only logs it at debug level,
        /// so an earlier mapping is never overwritten.
        /// </summary>
        protected void RegisterTypeIfMissing<TFromType, TToType>(LifestyleType lifestyleType)
        {
            if (this.Container.IsServiceRegistered<TFromType>())
            {
                Logger.Debug(string.Format(CultureInfo.CurrentCulture, "Type {0} is already registered", typeof(TFromType).Name));
            }
            else
            {
                this.Container.AddService<TFromType, TToType>(lifestyleType);
            }
        }

        /// <summary>
        /// Same check as the overload above, but registers TTargetType as its own implementation.
        /// </summary>
        protected void RegisterTypeIfMissing<TTargetType>(LifestyleType lifestyleType)
        {
            if (this.Container.IsServiceRegistered<TTargetType>())
            {
                Logger.Debug(string.Format(CultureInfo.CurrentCulture, "Type {0} is already registered", typeof(TTargetType).Name));
            }
            else
            {
                this.Container.AddService<TTargetType, TTargetType>(lifestyleType);
            }
        }
    }
}
