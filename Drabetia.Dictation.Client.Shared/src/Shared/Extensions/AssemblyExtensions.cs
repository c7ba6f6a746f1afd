namespace DrabeTia.Client.Shared.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;


    /// <summary>
    /// This class provides common operations that can be performed on an Assembly
    /// </summary>
    public static class AssemblyExtensions
    {
        #region Public Methods

        /// <summary>
        /// Gets the types defined in the specified Assembly that implement the specified interface
        /// </summary>
        /// <typeparam name="TInterface">The interface type whose implementors the types of which to enumerate for</typeparam>
        /// <param name="assembly">The Assembly whose types to enumerate</param>
        /// <returns>Type enumerable of types that implement the specified interface</returns>
        public static IEnumerable<Type> GetTypesThatImplement<TInterface>(this Assembly assembly)
            where TInterface : class
        {
            // Matching goes through Implements, so it is by interface name only; see
            // TypeExtensions.
            Type interfaceType = typeof(TInterface);

            // GetTypes throws ReflectionTypeLoadException if any type fails to load. The result is
            // lazy, so the filter runs when enumerated.
            return assembly.GetTypes().Where(type => type.Implements(interfaceType));
        }

        #endregion
    }
}
