using System;

namespace Drabetia.Dictation.Core.Services.Serialization
{
	/// <summary>
	/// Writes a configuration model to, and fills it from, one kind of store.
	/// </summary>
	public interface IConfigurationSerializer
	{
		void Serialize<T>(T configuration);

		void Deserialize<T>(T configuration);

		/// <summary>
		/// The store this serializer stands for.
		/// </summary>
		ConfigurationSource Sources { get; }
	}

	/// <summary>
	/// Runs the serializers whose sources are among those asked for.
	/// </summary>
	public interface IConfigurationAggregateSerializer
	{
		void Deserialize<T>(T model, ConfigurationSource configurationSources);

		void Serialize<T>(T model, ConfigurationSource configurationSources);
	}

	/// <summary>
	/// The stores a configuration is kept in.
	/// </summary>
	[Flags]
	public enum ConfigurationSource
	{
		None = 0,
		ApplicationSettings = 1,
		File = 2,
		LoginRecordset = 4,
		Registry = 8,
		Xml = 16,
		All = ApplicationSettings | File | LoginRecordset | Registry | Xml
	}
}
