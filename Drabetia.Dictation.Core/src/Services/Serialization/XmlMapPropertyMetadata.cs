/*
 * Adds per-property XML settings overrides to the shared mapping metadata, each set through a
 * chaining method that returns the same instance.
 */
using System.Linq.Expressions;
using Drabetia.Dictation.Core.Services.Mapping;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class XmlMapPropertyMetadata : MapPropertyMetadata
    {
        public string SettingName { get; set; }
        public string SettingClassName { get; set; }
        /// <summary>
        /// None means "use the map's default scope"; a null SettingName or SettingClassName
        /// likewise falls back to the property name or the default class name.
        /// </summary>
        public SettingScope SettingScope { get; set; }

        public XmlMapPropertyMetadata WithSettingName(string name)
        {
            SettingName = name;
            return this;
        }

        public XmlMapPropertyMetadata InScope(SettingScope settingScope)
        {
            SettingScope = settingScope;
            return this;
        }

        public XmlMapPropertyMetadata UnderClassName(string className)
        {
            SettingClassName = className;
            return this;
        }
    }
}
