/*
 * Adapts ApplicationSettingsMapSerializer to IConfigurationSerializer, applying a fixed list of
 * map models to one configuration object. Each call walks the models in the order given to the
 * constructor, so several settings classes can feed or receive the same object.
 */
namespace Drabetia.Dictation.Core.Services.Serialization
{
	/// <summary>
	/// Serializes and deserializes configuration using application settings.
	/// </summary>
	public class ClientApplicationSettingsSerializer : IConfigurationSerializer
	{
		private readonly ApplicationSettingsMapSerializer serializer;
		private readonly ApplicationSettingsMapModel[] mappingModels;

		/// <summary>
		/// Initializes a new instance of the <see cref="ClientApplicationSettingsSerializer"/> class.
		/// </summary>
		public ClientApplicationSettingsSerializer(ApplicationSettingsMapSerializer serializer, params ApplicationSettingsMapModel[] mappingModels)
		{
			this.serializer = serializer;
			this.mappingModels = mappingModels;
		}

		public void Serialize<T>(T configuration)
		{
			foreach (ApplicationSettingsMapModel model in mappingModels)
			{
			    this.serializer.Serialize(model, configuration);
			}
		}

		public void Deserialize<T>(T configuration)
		{
			foreach (ApplicationSettingsMapModel model in mappingModels)
			{
			    this.serializer.Deserialize(model, configuration);
            }
		}

		/// <summary>
		/// Fixed to ApplicationSettings, so the aggregate serializer runs this one only when that
		/// flag is requested.
		/// </summary>
		public ConfigurationSource Sources
		{
			get { return ConfigurationSource.ApplicationSettings; }
		}
	}
}
