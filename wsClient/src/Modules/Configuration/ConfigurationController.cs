using Drabetia.Dictation.Client.Core.Services.Http;
using Drabetia.Dictation.Core.Services.Mapping;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Configuration;
using Drabetia.Dictation.Data.Configuration.Mappings;
using Drabetia.Dictation.Data.Services.ADODB;

namespace DrabeTia.Client.Modules.Configuration
{
    /// <summary>
    /// The logged-on typist's configuration, read from and written back to the settings the
    /// installation keeps in the registry (the general settings, then the user's).
    /// </summary>
    public class ConfigurationController
    {
        private readonly RegistryMapSerializer serializer = new RegistryMapSerializer();
        private readonly RegistryMapModel[] maps;

        private ConfigurationController(UserConfiguration settings, params RegistryMapModel[] maps)
        {
            Settings = settings;
            this.maps = maps;
        }

        /// <summary>
        /// The controller for the typist of a login recordset, who logged on through the http
        /// client's server.
        /// </summary>
        public static ConfigurationController Factory(SafeRecordset recordset, IHttpClient httpClient)
        {
            return new ConfigurationController(new TypistConfiguration(),
                new TypistGeneralConfigurationRegistryMap().GetMapModel(), new TypistConfigurationRegistryMap().GetMapModel());
        }

        public UserConfiguration Settings { get; private set; }

        public void Deserialize()
        {
            foreach (var map in maps)
            {
                serializer.Deserialize(map, Settings);
            }
        }

        public void Serialize()
        {
            foreach (var map in maps)
            {
                serializer.Serialize(map, Settings);
            }
        }
    }
}
