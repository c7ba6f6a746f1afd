using System;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Core.Services.Media.Vox
{
	/// <summary>
	/// Structure describing a segment in a sound file.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	[BestFitMapping(false)]
	public struct AudioFileSegment
	{
		/// <summary>
		/// Absolute location in the file where this segment starts.
		/// </summary>
		public int StartLocation { get; set; }

		/// <summary>
		/// Length of the segment.
		/// </summary>
		public int Length { get; set; }

		/// <summary>
		/// For segments that are in the sound, this is the position relative to the start of the sound.
		/// This value is 0 for segments that are free in the free list or deleted.
		/// </summary>
		public int RelativePosition { get; set; }

		/// <summary>
		/// If in the sound, the index of the next segment in the sound.
		/// -1 if this is the last segment in the sound.
		/// 0 if the segment is free.
		/// -2 if the segment is deleted.
		/// </summary>
		public int NextSegment { get; set; }

		/// <summary>
		/// If in the sound, the index of the previous segment in the sound.
		/// -1 if this is the first segment in the sound.
		/// 0 if the segment is free.
		/// -2 if the segment is deleted.
		/// </summary>
		public int PreviousSegment { get; set; }
	}
}
