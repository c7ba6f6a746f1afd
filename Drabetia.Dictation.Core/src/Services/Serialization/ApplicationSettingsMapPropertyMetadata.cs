/*
 * Extends property metadata with an optional settings key; when Name stays null, the serializer
 * uses the mapped property's own name.
 */
using Drabetia.Dictation.Core.Services.Mapping;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class ApplicationSettingsMapPropertyMetadata : MapPropertyMetadata
    {
        public ApplicationSettingsMapPropertyMetadata Named(string name)
        {
            Name = name;
            return this;
        }

        public string Name { get; set; }
    }
}
