using System;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Core.Services.Media.Vox
{
	/// <summary>
	/// Structure for sound file header.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	[BestFitMapping(false)]
	public class AudioFileHeader
	{
		//#define MAX_SEGS 500    // Max number of segments per Sound
		internal const int MaxSegments = 500; // Max number of segments per Sound
		//#define MAX_BOOKMARKS 50 // Max number of bookmarks per Sound
		public const int MaxBookmarks = 50; // Max number of bookmarks per Sound
		//#define MAX_USER_FIELDS 10     // Max number of user defined fields
		internal const int MaxUserFields = 10; // Max number of user defined fields
		//#define SEG_LAST_ENTRY -1      // Indicates no more entries in list
		internal const int SEG_LAST_ENTRY = -1; // Indicates no more entries in list

		#region header fields
		// Offset Edit block in file
		public int BlockStartSeg; // First segment in block
		public int BlockEndSeg; // Index of last segment in block

		public int BlockStartOffSet; // Offset of beginning of
		// unsaved edits in first
		// block segment  

		public int BlockEndOffSet; // Offset of end of unsaved 
		// edits in last block  
		// segment

		// Offset of OD Delete Area:
		public int DeletedStartSeg; // First deleted segment
		public int DeletedEndSeg; // Last deleted segment

		public int DeletedBytes; // total bytes in deleted area

		public int FirstSeg; // first segment NOT in deleted area
		public int LastSeg; // last segment NOT in deleted area

		public int FirstFreeSeg; // first free in chain     

		// Current position in file:
		public int CurSeg; // user marked segment position
		public int CurSegOffSet; // offset of pos into cur seg

		// word alignments now handled in movedata

		public int TotVoiceLen; // total voice data in probe

		public int EndOfFile; // logical end of file
		// = 0
		// + header size
		// + sound length
		// + free space inside file.
		// i.e. the first free byte IN THE FILE.

		public int FirstBookMark; // first bookmark in use 
		// pointer to chain...

		public int LastBookMark; // last in chain

		public int FirstFreeBookMark; //first free in chain

		// Segment info = 500 * (4 + 4 + 4 + 4 + 4) = 10000 bytes:
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxSegments)]
		public AudioFileSegment[] Segments;

		// Bookmarks = 50 * (4 + 4 + 4) = 600 bytes:
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxBookmarks)]
		public AudioFileBookmark[] Bookmarks;

		// User information   
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxUserFields)]
		public AudioFileUserField[] UserFields;

		#endregion

		/// <summary>
		/// Byte size of the marshalled layout, fixed arrays included. Field order and the SizeConst
		/// values define the on-disk header, so reordering or resizing a field moves every offset
		/// after it.
		/// </summary>
		public static readonly int headerLength = Marshal.SizeOf(typeof(AudioFileHeader));

		public AudioFileHeader()
		{
			// Each array must have exactly its SizeConst length to marshal into the fixed header.
			Segments = new AudioFileSegment[MaxSegments];
			Bookmarks = new AudioFileBookmark[MaxBookmarks];
			UserFields = new AudioFileUserField[MaxUserFields];

			int i;
			// -1 (SEG_LAST_ENTRY) means no entry, so a new header describes an empty sound.
			BlockStartSeg = -1;
		    BlockEndSeg = -1;
			BlockStartOffSet = 0;
			BlockEndOffSet = 0;
			DeletedStartSeg = -1;
		    DeletedEndSeg = -1;
		    DeletedBytes = 0;

		    FirstSeg = -1;
		    LastSeg = -1;
		    // Every segment starts on the free chain, which begins at slot 0.
		    FirstFreeSeg = 0;
			CurSeg = -1;
			CurSegOffSet = 0;
			// word alignments now handled in movedata

			TotVoiceLen = 0;

			FirstBookMark = -1;
			LastBookMark = -1;
			FirstFreeBookMark = 0;

			// chain up free segments
			for (i = 0; i <= MaxSegments - 1; i++)
			{
				// Links each slot to its neighbours, so slot 0 gets a previous link of -1.
				Segments[i].NextSegment = i + 1;
				Segments[i].PreviousSegment = i - 1;
				Segments[i].StartLocation = 0;
				Segments[i].Length = 0;
                Segments[i].RelativePosition = 0;
			}
			// last one in chain points to end of chain marker 
			Segments[MaxSegments - 2].NextSegment = SEG_LAST_ENTRY;

			// chain up free bookmarks
			for (i = 0; i <= MaxBookmarks - 1; i++)
			{
				// The free bookmark chain runs 0, 1, ... 49 and ends at SEG_LAST_ENTRY. A Segment
				// of -1 marks a slot that is not placed in the sound.
				Bookmarks[i].NextBookmark = i + 1;
				Bookmarks[i].Segment = -1;
				Bookmarks[i].Offset = 0;
			}
			// last one in chain points to end of chain marker 
			Bookmarks[MaxBookmarks - 1].NextBookmark = SEG_LAST_ENTRY;

			// Initialize all user fields.
			for (i = 0; i <= MaxUserFields - 1; i++)
			{
				// A StartLocation of -1 with length 0 marks a user field that holds no data.
				UserFields[i].StartLocation = SEG_LAST_ENTRY;
				UserFields[i].Length = 0;
			}

			// An empty sound ends right after the header, so the first free byte is at
			// headerLength.
			EndOfFile = headerLength;
		}
	}
}
