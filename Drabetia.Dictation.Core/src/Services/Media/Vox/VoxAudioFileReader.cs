/*
 * Reads the fixed-size vox header from a file and can rebuild it as a contiguous header. Read
 * returns a VoxAudioFile whose Header stays null when the file is missing or empty.
 * CreateContiguousHeader replaces the header with one that lays the data out in one block: the
 * header, then the non-empty user fields in index order, then every sound segment merged into slot
 * 0. That is the same order in which VoxAudioFileWriter.WriteToStream emits bytes. Chains that
 * point outside the arrays or run longer than the array size raise InvalidVoxHeaderException.
 */
using System.IO;
using System.Runtime.InteropServices;
using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Core.Services.Media.Vox
{
	public class VoxAudioFileReader
	{
		/// <summary>
		/// One shared serializer is used for all reads.
		/// </summary>
		private static readonly StructBinarySerializer serializer = new StructBinarySerializer();

		public static VoxAudioFile Read(string filename)
		{
			var file = new VoxAudioFile(filename);
			// Header stays null when the method returns here or at the empty-file check below.
			if (!file.FileInfo.Exists)
			{
				return file;
			}

			if (file.FileInfo.Length == 0)
			{
				return file;
			}

			using (var input = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
			    var buffer = new byte[AudioFileHeader.headerLength]; 
                input.Seek(0, SeekOrigin.Begin);
                input.Read(buffer, 0, AudioFileHeader.headerLength);
                // ReadHeader seeks back to offset 0 itself, so it reads the header from the start
                // of the file.
                file.Header = ReadHeader(input);
				return file;
			}
		}

		/// <summary>
		/// The stream must support seeking. The method reads headerLength bytes from position 0 and
		/// deserializes them into a new AudioFileHeader.
		/// </summary>
		public static AudioFileHeader ReadHeader(Stream stream)
		{
            var buffer = new byte[AudioFileHeader.headerLength];
		    stream.Seek(0, SeekOrigin.Begin);
		    stream.Read(buffer, 0, AudioFileHeader.headerLength);
            return serializer.Deserialize<AudioFileHeader>(buffer);
		}

        public static void CreateContiguousHeader(VoxAudioFile file)
        {
            // Holds the user-field byte total first and then adds each segment's length. The final
            // value becomes TotVoiceLen, so TotVoiceLen covers the user fields too.
            int revisedOffset = 0;
            int i = 0;

            var outHeader = new AudioFileHeader();

            // When the source's last slot carries RelativePosition -2, that marker and its Length
            // move across and the new free chain ends at the slot before it.
            if (file.Header.Segments[AudioFileHeader.MaxSegments-1].RelativePosition == -2)
            {
                outHeader.Segments[AudioFileHeader.MaxSegments-2].NextSegment = -1;
                outHeader.Segments[AudioFileHeader.MaxSegments-1].RelativePosition = -2;
                outHeader.Segments[AudioFileHeader.MaxSegments-1].Length = file.Header.Segments[AudioFileHeader.MaxSegments-1].Length;
            }

            outHeader.Segments[AudioFileHeader.MaxSegments - 1].NextSegment = file.Header.Segments[AudioFileHeader.MaxSegments-1].NextSegment;
            outHeader.Segments[AudioFileHeader.MaxSegments - 1].PreviousSegment = file.Header.Segments[AudioFileHeader.MaxSegments-1].PreviousSegment;
            
            // curPos starts at the header's marshalled size, which is the first byte after the
            // header.
            int curPos = Marshal.SizeOf(outHeader);

            // Fields are packed one after another in index order. Empty fields keep the
            // constructor's StartLocation of -1 and length 0.
            for (i = 0; i <= AudioFileHeader.MaxUserFields - 1; i++)
            {
                if (file.Header.UserFields[i].Length > 0)
                {
                    outHeader.UserFields[i].StartLocation = curPos;
                    outHeader.UserFields[i].Length = file.Header.UserFields[i].Length;
                    curPos += outHeader.UserFields[i].Length;
                    revisedOffset += outHeader.UserFields[i].Length;
                }
            }

            // These are provisional values. Both are recomputed once the segment walk has totalled
            // the real lengths.
            outHeader.TotVoiceLen = file.Header.TotVoiceLen;
            outHeader.EndOfFile = file.Header.TotVoiceLen + Marshal.SizeOf(outHeader);

            // A sound with no segments keeps the constructor defaults, which have FirstSeg at -1
            // and an empty sound.
            if (file.Header.FirstSeg != AudioFileHeader.SEG_LAST_ENTRY)
            {
                outHeader.FirstSeg = 0;
                outHeader.LastSeg = 0;
                outHeader.FirstFreeSeg = 1;
                outHeader.CurSeg = 0;
                outHeader.CurSegOffSet = 0;
                outHeader.Segments[0].StartLocation = curPos;
                // This equals TotVoiceLen minus the user-field bytes. With a 150-byte user field
                // and TotVoiceLen 6150, curPos is the header size plus 150, so the length is 6000.
                outHeader.Segments[0].Length = outHeader.TotVoiceLen - curPos + Marshal.SizeOf(outHeader);
                outHeader.Segments[0].RelativePosition = 0;
                outHeader.Segments[0].NextSegment = AudioFileHeader.SEG_LAST_ENTRY;
                outHeader.Segments[0].PreviousSegment = AudioFileHeader.SEG_LAST_ENTRY;
            }

            // Bookmarks keep their slot indexes and links but all point into segment 0. The offset
            // is the old segment's RelativePosition plus the bookmark offset plus the user-field
            // total. For example, 2000 + 40 + 150 gives 2190.
            if (file.Header.FirstBookMark != AudioFileHeader.SEG_LAST_ENTRY)
            {
                int bm = file.Header.FirstBookMark;
                int bookmarkCount = 0;
                while (bm != AudioFileHeader.SEG_LAST_ENTRY)
                {
                    // The index range check and the count limit of MaxBookmarks stop corrupt or
                    // looping chains before any array access.
                    if (bm < 0 || bm >= AudioFileHeader.MaxBookmarks || ++bookmarkCount > AudioFileHeader.MaxBookmarks)
                    {
                        throw new InvalidVoxHeaderException();
                    }
                    int bookmarkSegment = file.Header.Bookmarks[bm].Segment;
                    // The bookmark's segment index is checked before it is used to read Segments.
                    if (bookmarkSegment < 0 || bookmarkSegment >= AudioFileHeader.MaxSegments)
                    {
                        throw new InvalidVoxHeaderException();
                    }
                    outHeader.Bookmarks[bm].Segment = 0;
                    outHeader.Bookmarks[bm].Offset = file.Header.Segments[file.Header.Bookmarks[bm].Segment].RelativePosition + file.Header.Bookmarks[bm].Offset + revisedOffset;
                    outHeader.Bookmarks[bm].NextBookmark = file.Header.Bookmarks[bm].NextBookmark;
                    // A bookmark that links to itself ends the walk, the same as reaching -1.
                    if (bm == file.Header.Bookmarks[bm].NextBookmark)
                    {
                        break;
                    }
                    bm = file.Header.Bookmarks[bm].NextBookmark;
                }
                // Head, tail and free pointers are copied unchanged because each bookmark stays in
                // the same slot.
                outHeader.FirstBookMark = file.Header.FirstBookMark;
                outHeader.LastBookMark = file.Header.LastBookMark;
                outHeader.FirstFreeBookMark = file.Header.FirstFreeBookMark;
            }

            // Walks the sound chain with the same range and count limits and adds only positive
            // lengths.
            int seg = file.Header.FirstSeg;
            int segmentCount = 0;
            while (seg != AudioFileHeader.SEG_LAST_ENTRY)
            {
                if (seg < 0 || seg >= AudioFileHeader.MaxSegments || ++segmentCount > AudioFileHeader.MaxSegments)
                {
                    throw new InvalidVoxHeaderException();
                }
                if (file.Header.Segments[seg].Length > 0)
                {
                    revisedOffset += file.Header.Segments[seg].Length;
                }
                // A segment that links to itself ends the walk.
                if (seg == file.Header.Segments[seg].NextSegment)
                {
                    break;
                }
                seg = file.Header.Segments[seg].NextSegment;
            }

            // For example, user fields of 150 bytes plus segments of 4000 and 2000 give 6150.
            outHeader.TotVoiceLen = revisedOffset;
            outHeader.EndOfFile = outHeader.TotVoiceLen + Marshal.SizeOf(outHeader);
            // Recomputed with the final total: 6150 - 150 = 6000. With no segments this gives 0,
            // because TotVoiceLen then equals the user-field total.
            outHeader.Segments[0].Length = outHeader.TotVoiceLen - curPos + Marshal.SizeOf(outHeader);

            // Swaps in the rebuilt header. Its StartLocations describe the new layout, not the
            // source file's offsets.
            file.Header = outHeader;
        }
	}
}
