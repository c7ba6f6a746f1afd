using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Provides extension methods for the <see cref="IConfigurationSettingModelService"/>.
	/// </summary>
	public static class ConfigurationSettingModelServiceExtensions
	{
		/// <summary>
		/// Gets a list of configuration settings from a specific metadata type.
		/// </summary>
		/// <param name="service">The service.</param>
		/// <param name="type">The metadata type.</param>
		/// <returns>A list of configuration metadata.</returns>
		public static IEnumerable<ConfigurationSettingMetadata> GetConfigurationSettingsFromType(this IConfigurationSettingModelService service, Type type)
		{
			// Unlike the GUID lookup, this includes inherited properties, so a derived metadata
			// type also yields its base type's settings.
			return service.GetConfigurationSettingsFromType(type, false);
		}
	}
}
