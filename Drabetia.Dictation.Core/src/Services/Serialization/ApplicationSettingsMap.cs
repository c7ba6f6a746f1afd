/*
 * Builds, through a fluent map, the description of which model properties go to which entries of
 * an application settings class. Property mappings come from BaseMap, and SettingsType fixes the
 * SettingsBase type to instantiate. GetMapModel packs both into an ApplicationSettingsMapModel for
 * ApplicationSettingsMapSerializer, which skips any model whose settings type is null.
 */
using System;
using System.Diagnostics;
using Drabetia.Dictation.Core.Services.Mapping;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    /// <summary>
    /// Maps configuration key/value pairs to an application settings class.
    /// </summary>
    public class ApplicationSettingsMap<T> : BaseMap<T, ApplicationSettingsMapPropertyMetadata>
    {
        private Type settingsType;

        public ApplicationSettingsMap<T> SettingsType(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            settingsType = type;
            return this;
        }

        /// <summary>
        /// Resolves the name with Type.GetType, so it must be assembly-qualified unless the type
        /// lives in the calling assembly or mscorlib; an unresolved name only traces a warning and
        /// leaves the map with a null type.
        /// </summary>
        public ApplicationSettingsMap<T> SettingsType(string typeName)
        {
            if (typeName == null)
            {
                throw new ArgumentNullException("typeName");
            }
            var settingsType = Type.GetType(typeName);
            if (settingsType == null)
            {
                Trace.TraceWarning(
                    string.Format("Couldn't create application settings type of '{0}'. Make sure you specify the assembly in the type name e.g. \"Company.Namespace.TypeName, MyAssembly\" and ensure the assembly e.g. MyAssembly.dll is in the application path.", typeName),
                    new object[] { "typeName" });
            }
            // The local variable shadows the field, so this. is needed to store the result.
            this.settingsType = settingsType;
            return this;
        }

        public ApplicationSettingsMapModel GetMapModel()
        {
            if (settingsType == null)
            {
                Trace.TraceWarning(
                    "You need to specify a settings type for the map {0} by calling SettingsType(typeof(YourSettingClassName)) in the constructor.",
                    new object[] { GetType() });
            }
            return new ApplicationSettingsMapModel { SettingsType = settingsType, Properties = GetMappings() };
        }
    }
}
