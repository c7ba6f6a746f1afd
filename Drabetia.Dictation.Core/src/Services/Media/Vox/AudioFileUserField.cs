using System;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Core.Services.Media.Vox
{
	/// <summary>
	/// Structure describing a user defined field stored in a sound file.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	[BestFitMapping(false)]
	public struct AudioFileUserField
	{
		/// <summary>
		/// Absolute location in the file where the field's data starts; -1 when the field is
		/// unused.
		/// </summary>
		public int StartLocation;

		/// <summary>
		/// Length of the field's data in bytes.
		/// </summary>
		public int Length;
	}
}
