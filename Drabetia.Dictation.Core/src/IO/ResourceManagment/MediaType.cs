namespace Drabetia.Dictation.Core.IO.ResourceManagment
{
	/// <summary>
	/// Representational class constants used for specifying the type of stored media.
	/// </summary>
	public static class MediaType
	{
		/// <summary>
		/// The media type for drabetia audio.
		/// </summary>
		public const string Audio = "Audio";
		/// <summary>
		/// The media type for drabetia transcription archives.
		/// </summary>
		public const string Document = "Document";
		/// <summary>
		/// The media type for drabetia speech archives.
		/// </summary>
		public const string SpeechDocument = "SpeechDocument";
	}

	/// <summary>
	/// Representational class constants for specifying the type of stored meta.
	/// </summary>
	public static class MetaType
	{
		/// <summary>
		/// The meta type for drabetia correspondence data xml document.
		/// </summary>
		public const string CorrespondenceData = "CorrespondenceData";
	}
}
