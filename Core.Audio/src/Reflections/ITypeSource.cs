using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Audio.Reflections
{
    /// <summary>
    /// The concrete types of a set of assemblies, found by attribute or by the type they implement.
    /// </summary>
    public interface ITypeSource
    {
        IEnumerable<Type> WithAttribute<T>();

        IEnumerable<Type> AllTypes();

        IEnumerable<Type> Implementing<T>();

        IEnumerable<Type> Implementing(Type baseType);
    }

    public static class TypeExtensions
    {
        /// <summary>
        /// True when the type carries the attribute, directly or inherited.
        /// </summary>
        public static bool HasAttribute(this Type type, Type attributeType)
        {
            return type.GetCustomAttributes(attributeType, true).Any();
        }

        /// <summary>
        /// True when a value of the type can be used as a baseType (a class it extends or an
        /// interface it implements).
        /// </summary>
        public static bool Implements(this Type type, Type baseType)
        {
            return baseType.IsAssignableFrom(type);
        }
    }
}
