using Drabetia.Dictation.Core.Services.Mapping;

namespace Drabetia.Dictation.Core.Services.Serialization
{
	/// <summary>
	/// Defines metadata information about mapping a property to a configuration setting file.
	/// </summary>
	public class FileMapPropertyMetadata : MapPropertyMetadata
	{
		/// <summary>
		/// Gets or sets the filename to save the property value to.
		/// </summary>
		public string Filename { get; set; }

		/// <summary>
		/// Combined with BasePath. An absolute name replaces the base path entirely.
		/// </summary>
		public FileMapPropertyMetadata ToFilename(string name)
		{
			Filename = name;
			return this;
		}

		/// <summary>
		/// Normalization happens only on write; reading returns the file as stored.
		/// </summary>
		public FileMapPropertyMetadata UsingWindowsLineEndings()
		{
			FixLineEndings = true;
			return this;
		}

		/// <summary>
		/// Gets or sets whether to ensure all line endings are CRLF ("\r\n") rather than just LF (cr along).
		/// </summary>
		public bool FixLineEndings { get; set; }

	}
}
