using Drabetia.Dictation.Core.Services.Mapping;

namespace Drabetia.Dictation.Core.Services.Serialization
{
	/// <summary>
	/// Maps CLASS PROPERTIES to keys in a Key/Value configuration file.
	///   (e.g. FILE NAMES to contents; WP Files; CPF Files, etc.)
	/// Note that only publically readible and writable properties are
	/// mapped.
	/// </summary>
	public class FilesConfigurationMap<T> : BaseMap<T, FileMapPropertyMetadata>
	{
	    /// <summary>
	    /// BasePath and OverwriteExistingFiles are left null and must be set before FileSerializer
	    /// uses the model.
	    /// </summary>
	    public FileMapModel GetMapModel()
		{
			return new FileMapModel
			{
				Properties = GetMappings()
			};
		}

	}
}
