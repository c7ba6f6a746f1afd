/*
 * Adapts a RegistryMapModel and RegistryMapSerializer to IConfigurationSerializer, forwarding both
 * directions unchanged and reporting the Registry source so the aggregate serializer can select
 * it. The same model instance is reused for every call, so its mappings are fixed at construction.
 */
using Drabetia.Dictation.Core.Services.Mapping;
namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class ConfigurationRegistrySerializer : IConfigurationSerializer
    {
        private readonly RegistryMapModel model;
        private readonly RegistryMapSerializer serializer;

        public ConfigurationRegistrySerializer(RegistryMapModel model, RegistryMapSerializer serializer)
        {
            this.model = model;
            this.serializer = serializer;
        }

        #region IConfigurationSerializer Members

        public void Serialize<T>(T configuration)
        {
            serializer.Serialize(model, configuration);
        }

        public void Deserialize<T>(T configuration)
        {
            serializer.Deserialize(model, configuration);
        }

        public ConfigurationSource Sources
        {
            get { return ConfigurationSource.Registry; }
        }

        #endregion
    }
}
