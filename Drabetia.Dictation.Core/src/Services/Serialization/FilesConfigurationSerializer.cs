/*
 * Adapts FileSerializer and a FileMapModel to IConfigurationSerializer under the File source.
 * Serialize writes the mapped string properties to files and Deserialize reads them back, both
 * using the map model passed to the constructor. The value returned by FileSerializer.Deserialize
 * is not needed, because the object is updated in place.
 */
namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class FilesConfigurationSerializer : IConfigurationSerializer
    {
        private readonly FileSerializer serializer;
        private readonly FileMapModel mapModel;

        public FilesConfigurationSerializer(FileSerializer serializer, FileMapModel mapModel)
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
            get { return ConfigurationSource.File; }
        }

        #endregion
    }
}
