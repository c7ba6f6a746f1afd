/*
 * Adapts an XmlMapModel and XmlMapSerializer to IConfigurationSerializer under the Xml source.
 * Both Serialize and Deserialize forward the configuration object together with the one map model
 * given at construction, and no other state is kept between calls.
 */
namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class ConfigurationXmlSerializer : IConfigurationSerializer
    {
        private readonly XmlMapSerializer serializer;
        private readonly XmlMapModel mapModel;

        public ConfigurationXmlSerializer(XmlMapSerializer serializer, XmlMapModel mapModel)
        {
            this.serializer = serializer;
            this.mapModel = mapModel;
        }

        #region IConfigurationSerializer Members

        public void Serialize<T>(T configuration)
        {
            this.serializer.Serialize(this.mapModel, configuration);
        }

        public void Deserialize<T>(T configuration)
        {
            this.serializer.Deserialize(this.mapModel, configuration);
        }

        public ConfigurationSource Sources
        {
            get { return ConfigurationSource.Xml; }
        }

        #endregion
    }
}
