/*
 * Fans a configuration object out to several source-specific serializers, selecting them by
 * ConfigurationSource flags. Serializers run in list order, so during Deserialize a later one can
 * overwrite properties set by an earlier one.
 */
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.Services.Serialization
{
	/// <summary>
	/// Serializes and deserializes application classses using configuration settings. 
	/// </summary>
	public class ConfigurationAggregateSerializer : IConfigurationAggregateSerializer
	{
		public ConfigurationAggregateSerializer(params IConfigurationSerializer[] serializers)
		{
			Serializers = new List<IConfigurationSerializer>(serializers);
		}

		internal IList<IConfigurationSerializer> Serializers { get; set; }

		#region IConfigurationMapSerializer Members

		public void Deserialize<T>(T model, ConfigurationSource configurationSources)
		{
			foreach (IConfigurationSerializer serializer in Serializers)
			{
				// Runs when any requested flag overlaps the serializer's Sources; flags combined
				// with | select several serializers at once.
				if ((serializer.Sources & configurationSources)!=0) serializer.Deserialize(model);
			}
		}

		public void Serialize<T>(T model, ConfigurationSource configurationSources)
		{
			foreach (IConfigurationSerializer serializer in Serializers)
			{
				if ((serializer.Sources & configurationSources) != 0) serializer.Serialize(model);
			}
		}
		#endregion
	}
}
