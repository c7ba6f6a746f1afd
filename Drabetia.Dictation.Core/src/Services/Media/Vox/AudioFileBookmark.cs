using System;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Core.Services.Media.Vox
{
	/// <summary>
	/// Structure for a sound bookmark.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	[BestFitMapping(false)]
	public struct AudioFileBookmark
	{
		/// <summary>
		/// Index of segment in sound that the bookmark is in.
		/// </summary>
		internal int Segment;

		/// <summary>
		/// Offset of bookmark into its segment.
		/// </summary>
		internal int Offset;

		/// <summary>
		/// Index of next bookmark in chain.
		/// </summary>
		internal int NextBookmark;
		
		public AudioFileBookmark(int segment, int offset, int nextBookmark)
		{
			this.Segment = segment;
			this.Offset = offset;
			this.NextBookmark = nextBookmark;
		}

		/// <summary>
		/// Equal only when segment, offset and next link all match.
		/// </summary>
		public bool Equals(AudioFileBookmark other)
		{
			if (ReferenceEquals(other, null))
				return false;

			if (ReferenceEquals(this, other))
				return true;

			return other.Segment == this.Segment
				   && other.Offset == this.Offset 
				   && other.NextBookmark == this.NextBookmark;
		}

		/// <summary>
		/// Only an exact AudioFileBookmark can compare equal; null or any other type gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, null))
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			if (obj.GetType() != typeof(AudioFileBookmark))
				return false;

			return Equals((AudioFileBookmark) obj);
		}

		/// <summary>
		/// Overflow wraps. Example: Segment 1, Offset 2, NextBookmark 3 give 1*397 xor 2 = 399,
		/// then 399*397 xor 3 = 158400.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int result = Segment;
				result = (result*397) ^ Offset;
				result = (result*397) ^ NextBookmark;
				return result;
			}
		}
	}
}
