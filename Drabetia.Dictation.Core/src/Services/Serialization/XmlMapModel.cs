/*
 * Holds what XmlMapSerializer needs for one settings file: the mapped properties, the file path
 * and the fallback class name and scope.
 */
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class XmlMapModel
    {
        /// <summary>
        /// Stores what properties should be mapped. 
        /// </summary>
        public IEnumerable<XmlMapPropertyMetadata> Properties { get; protected internal set; }
        /// <summary>
        /// Path of the XML file that XmlMapSerializer loads and, when serializing, saves back in
        /// place; GetMapModel never sets it.
        /// </summary>
        public string Filename { get; set; }
        public string DefaultSettingClassName { get; set; }

        public SettingScope DefaultScope { get; set; }
    }
}
