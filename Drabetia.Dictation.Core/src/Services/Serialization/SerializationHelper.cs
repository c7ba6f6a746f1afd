/*
 * Converts property values to and from strings through TypeConverters, preferring a
 * TypeConverterAttribute on the property and otherwise using the converter that TypeDescriptor
 * gives for its type. Parsing through a type adds lenient boolean handling on top of the
 * converter. The registry and XML serializers reach these helpers through their property
 * accessors.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using Drabetia.Dictation.Core.Errors;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public static class SerializationHelper
    {
        /// <summary>
        /// A TypeConverterAttribute on the property takes precedence, as in ConvertToString;
        /// otherwise the property type's converter is used.
        /// </summary>
        public static object ConvertFromString(this IPropertyAccessor propertyInfo, string value)
        {
            var typeConverterAttribute = ReflectionUtilities.GetAttribute<TypeConverterAttribute>(propertyInfo);
            if (typeConverterAttribute != null)
            {
                // The attribute's converter is used as it is, so this path skips the boolean rules
                // in the Type overload.
                return typeConverterAttribute.GetTypeConverter().ConvertFromString(value);
            }

            return ConvertFromString(propertyInfo.PropertyType, value);
        }

        public static string ConvertToString(this IPropertyAccessor propertyInfo, object value)
        {
            // Unlike ConvertFromString, string output has no boolean special case; both overloads
            // just call the chosen converter.
            var converter = GetTypeConverter(propertyInfo);

            return converter.ConvertToString(value);
        }

        public static string ConvertToString(this Type type, object value)
        {
            var converter = GetTypeConverter(type);

            return converter.ConvertToString(value);
        }

        public static object ConvertFromString(Type type, string value)
        {
            var converter = GetTypeConverter(type);
            // Booleans bypass the converter: blank text is false, any integer is true unless zero,
            // and otherwise "true" or "false" in any letter case. Example: "2" gives true, "0"
            // gives false, "yes" throws DictationException.
            if (Type.GetTypeCode(type) == TypeCode.Boolean)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return false;
                }

                int v;
                if (int.TryParse(value, out v))
                {
                    return v != 0;
                }

                bool result;
                if (!bool.TryParse(value, out result))
                {
                    throw new DictationException("Couldn't parse '{0}' into a boolean for {1}", value, type);
                }

                return result;
            }

            // Every other type goes through the type's converter, which throws its own exception
            // on text it cannot parse.
            return converter.ConvertFrom(value);
        }

        public static TypeConverter GetTypeConverter(this IPropertyAccessor property)
        {
            var typeConverterAttribute = ReflectionUtilities.GetAttribute<TypeConverterAttribute>(property);

            if (typeConverterAttribute == null)
            {
                return property.PropertyType.GetTypeConverter();
            }

            return typeConverterAttribute.GetTypeConverter();
        }

        public static TypeConverter GetTypeConverter(this PropertyInfo property)
        {
            var typeConverterAttribute = ReflectionUtilities.GetAttribute<TypeConverterAttribute>(property);

            if (typeConverterAttribute == null)
            {
                return property.PropertyType.GetTypeConverter();
            }

            return typeConverterAttribute.GetTypeConverter();
        }

        public static TypeConverter GetTypeConverter(this TypeConverterAttribute typeConverterAttribute)
        {
            if (typeConverterAttribute == null)
            {
                throw new ArgumentNullException("typeConverterAttribute");
            }

            // Type.GetType needs an assembly-qualified name for converters outside the calling
            // assembly and the core library; an unresolved name throws DictationException.
            var converterType = Type.GetType(typeConverterAttribute.ConverterTypeName);

            if (converterType == null)
            {
                throw new DictationException("Couldn't create type converter {0}",
                    typeConverterAttribute.ConverterTypeName);
            }

            // The converter must have a public parameterless constructor, since no arguments are
            // passed.
            return (TypeConverter)Activator.CreateInstance(converterType);
        }

        public static TypeConverter GetTypeConverter(this Type type)
        {
            // TypeDescriptor gives the converter registered for the type, such as EnumConverter
            // for enums, or the base TypeConverter when none is registered.
            return TypeDescriptor.GetConverter(type);
        }
    }
}
