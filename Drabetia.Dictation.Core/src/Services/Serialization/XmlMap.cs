/*
 * Fluent builder for an XML settings map: the property mappings are collected through BaseMap,
 * while the class name and scope set here act as defaults for properties that give none.
 * GetMapModel copies these into a new XmlMapModel, leaving Filename for the caller to fill in.
 */
using Drabetia.Dictation.Core.Services.Mapping;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class XmlMap<T> : BaseMap<T, XmlMapPropertyMetadata>
    {
        private string defaultClassName;
        private SettingScope defaultScope;

        public XmlMap()
        {
            // The scope defaults to User; the class name stays null until set, and
            // XmlMapSerializer rejects a property that has no class name and no default.
            defaultScope = SettingScope.User;
        }

        public XmlMapModel GetMapModel()
        {
            return new XmlMapModel
                       {
                           Properties = this.GetMappings(),
                           DefaultScope = defaultScope,
                           DefaultSettingClassName = defaultClassName
                       };
        }

        public XmlMap<T> DefaultClassName(string className)
        {
            defaultClassName = className;
            return this;
        }

        public XmlMap<T> DefaultSettingScope(SettingScope scope)
        {
            defaultScope = scope;
            return this;
        }
    }
}
