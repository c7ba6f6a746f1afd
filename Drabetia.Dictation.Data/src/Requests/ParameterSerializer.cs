/*
 * Converts parameter objects to and from request name-value pairs, keyed "parm" plus each
 * property's ParameterAttribute number. Properties without the attribute are ignored in both
 * directions. The static members and the extension methods all end in the explicit interface
 * methods, which do the work. Reading starts from a new instance, so slots that were not sent keep
 * their constructor defaults. Writing emits every numbered property, including empty strings for
 * nulls.
 */
namespace Drabetia.Dictation.Data.Requests
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Reflection;

	using Drabetia.Dictation.Core;
	using Drabetia.Dictation.Core.Errors;

	public static class ParameterSerializerExtensions
	{
		public static TParameters Deserialize<TParameters>(this IParameterSerializer serializer, NameValueCollection request)
			where TParameters : new()
		{
			return (TParameters) serializer.Deserialize(typeof(TParameters), request);
		}

		public static IEnumerable<KeyValuePair<string, string>> Serialize<TParameters>(this IParameterSerializer serializer, TParameters parameters)
			where TParameters : new()
		{
			return serializer.Serialize((Object) parameters);
		}
	}

	public class ParameterSerializer : IParameterSerializer
	{
		private static readonly IParameterSerializer parameterSerializer = new ParameterSerializer();

		public static Object Deserialize(Type type, NameValueCollection request)
		{
			return parameterSerializer.Deserialize(type, request);
		}

		public static IEnumerable<KeyValuePair<string, string>> Serialize(Object parameters)
		{
			return parameterSerializer.Serialize(parameters);
		}

		public static TParameters Deserialize<TParameters>(NameValueCollection request) where TParameters : new()
		{
			return parameterSerializer.Deserialize<TParameters>(request);
		}

		public static IEnumerable<KeyValuePair<string, string>> Serialize<TParameters>(TParameters parameters) where TParameters : new()
		{
			return parameterSerializer.Serialize((Object) parameters);
		}

		Object IParameterSerializer.Deserialize(Type type, NameValueCollection request)
		{
			if (type == null) throw new ArgumentNullException("type");
			if (request == null) throw new ArgumentNullException("request");

			// The type needs a public parameterless constructor; any slot not filled below keeps
			// the value that constructor set.
			object parameter = Activator.CreateInstance(type);
			var serializableType = parameter.GetType();
			var propertyInfos = serializableType.GetProperties();
			foreach (var propertyInfo in propertyInfos)
			{
				var requestParameterAttribute = propertyInfo.GetAttribute<ParameterAttribute>();

				if (requestParameterAttribute == null)
					continue;

				string parameterValue = request["parm" + requestParameterAttribute.ParameterNumber];
				// A missing value, an empty string or "(null)" in any case leaves the property at
				// its default. This matches the empty string that Serialize writes for null.
				if (String.IsNullOrEmpty(parameterValue) || parameterValue.Equals("(null)", StringComparison.OrdinalIgnoreCase))
					continue;

				var typeConverterAttribute = propertyInfo.GetAttribute<TypeConverterAttribute>();
				// TypeConverterAttribute stores its converter type as a name, so the type is
				// resolved and instantiated here.
				var propertyConverter = typeConverterAttribute == null
					? TypeDescriptor.GetConverter(propertyInfo.PropertyType)
					: (TypeConverter) Activator.CreateInstance(Type.GetType(typeConverterAttribute.ConverterTypeName));

				// Only plain bool has type code Boolean; bool? and every other type take the
				// converter branch.
				if (Type.GetTypeCode(propertyInfo.PropertyType) == TypeCode.Boolean)
				{
					int integerBackedBool;
					// Numbers are tried first: "0" gives false, while "1" or "-3" gives true. This
					// is the form Serialize writes.
					if (Int32.TryParse(parameterValue, out integerBackedBool))
					{
						propertyInfo.SetValue(parameter, integerBackedBool != 0);
						continue;
					}

					Boolean bool2;
					if (!Boolean.TryParse(parameterValue, out bool2))
						throw new DictationException("Couldn't parse query parameter {0} into a boolean. Its value is '{1}'.", propertyInfo.Name, parameterValue);
					propertyInfo.SetValue(parameter, bool2);
				}
				else
				{
					// A conversion failure is reported with the property name and the value that
					// could not be converted.
					try
					{
						var convertedValue = propertyConverter.ConvertFromString(parameterValue);
						propertyInfo.SetValue(parameter, convertedValue);
					}
					catch
					{
						// Any exception from the converter ends up as a DictationException,
						// including ArgumentOutOfRangeException from UserTypeTypeConverter.
						throw new DictationException("Couldn't convert query parameter {0}. Its value is '{1}'.", propertyInfo.Name, parameterValue);
					}
				}
			}
			return parameter;
		}

		IEnumerable<KeyValuePair<string, string>> IParameterSerializer.Serialize(Object parameters)
		{
			// This method is an iterator, so this check and all other work run only once the
			// result is enumerated.
			if (parameters == null) throw new ArgumentNullException("parameters");

			var parametersType = parameters.GetType();
			var propertyInfos = parametersType.GetProperties();
			foreach (var propertyInfo in propertyInfos)
			{
				var requestParameterAttribute = propertyInfo.GetAttribute<ParameterAttribute>();

				if (requestParameterAttribute == null)
					continue;

				var parameterName = "parm" + requestParameterAttribute.ParameterNumber;
				var propertyValue = propertyInfo.GetValue(parameters);
				// A null value stays an empty string, which Deserialize skips, so null reads back
				// as the default.
				var propertyValueString = String.Empty;

				if (propertyValue != null)
				{
					var propertyType = propertyInfo.PropertyType;
					var typeConverterAttribute = propertyInfo.GetAttribute<TypeConverterAttribute>();

					if (propertyType.IsEnum)
					{
						// Enums are written as their number; the cast to int lets both
						// UserTypeTypeConverter, which accepts int, and the Int32 converter handle
						// it.
						propertyValue = (int) propertyValue;
						propertyType = Enum.GetUnderlyingType(propertyType);
					}

					// The declared type is checked, so bool? is not mapped to 1 or 0.
					if (Type.GetTypeCode(propertyInfo.PropertyType) == TypeCode.Boolean)
					{
						propertyValue = (bool) propertyValue ? 1 : 0;
					}

					var propertyConverter = typeConverterAttribute == null
						? TypeDescriptor.GetConverter(propertyType)
						: (TypeConverter) Activator.CreateInstance(Type.GetType(typeConverterAttribute.ConverterTypeName));

					// For bool the converter receives 1 or 0 and writes "1" or "0", which
					// Deserialize reads through Int32.TryParse.
					propertyValueString = propertyConverter.ConvertToString(propertyValue);
				}

				yield return new KeyValuePair<string, string>(parameterName, propertyValueString);
			}
		}
	}
}
