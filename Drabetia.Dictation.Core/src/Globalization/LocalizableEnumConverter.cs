using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Drabetia.Dictation.Core.Globalization
{
	/// <remarks>
	/// If English is selected returns the description attribute from an enum that has this set.
	/// However, if that is not set, it will still try to get a translation based on the other
	/// cultures available for the Enum.
	/// 
	/// If another culture is selected is will search by enum name, trying to find the 
	/// translation based on that key. 
	/// 
	/// A fall back to the culture's parent is tried if a value is not found.
	/// </remarks>
	public class LocalizableEnumConverter : EnumConverter
	{
		private readonly Hashtable localizedEnumFields = new Hashtable();

		internal Dictionary<object, IDictionary<CultureInfo, string>> Translations { get; set; }

		public LocalizableEnumConverter(Type type) : base(type)
		{
			LoadLocalizations(type);
		}

		/// <summary>
		/// Builds Translations keyed by boxed enum value. Each entry maps a culture to its display
		/// text.
		/// </summary>
		private void LoadLocalizations(Type type)
		{
			Translations = new Dictionary<object, IDictionary<CultureInfo, string>>();
			var resourcesAttribute = ReflectionUtilities.GetAttribute<ResourcesAttribute>(type);
			// ResourcesAttribute can point at another resource type. Without it, the enum type's
			// own resources are used.
			var resourceType = resourcesAttribute != null ? resourcesAttribute.ResourceType : type;

			var resourceManager = new ResourceManager(resourceType);
			// The key is the prefix plus the member name, e.g. prefix "StudyType" and member
			// "Dictation" give "StudyTypeDictation".
			var resourceNamePrefix = resourcesAttribute == null ? type.Name : resourcesAttribute.ResourceNamePrefix ?? type.Name;

			// Description text is filed under en-NZ. GetEnumValue matches it like any other
			// translation.
			var englishCulture = new CultureInfo("en-NZ");
			foreach (var name in Enum.GetNames(type))
			{
				var value = Enum.Parse(type, name);
				var fieldInfo = type.GetField(name);
				var translations = new Dictionary<CultureInfo, string>();
				var descriptionAttribute = ReflectionUtilities.GetAttribute<DescriptionAttribute>(fieldInfo);
				if (descriptionAttribute != null)
					translations[englishCulture] = descriptionAttribute.Description;

				foreach (var culture in CultureInfoHelper.GetSupportedCultures())
				{
					// ResourceManager falls back to neutral resources, so one string may be stored
					// under several cultures.
					var description = resourceManager.GetString(resourceNamePrefix + name, culture);
					if (description != null)
						translations[culture] = description;
				}

				// Members with no text at all are left out. Lookups for them end at the member
				// name.
				if (translations.Count > 0)
				{
					Translations[value] = translations;
				}
			}
		}

		private string GetEnumDescription(Enum value, CultureInfo culture)
		{
			Type type = value.GetType();

			// If we are English, try get the enum description attribute
			if ((culture == null || culture.TwoLetterISOLanguageName.Equals("en", StringComparison.OrdinalIgnoreCase)) && Enum.IsDefined(type, value))
			{
				var field = type.GetField(Enum.GetName(type, value));
				var enumDescriptionAttribute = ReflectionUtilities.GetAttribute<DescriptionAttribute>(field);
				if (enumDescriptionAttribute != null)
				{
					return enumDescriptionAttribute.Description;
				}
			}
			
			// Otherwise we get the translation based on the culture, or a fall back culture
			if (culture != null)
			{
				var translation = GetTranslationForCulture(value, culture);
				if (translation != null)
				{
					return translation;
				}
				// Only one parent level is tried, e.g. fr-CA to fr. An invariant parent is
				// skipped.
				if (!Equals(culture.Parent, CultureInfo.InvariantCulture))
				{
					translation = GetTranslationForCulture(value, culture.Parent);
					if (translation != null)
					{
						return translation;
					}
				}
			}

			// If we couldn't find a culture-based fallback just return the name of the enum, e.g. StudyType.Dictation
			return Enum.GetName(type, value) ?? value.ToString();
		}

		private string GetTranslationForCulture(object value, CultureInfo culture)
		{
			IDictionary<CultureInfo, string> translationsForValue;
			string translation;
			if (Translations.TryGetValue(value, out translationsForValue))
			{
				if (translationsForValue.TryGetValue(culture, out translation))
				{
					return translation;
				}
			}
			// Nothing found, fall back below
			return null;
		}

		internal class Translation
		{
			public Translation(CultureInfo culture, string value)
			{
				Culture = culture;
				Value = value;
			}

			public CultureInfo Culture { get; set; }

			public string Value { get; set; }
		}

		/// <summary>
		/// Matches any culture's text, ignoring case. The first hit in dictionary enumeration order
		/// wins, so shared texts are ambiguous.
		/// </summary>
		private object GetEnumValue(string name)
		{
			// try get it based on the either the culture specific value or the invariant name

			foreach (var translation in Translations)
			{
				var valuesByCulture = translation.Value;
				foreach (var valueByCulture in valuesByCulture)
				{
					if (valueByCulture.Value.Equals(name, StringComparison.OrdinalIgnoreCase))
					{
						return translation.Key;
					}
				}
			}
		
			// As a last resort, try by name, ignoring spaces
			try
			{
				// "Study Dictation" parses as "StudyDictation". Enum.Parse also accepts numeric
				// strings.
				var nameWithoutSpaces = name.Replace(" ", "");
				return Enum.Parse(EnumType, nameWithoutSpaces, true);
			}
			catch
			{
				// Otherwise return a zero enum
				return Enum.ToObject(EnumType, 0);
			}
		}

		public override object ConvertTo(
			ITypeDescriptorContext context,
			CultureInfo culture,
			object value,
			Type destinationType)
		{
			if (destinationType == typeof (string))
			{
				// Allow conversions from string to string, this is usefull for mapping between
				// types when the destination type is an enum that is always a string
				if (value is string && destinationType == typeof (string))
				{
					return value;
				}

				Enum enumValue = value as Enum;
				if (enumValue != null)
				{
					return GetEnumDescription(enumValue, culture);
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(
			ITypeDescriptorContext context,
			CultureInfo culture,
			object value)
		{
			// Any enum value is returned unchanged, even one of another enum type.
			if (value is Enum)
			{
				return value;
			}

			string stringValue = value as string;
			if (stringValue != null)
			{
				return GetEnumValue(stringValue);
			}

			return base.ConvertFrom(context, culture, value);
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return base.GetStandardValues(context);
		}

		public override bool GetStandardValuesSupported(
			ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(
			ITypeDescriptorContext context)
		{
			return true;
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public class ResourcesAttribute : Attribute
	{
		public ResourcesAttribute(Type type)
		{
			ResourceType = type;
		}

		public ResourcesAttribute(Type type, string resourceNamePrefix) : this(type)
		{
			ResourceNamePrefix = resourceNamePrefix;
		}

		public Type ResourceType { get; set; }

		public string ResourceNamePrefix { get; set; }
	}
}
