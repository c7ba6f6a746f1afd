using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.Services.Serialization
{
	/// <summary>
	/// A map model describing the mappings between property values and
	/// configuration setting files for serialization and deserialization.
	/// </summary>
	public class FileMapModel
	{
		public IEnumerable<FileMapPropertyMetadata> Properties { get; protected internal set; }
		/// <summary>
		/// Both callbacks receive the model and are invoked once per property.
		/// </summary>
		public Func<object, string> BasePath { get; set; }
		/// <summary>
		/// When it returns false, files that already exist are left untouched.
		/// </summary>
		public Func<object, bool> OverwriteExistingFiles { get; set; }
	}
}
