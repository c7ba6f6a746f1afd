/*
 * Plugs a DictionaryMapModel into the configuration pipeline under the LoginRecordset source.
 * Deserialize copies dictionary values into the configuration through DictionaryMapSerializer.
 * Serialize writes nothing, and DictionaryMapSerializer as shown offers only Deserialize.
 */
namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class ConfigurationDictionarySerializer : IConfigurationSerializer
    {
        private readonly DictionaryMapModel mapModel;
        private readonly DictionaryMapSerializer serializer;

        public ConfigurationDictionarySerializer(DictionaryMapModel mapModel, DictionaryMapSerializer serializer)
        {
            this.mapModel = mapModel;
            this.serializer = serializer;
        }

        #region IConfigurationSerializer Members

        public void Serialize<T>(T configuration)
        {
        }

        public void Deserialize<T>(T configuration)
        {
            // The model's Dictionary must already be set, since the serializer reads from it.
            serializer.Deserialize(mapModel, configuration);
        }

        public ConfigurationSource Sources
        {
            get { return ConfigurationSource.LoginRecordset; }
        }

        #endregion
    }
}
