/*
 * Carries the settings class to instantiate and the property mappings that
 * ApplicationSettingsMapSerializer walks.
 */
using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class ApplicationSettingsMapModel
    {
        public Type SettingsType { get; set; }
        public IEnumerable<ApplicationSettingsMapPropertyMetadata> Properties { get; set; }
    }
}
