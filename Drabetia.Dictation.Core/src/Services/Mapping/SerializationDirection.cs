using System;

namespace Drabetia.Dictation.Core.Services.Mapping
{
	/// <summary>
	/// The directions a property transformer runs in.
	/// </summary>
	[Flags]
	public enum SerializationDirection
	{
		Serialization = 1,
		Deserialization = 2
	}
}
