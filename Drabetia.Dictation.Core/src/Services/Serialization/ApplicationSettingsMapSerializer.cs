/*
 * Copies mapped property values between a model object and an application settings class, in both
 * directions. Each call creates a fresh instance of the model's settings type and wraps it with
 * SettingsBase.Synchronized. It then moves values entry by entry and calls Save.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class ApplicationSettingsMapSerializer
    {
        public void Serialize<T>(ApplicationSettingsMapModel mapModel, T model)
        {
            if (mapModel.SettingsType == null) return;

            // SettingsType must derive from SettingsBase and have a public parameterless
            // constructor, or the cast or the Activator call throws.
            var settings  = SettingsBase.Synchronized((SettingsBase)Activator.CreateInstance(mapModel.SettingsType));
            foreach (ApplicationSettingsMapPropertyMetadata property in mapModel.Properties)
            {
                var name = property.Name ?? property.PropertyInfo.Name;
                object configValue = property.PropertyInfo.GetValue(model, null);
                object applicationSettingsValue = settings[name];

                // The runtime types are compared only when both the model value and the stored
                // setting are non-null.
                if (configValue != null && applicationSettingsValue != null && configValue.GetType() != applicationSettingsValue.GetType())
                {
                    // get converter
                    TypeConverter converter = SerializationHelper.GetTypeConverter(property.PropertyInfo);

                    // The value is converted to the stored value's runtime type; for example, an
                    // int property of 5 against a stored string becomes "5".
                    configValue = converter.ConvertTo(configValue, applicationSettingsValue.GetType());
                }

                settings[name] = configValue;
            }
            settings.Save();
        }

        public void Deserialize<T>(ApplicationSettingsMapModel mapModel, T model)
        {
            if (mapModel.SettingsType == null) return;

            var settings = SettingsBase.Synchronized((SettingsBase)Activator.CreateInstance(mapModel.SettingsType));
            foreach (ApplicationSettingsMapPropertyMetadata property in mapModel.Properties)
            {
                var name = property.Name ?? property.PropertyInfo.Name;
                object applicationSettingsValue = settings[name];

                // A stored value whose type differs from the property type is round-tripped
                // through its string form and the property's converter; for example, a stored "42"
                // for an int property becomes 42.
                if (applicationSettingsValue.GetType() != property.PropertyInfo.PropertyType)
                {
                    applicationSettingsValue = SerializationHelper.ConvertFromString(property.PropertyInfo, applicationSettingsValue.ToString());
                }

                property.PropertyInfo.SetValue(model, applicationSettingsValue, null);
            }
            settings.Save();
        }
    }
}
