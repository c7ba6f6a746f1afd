using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Drabetia.Dictation.Core.Services
{
    public enum LifestyleType
    {
        /// <summary>One instance, made on first use.</summary>
        Singleton,
        /// <summary>A new instance each time the service is asked for.</summary>
        Transient
    }

    /// <summary>
    /// A registry of services: which implementation or instance stands for a service type.
    /// </summary>
    public interface IServiceManager
    {
        void AddInstance<T>(T instance);

        void AddService<TFrom, TTo>(LifestyleType lifestyleType);

        bool IsServiceRegistered<T>();

        /// <summary>
        /// Returns null (default) when the service is not registered.
        /// </summary>
        T GetService<T>();
    }

    public class AutoRegistrationResult
    {
        public AutoRegistrationResult()
        {
            Exceptions = new List<Exception>();
        }

        /// <summary>
        /// What went wrong while scanning, one entry per assembly that could not be read.
        /// </summary>
        public IList<Exception> Exceptions { get; private set; }
    }

    /// <summary>
    /// The application's service registry. An implementation is made through its public
    /// constructor with the most parameters that are all registered services.
    /// </summary>
    public class ServiceManager : IServiceManager
    {
        private static readonly ServiceManager instance = new ServiceManager();
        private readonly Dictionary<Type, Func<object>> registrations = new Dictionary<Type, Func<object>>();
        private readonly object registrationsLock = new object();

        public static IServiceManager Instance
        {
            get { return instance; }
        }

        public void AddInstance<T>(T instance)
        {
            Register(typeof(T), () => instance);
        }

        public void AddService<TFrom, TTo>(LifestyleType lifestyleType)
        {
            Register(typeof(TFrom), Creator(typeof(TTo), lifestyleType));
        }

        public bool IsServiceRegistered<T>()
        {
            return IsServiceRegistered(typeof(T));
        }

        public T GetService<T>()
        {
            return (T)(GetService(typeof(T)) ?? default(T));
        }

        /// <summary>
        /// Registers, as transient, the classes of the Drabetia*.dll assemblies in path for each of
        /// their Drabetia interfaces that has no registration yet.
        /// </summary>
        public static AutoRegistrationResult AutoRegistration(string path)
        {
            var result = new AutoRegistrationResult();
            foreach (var file in Directory.GetFiles(path, "Drabetia*.dll"))
            {
                try
                {
                    var types = Assembly.LoadFrom(file).GetExportedTypes()
                        .Where(type => type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && type.GetConstructors().Any());
                    foreach (var type in types)
                    {
                        foreach (var service in type.GetInterfaces().Where(i => !i.ContainsGenericParameters && i.Namespace != null && i.Namespace.StartsWith("Drabetia", StringComparison.OrdinalIgnoreCase)))
                        {
                            if (!instance.IsServiceRegistered(service))
                            {
                                instance.Register(service, instance.Creator(type, LifestyleType.Transient));
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    result.Exceptions.Add(exception);
                }
            }

            return result;
        }

        private void Register(Type service, Func<object> creator)
        {
            lock (registrationsLock)
            {
                registrations[service] = creator;
            }
        }

        private bool IsServiceRegistered(Type service)
        {
            lock (registrationsLock)
            {
                return registrations.ContainsKey(service);
            }
        }

        private object GetService(Type service)
        {
            Func<object> creator;
            lock (registrationsLock)
            {
                if (!registrations.TryGetValue(service, out creator))
                {
                    return null;
                }
            }

            return creator();
        }

        private Func<object> Creator(Type implementation, LifestyleType lifestyleType)
        {
            Func<object> create = () => Create(implementation);
            if (lifestyleType == LifestyleType.Transient)
            {
                return create;
            }

            var singleton = new Lazy<object>(create);
            return () => singleton.Value;
        }

        private object Create(Type implementation)
        {
            var constructor = implementation.GetConstructors()
                .Where(c => c.GetParameters().All(p => IsServiceRegistered(p.ParameterType)))
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if (constructor == null)
            {
                throw new InvalidOperationException("No constructor of " + implementation + " can be satisfied from the registered services.");
            }

            return constructor.Invoke(constructor.GetParameters().Select(p => GetService(p.ParameterType)).ToArray());
        }
    }
}
