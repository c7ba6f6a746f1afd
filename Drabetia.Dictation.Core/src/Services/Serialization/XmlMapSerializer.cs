/*
 * Reads and writes mapped properties in a configuration-style XML file, finding each one at
 * /configuration/scope/class/setting[@name='name']/value. Scope, class name and setting name come
 * from the property metadata, falling back to the map's defaults and the property name. Elements
 * that do not exist are skipped and never created, and only Serialize saves the file, rewriting it
 * at the same path.
 */
using System;
using System.Xml.Linq;
using System.Xml.XPath;

using Drabetia.Dictation.Core.Errors;
using Drabetia.Dictation.Core.ExtensionMethods;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class XmlMapSerializer
    {
        private const string pathBase = "/configuration/{0}/{1}/setting[@name='{2}']/value";

        internal const string NoSettingsClassNameDefined = "There is no settings class name specified for property {0} in {1}, and no default to fall back on.";

        public void Serialize<T>(XmlMapModel mapModel, T model)
        {
            var mappings = XDocument.Load(mapModel.Filename);

            foreach (var property in mapModel.Properties)
            {
                // None falls back to the map's scope; if that is also None, the empty scope text
                // turns the path into /configuration//class/..., which matches the class element
                // at any depth.
                var scope = property.SettingScope == SettingScope.None ? mapModel.DefaultScope : property.SettingScope;
                var className = property.SettingClassName ?? mapModel.DefaultSettingClassName;
                var name = property.SettingName ?? property.PropertyInfo.Name;

                // A property without a class name anywhere cannot form a path, so the whole call
                // stops here before the file is saved.
                if (string.IsNullOrEmpty(className))
                {
                    throw new XmlSerializationException(NoSettingsClassNameDefined, property, mapModel, mapModel);
                }

                string path = pathBase.
                        StringFormat(GetScopeXpath(scope), className, name);

                var result = mappings.XPathSelectElement(path);

                if (result != null)
                {
                    // Written with plain ToString, not a TypeConverter. A null property value
                    // is written as empty text.
                    result.Value = Convert.ToString(property.PropertyInfo.GetValue(model, null));
                }
            }

            // Saves even when no element matched, so the file is rewritten on every call.
            mappings.Save(mapModel.Filename, SaveOptions.None);
        }

        public void Deserialize<T>(XmlMapModel mapModel, T model)
        {
            var mappings = XDocument.Load(mapModel.Filename);

            foreach (var property in mapModel.Properties)
            {
                var scope = property.SettingScope == SettingScope.None ? mapModel.DefaultScope : property.SettingScope;
                var className = property.SettingClassName ?? mapModel.DefaultSettingClassName;
                var name = property.SettingName ?? property.PropertyInfo.Name;

                if (string.IsNullOrEmpty(className))
                {                    
                    throw new XmlSerializationException(NoSettingsClassNameDefined, property, mapModel, mapModel);
                }

                string path = pathBase.StringFormat(GetScopeXpath(scope), className, name);

                var result = mappings.XPathSelectElement(path);

                if (result != null)
                {
                    UpdatePropertyFromXml(property, result, model);
                }
            }
        }

        /// <summary>
        /// Maps a scope to its section element name; a value outside the three listed throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static string GetScopeXpath(SettingScope scope)
        {
            switch (scope)
            {
                case SettingScope.None: return string.Empty;
                case SettingScope.User: return "userSettings";
                case SettingScope.Application: return "applicationSettings";
                default: throw new ArgumentOutOfRangeException("scope");
            }
        }

        internal void UpdatePropertyFromXml<T>(XmlMapPropertyMetadata property, XElement result, T model)
        {
            // Parsing goes through the accessor's converter, so an empty element reads as false
            // for a boolean property and throws for many other types.
            var value = property.PropertyInfo.ConvertFromString(result.Value);

            property.PropertyInfo.SetValue(model, value, null);
        }
    }

    /// <summary>
    /// Raised when a mapped property cannot be placed in the XML file; each constructor passes its
    /// arguments straight to DictationException.
    /// </summary>
    public class XmlSerializationException : DictationException
    {
        public XmlSerializationException(string message) : base(message)
        {
        }

        public XmlSerializationException(string message, params object[] args) : base(message, args)
        {
        }

        public XmlSerializationException(Exception innerException, string message, params object[] args) : base(innerException, message, args)
        {
        }

        public XmlSerializationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected XmlSerializationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        public XmlSerializationException()
        {
        }
    }
}
