using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Drabetia.Dictation.Core;
using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Provides implementations for returning configuration settings for a given model.
	/// </summary>
	public class ConfigurationSettingModelService : IConfigurationSettingModelService
	{
		private readonly IDictionary<Type, IEnumerable<ConfigurationSettingMetadata>> propertiesCache;

		public ConfigurationSettingModelService()
		{
			// Filled lazily on the first GUID lookup and never cleared, so model types added later
			// are not seen by an instance already in use.
			propertiesCache = new Dictionary<Type, IEnumerable<ConfigurationSettingMetadata>>();
		}

		/// <summary>
		/// Gets a list of all configuration models.
		/// </summary>
		/// <returns>A list of configuration model types.</returns>
		public IEnumerable<Type> GetConfigurationModelTypes()
		{
			return new[] { typeof(AuthorConfigurationMetadata), typeof(TypistConfigurationMetadata), typeof(UserConfigurationMetadata) };
		}

		public IEnumerable<ConfigurationSettingMetadata> GetConfigurationSettingsFromType(Type type, bool declaredOnly)
		{
			foreach (var property in GetPropertiesFromType(type, declaredOnly))
			{
				var settingAttribute = property.GetAttribute<SettingAttribute>();
				var bindableAttribute = property.GetAttribute<BindableAttribute>();
				// A property without BindableAttribute counts as bindable; only an explicit
				// Bindable(false) hides it, even when it carries a SettingAttribute.
				if (bindableAttribute == null || bindableAttribute.Bindable)
				{
					if (settingAttribute != null)
					{
						yield return GetPropertyMetadata(property);
					}
				}
			}
		}

		/// <summary>
		/// Gets the metadata of the setting that matches the specified GUID.
		/// </summary>
		/// <param name="guid">The GUID.</param>
		/// <returns>The metadata, or null if the setting cannot be found.</returns>
		public ConfigurationSettingMetadata GetPropertyMetadata(Guid guid)
		{
			// The cache is filled only while empty and is not guarded by a lock, so concurrent
			// first calls can fill it twice.
			if (propertiesCache.Count == 0)
			{
				foreach (Type type in GetConfigurationModelTypes())
				{
					var properties = GetConfigurationSettingsFromType(type, true);
					// This stores the lazy query rather than a list, so each lookup re-runs
					// reflection and builds new metadata objects.
					propertiesCache[type] = properties;
				}
			}
			// SingleOrDefault throws if two model types declare the same setting GUID, so GUIDs
			// must be unique across all three metadata types.
			return propertiesCache.Values.SelectMany((settings) => settings).SingleOrDefault(x => x.Guid == guid);
		}

		/// <summary>
		/// Gets the metadata of a property.
		/// </summary>
		/// <param name="property">The property.</param>
		/// <returns>The metadata.</returns>
		public ConfigurationSettingMetadata GetPropertyMetadata(PropertyInfo property)
		{
			var settingAttribute = property.GetAttribute<SettingAttribute>();
			if (settingAttribute == null)
			{
				// Every property passed here must carry a SettingAttribute, because the GUID is
				// the setting's identity.
				throw new ConfigurationMetadataException("The configuration property {0} on type {1} is missing a SettingAttribute containing the GUID.", property, property.DeclaringType);
			}

			var metadata = new ConfigurationSettingMetadata();
			metadata.Guid = settingAttribute.Guid;
			metadata.Property = property;

			var displayAttribute = property.GetAttribute<DisplayAttribute>();
			metadata.Name = (displayAttribute == null ? property.Name : displayAttribute.GetName());
			if (displayAttribute != null)
			{
				metadata.Description = displayAttribute.GetDescription();
				metadata.Category = displayAttribute.GetGroupName();
				// Settings without an explicit display order sort as 0 and so come before ordered
				// ones within their category.
				metadata.Order = (displayAttribute.GetOrder() ?? 0);
			}

			// The property is declared on a metadata type, and the real model class is found
			// through its MetadataType attribute; the model property is matched by name and is
			// null if the model lacks it.
			var targetType = GetAssociatedType(property.DeclaringType);
			metadata.TargetProperty = targetType.GetProperty(property.Name);

			var bindableAttribute = property.GetAttribute<BindableAttribute>();
			if (bindableAttribute != null)
			{
				if (bindableAttribute.Bindable)
				{
					// Bindable(true) roams only when two-way; Bindable(false) leaves the default
					// false, and no attribute at all means roamable.
					metadata.IsRoamable = bindableAttribute.Direction == BindingDirection.TwoWay;
				}
			}
			else
			{
				metadata.IsRoamable = true;
			}

			metadata.ControlType = settingAttribute.ControlType;
			// An explicit control type on the attribute always wins; inference runs only for
			// None.
			if (metadata.ControlType == DisplayControlType.None)
			{
				// Resolve the control type by using known values
				metadata.ControlType = DisplayControlType.Textbox;

				// What value is it?
				if ((property.PropertyType == typeof(Int32)) || (property.PropertyType == typeof(Int64)))
				{
					// Is a numeric control to be used?
					RangeAttribute rangeAttribute = property.GetAttribute<RangeAttribute>();
					if (rangeAttribute != null)
					{
						// Render using a slider control
						metadata.ControlType = DisplayControlType.Slider;
						// Range bounds go through strings into Int32, so a Range on an Int64
						// property with bounds beyond Int32 throws here.
						metadata.MinValue = Int32.Parse(rangeAttribute.Minimum.ToString());
						metadata.MaxValue = Int32.Parse(rangeAttribute.Maximum.ToString());
					}
				}

				// Enums render as dropdownlists
				if (property.PropertyType.IsEnum)
				{
					metadata.ControlType = DisplayControlType.Dropdownlist;
					metadata.Options = EnumerateOptions(property.PropertyType);
				}

				// Bools render as checkboxes
				if (property.PropertyType == typeof(bool))
				{
					metadata.ControlType = DisplayControlType.Checkbox;
				}
			}

			// Add options to scripting events
			if (metadata.ControlType == DisplayControlType.ScriptXml)
			{
				// Script settings are recognised by their GUID in braced upper-case form, for
				// example "{02115CF0-...}", so case in the attribute does not matter.
				switch (metadata.Guid.ToString("B").ToUpperInvariant())
				{
					case "{02115CF0-A9EA-42B1-87C1-E8BEBFD2C0DE}":
						// Author configuration scripting
						metadata.Options = EnumerateNumericOptions(typeof(AuthorScriptEvents));
						break;

					case "{71B6431A-B9D6-4631-AD08-C89DD51E5496}":
						// Typist configuration scripting
						metadata.Options = EnumerateNumericOptions(typeof(TypistScriptEvents));
						break;
				}
			}

			return metadata;
		}

		private Type GetAssociatedType(Type metadataType)
		{
			var attrib = metadataType.GetAttribute<MetadataTypeAttribute>();
			if (attrib == null)
			{
				throw new ConfigurationMetadataException("The metadata type {0} is missing a [MetadataType] attribute that specifies the actual model class. For example, if your metadata type is called ConfigSettingsMetadata, then it would have [MetadataType(typeof(ConfigSettings))] on it.", metadataType);
			}

			return attrib.MetadataClassType;
		}

		internal IEnumerable<KeyValuePair<string, string>> EnumerateOptions(Type enumType)
		{
			var converter = SerializationHelper.GetTypeConverter(enumType);
			// Public fields of an enum type are its members, while the instance field that holds
			// the value is not public, so the IsEnum check only filters defensively.
			foreach (FieldInfo field in enumType.GetFields())
			{
				// Skip unwanted fields
				if (!field.FieldType.IsEnum) continue;

				// Add an item to the list
				string value = field.Name;
				object item = Enum.Parse(enumType, field.Name);
				string text = converter.ConvertToString(item);

				yield return new KeyValuePair<string, string>(value, text);
			}
		}

		/// <summary>
		/// Enumerates an enum using their numeric values as keys.
		/// </summary>
		/// <param name="enumType">The enum to enumerate.</param>
		/// <returns>A list of enum items.</returns>
		internal IEnumerable<KeyValuePair<string, string>> EnumerateNumericOptions(Type enumType)
		{
			var converter = SerializationHelper.GetTypeConverter(enumType);
			// Options follow member name order, not numeric value order.
			var fields = enumType.GetFields().OrderBy(x => x.Name);
			foreach (FieldInfo field in fields)
			{
				// Skip unwanted fields
				if (!field.FieldType.IsEnum) continue;

				// Add an item to the list
				object item = Enum.Parse(enumType, field.Name);
				// The cast to int assumes an int-based enum; a different underlying type would
				// fail to unbox.
				string value = ((int)item).ToString(CultureInfo.InvariantCulture);
				string text = converter.ConvertToString(item);

				yield return new KeyValuePair<string, string>(value, text);
			}
		}

		public IQueryable<ConfigurationSettingMetadata> GetConfigurationSettings()
		{
			var types = GetConfigurationModelTypes();
			// Only properties declared on each metadata type are used here, so inherited settings
			// are not listed twice across models.
			return types.SelectMany(x => GetConfigurationSettingsFromType(x, true))
				.OrderBy(metadata => metadata.Category)
				.ThenBy(metadata => metadata.Order)
				.AsQueryable();
		}

		public IEnumerable<PropertyInfo> GetPropertiesFromType(Type type, bool declaredOnly)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			if (declaredOnly)
			{
				flags |= BindingFlags.DeclaredOnly;
			}

			return type.GetProperties(flags);
		}
	}
}
