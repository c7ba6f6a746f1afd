/*
 * Gives access to configuration setting metadata in three ways: all settings as a composable
 * IQueryable, the settings declared by a type, or a single setting looked up by Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drabetia.Dictation.Data.Configuration
{
    public interface IConfigurationSettingModelService
    {
        IQueryable<ConfigurationSettingMetadata> GetConfigurationSettings();

        IEnumerable<ConfigurationSettingMetadata> GetConfigurationSettingsFromType(Type type, bool recursion);

        ConfigurationSettingMetadata GetPropertyMetadata(Guid guid);
    }
}
