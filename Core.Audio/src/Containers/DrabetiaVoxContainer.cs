/*
 * Presents a segmented voice file as one seekable audio stream. A fixed header holds index-linked
 * lists of segments (pieces of audio anywhere in the file, chained in playback order), bookmarks
 * and user fields. Reads and writes go straight to the underlying stream at the file offset the
 * current segment maps to. Inserting in the middle splits the current segment and adds an empty
 * one at the file end, so new audio is appended physically but plays at the cursor. Header changes
 * are written after a quiet period, or at once on flush, dispose and segment insertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Core.Audio.Extensibility;
using Core.Audio.Formats;
using Core.Audio.Logging;

// ReSharper disable once CheckNamespace
namespace Core.Audio.Containers
{

    /// <summary>
    /// Works on a DrabetiaVoxHeader held in _header, whose lists (segments, bookmarks, free lists
    /// and the deleted chain) are linked by array index with -1 as terminator. The cursor is kept
    /// twice: as CurrentSegmentId plus CurrentSegmentOffset in the header, and as a logical byte
    /// position in _contiguousPositionCursor.
    /// </summary>
    [DrabetiaVoxContainer]
    class DrabetiaVoxContainer : SegmentableAudioContainer, IHeaderXmlExportable
    {

		//Vox Format TAGS
		const int SEG_LAST_ENTRY = -1;

		/// <summary>
		/// Quiet time in milliseconds that FlushHeaderOnIdle waits after the last read or write
		/// before writing the header.
		/// </summary>
		private const int IdleThreadHold = 500;

		private static readonly ILogger Logger = LogManager.GetLogger();

		private bool _disposed;
		/// <summary>
		/// 1 while an idle flush thread is pending and 0 otherwise; swapped with Interlocked so
		/// only one such thread is started at a time.
		/// </summary>
		private int _waitingForIdle;
		/// <summary>
		/// Milliseconds the idle flush thread still has to sleep; each read or write sets it back
		/// to IdleThreadHold.
		/// </summary>
		private int _idlePendingTime;
		private Thread _waitForIdleThread;
		/// <summary>
		/// Logical byte position as if the chained segments were laid end to end; reads and writes
		/// advance it only while no user field is selected.
		/// </summary>
		private long _contiguousPositionCursor;

		#region VOXHEADER class
		/// <summary>
		/// Managed copy of the whole header layout, used by InitNewHeader and MakeContiguous to
		/// build a fresh header for a new file. The fixed array sizes must match the on-disk
		/// layout: 500 segments, 50 bookmarks and 10 user fields.
		/// </summary>
		public class VOXHeader
		{
			public Header hdr;
			public Segment[] Segments = new Segment[500];
			public Audiomark[] Audiomarks = new Audiomark[50];
			public Userfield[] UserFields = new Userfield[10];

			public VOXHeader()
			{
			}

			/// <summary>
			/// Serialises hdr and then every array element, in order, into one byte array, reusing
			/// a single unmanaged buffer for each structure. With the layouts below the size is 68
			/// + 500 × 20 + 50 × 12 + 10 × 8 = 10748 bytes, the value MakeContiguous writes and
			/// uses as the start of the data area.
			/// </summary>
			public byte[] GetHeaderBytes()
			{
				IntPtr buffer = IntPtr.Zero;
				try
				{
					// Sizes come from the marshalled layouts, so the byte count follows the
					// FieldOffset attributes; element 0 stands for every element of its array.
					var headerLength = Marshal.SizeOf(hdr);
					var segmentLength = Marshal.SizeOf(Segments[0]);
					var bookmarkLength = Marshal.SizeOf(Audiomarks[0]);
					var userfieldLength = Marshal.SizeOf(UserFields[0]);

					var allBytesLength = headerLength + (Segments.Length * segmentLength) + (Audiomarks.Length * bookmarkLength) + (UserFields.Length * userfieldLength);

					byte[] allBytes = new byte[allBytesLength];

					//Reserve a block of memory pinned to avoid GC issues
					buffer = Marshal.AllocHGlobal(allBytesLength);

					//Copy structures into byte array
					Marshal.StructureToPtr(hdr, buffer, false);
					Marshal.Copy(buffer, allBytes, 0, headerLength);

					var offset = headerLength;

					// Each element overwrites the start of the same buffer and is copied out at
					// the running offset, so array order is the order on disk.
					for (int i = 0; i < Segments.Length; i++)
					{
						Marshal.StructureToPtr(Segments[i], buffer, false);
						Marshal.Copy(buffer, allBytes, offset, segmentLength);
						offset += segmentLength;
					}

					for (int i = 0; i < Audiomarks.Length; i++)
					{
						Marshal.StructureToPtr(Audiomarks[i], buffer, false);
						Marshal.Copy(buffer, allBytes, offset, bookmarkLength);
						offset += bookmarkLength;
					}

					for (int i = 0; i < UserFields.Length; i++)
					{
						Marshal.StructureToPtr(UserFields[i], buffer, false);
						Marshal.Copy(buffer, allBytes, offset, userfieldLength);
						offset += userfieldLength;
					}

					return allBytes;
				}
				catch (Exception e)
				{
					throw new Exception(e.Message);
				}
				finally
				{
					// The buffer is still IntPtr.Zero if sizing threw before allocation, so it is
					// freed only when it was obtained.
					if (buffer != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(buffer);
					}
				}
			}

		}
		#endregion

		#region VOXSTRUCT
		/// <summary>
		/// On-disk header fields: 17 four-byte integers at offsets 0 to 64, 68 bytes in all, the
		/// size PrependAudioFields takes with sizeof. Segment fields are indexes into the segment
		/// array, -1 for none. Block fields hold the marked range, Deleted fields the chain cut out
		/// by BlockDelete for BlockInsert, and the Current fields the cursor.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack = 4)]
        internal struct Header
		{
			[FieldOffset(0)]
			public int BlockStartSegment;    //Start of copy segment. -1 means no marks set

			[FieldOffset(4)] 
			public int BlockEndSegment;      //End Segment

			[FieldOffset(8)] 
			public int BlockStartOffset;     //Start Offset

			[FieldOffset(12)] 
			public int BlockEndOffset;       //End Offset

			[FieldOffset(16)] 
			public int DeletedStartSegment;  //Start of Holdings Segment. -1= none

			[FieldOffset(20)] 
			public int DeletedEndSegment;    //End of Holdings Segment

			[FieldOffset(24)] 
			public int DeletedBytes;           //Total bytes to be pasted

			[FieldOffset(28)] 
			public int FirstSegmentId;       //Points to First Segment in list 

			[FieldOffset(32)] 
			public int LastSegmentId;        //Points to Last Segment in list

			[FieldOffset(36)] 
			public int FirstFreeSegment;     //Points to Free Segment List

			[FieldOffset(40)]
			public int CurrentSegmentId;        //Current Segment

			[FieldOffset(44)] 
			public int CurrentSegmentOffset;      //Points to Current Offset Position

			[FieldOffset(48)] 
			public int /* uint */ TotalAudioByteLength;       //Total Dictation Bytes

			[FieldOffset(52)] 
			public int /* uint */ TotalFileLength;      //Total File Length

			[FieldOffset(56)] 
			public int FirstAudiomark;       //Start of Bookmark List

			[FieldOffset(60)] 
			public int LastAudiomark;        //End of Bookmark List

			[FieldOffset(64)] 
			public int FirstFreeAudiomark;    //Bookmark Free List
		}

        /// <summary>
        /// One piece of audio. StartLocation is the absolute file offset of its first byte and
        /// RelativePosition its logical position in the chain. Next and Previous link it in
        /// playback order; for free slots Next links the free list instead. 20 bytes on disk.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 4)]
        internal struct Segment
		{
			[FieldOffset(0)] 
			public int StartLocation;      //Starting Location of Segment

			[FieldOffset(4)] 
			public int ByteLength;         //Number of bytes in Segment

			[FieldOffset(8)] 
			public int RelativePosition;   //Relative Position in file

			[FieldOffset(12)]
			public int NextSegment;        //Pointer to next Segment

			[FieldOffset(16)]
			public int PreviousSegment;    //Pointer to Previous segment
		}

        
        /// <summary>
        /// Bookmark as a segment index plus a byte offset into that segment; Next links either the
        /// bookmark list or the bookmark free list. 12 bytes on disk.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 4)]
        internal struct Audiomark
		{
			[FieldOffset(0)]
			public int Segment;
			[FieldOffset(4)]
			public int OffSet;
			[FieldOffset(8)]
			public int Next;
		}

        /// <summary>
        /// Audio stored outside the segment chain, given by an absolute StartLocation and a Length;
        /// StartLocation -1 marks an empty slot. 8 bytes on disk.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 4)]
        internal struct Userfield
		{
			[FieldOffset(0)]
			public int StartLocation;	//Start of field
			[FieldOffset(4)]
			public int Length;			//length of voice userfield
		}


		#endregion

		/// <summary>
		/// Format read or written by the header. The repair, alignment and seek code use its
		/// BlockAlign, while the bookmark and block operations use GetBlockAlign instead.
		/// </summary>
		public override WaveFormat StreamFormat => _header.HeaderFormat;

		public DrabetiaVoxContainer()  { }
	    private DrabetiaVoxHeader _header;

        /// <summary>
        /// Binds the container to a stream it does not own. With no format the stream is treated as
        /// an existing file: the header is read, user fields may become leading segments, defects
        /// are repaired and the stream is placed at the stored cursor. With a format a new header
        /// is written and flushed at once.
        /// </summary>
        public sealed override void PipeStreamTo(Stream subStream, WaveFormat streamFormat)
        {
            OwnSubStream = false;
            SubStream = subStream;

            if (streamFormat == null)
            {
                _header = DrabetiaVoxHeader.ReadHeader(subStream);

	            // Fix for making ValleLor parse old voice userfields.
	            var progName = Path.GetFileName(Assembly.GetEntryAssembly()?.Location);
	            // Compares only the entry assembly's file name, case-insensitive under the current
	            // culture, against a particular host executable name. When there is no entry
	            // assembly progName is null, the comparison fails and the fields are converted.
	            var progIsVallelor = String.Equals(progName, "wsauthor.exe", StringComparison.CurrentCultureIgnoreCase);

				if (!progIsVallelor)
		            PrependAudioFields();
				
                // Runs before the seek, so the stored cursor is used only after the segment list,
                // lengths and free slot are consistent.
                RepairHeaderDefects();
                SeekToStartPosition();
            }
            else
            {
                _header = DrabetiaVoxHeader.WriteHeader(subStream, streamFormat);
                ForceFlushHeader(); // Force the header write (we start with 2 default segments!)
            }
        }

        /// <summary>
        /// Turns each non-empty user field into a segment at the front of the playback chain and
        /// empties the field. Walking from index 9 down to 0 means field 0 is inserted last and
        /// ends up first; with fields 0 and 1 in use the chain becomes field 0, field 1, then the
        /// original audio. sizeof on the struct needs the unsafe context.
        /// </summary>
        private unsafe void PrependAudioFields()
        {
            for (var i = 9; i >= 0; i--)
                if (_header.UserFields[i].StartLocation != SEG_LAST_ENTRY && _header.UserFields[i].Length > 0)
                {
					// Takes the slot FirstFreeSegment points at directly, and later advances that
					// pointer by one instead of following NextSegment of the free list.
					var freeSegmentId = _header.FirstFreeSegment;
	                var freeSegment = _header.Segments[freeSegmentId];

	                var firstSegmentId = _header.FirstSegmentId;
					var firstSegment = _header.Segments[firstSegmentId];

				    // Setup the Segment to be at the end of the Vox..
	                freeSegment.StartLocation   = _header.UserFields[i].StartLocation;
	                freeSegment.ByteLength      = _header.UserFields[i].Length;
	                // Provisional value: StartLocation minus the 68-byte header, so a start of
	                // 20000 gives 19932. It serves only the check below, because
	                // CorrectRelativePosition then recomputes it from the new links.
	                freeSegment.RelativePosition = freeSegment.StartLocation - sizeof(Header);

					if (freeSegment.RelativePosition < 0)
	                {
		                const string errorMessage = "The segment's relative position must be after the end of the vox header!";
						Logger.Error(errorMessage);
		                throw new Exception(errorMessage);
	                }

		            
		            // The new segment takes over the old head's predecessor link (normally -1) and
		            // points forward at the old head, making it the new head.
		            freeSegment.PreviousSegment = firstSegment.PreviousSegment;
		            firstSegment.PreviousSegment = freeSegmentId;
		            freeSegment.NextSegment = firstSegmentId;
					
		            _header.FirstFreeSegment++;
		            
					// The locals are struct copies, so both must be written back into the array
					// before CorrectRelativePosition reads them.
					_header.Segments[freeSegmentId] = freeSegment;
		            _header.Segments[firstSegmentId] = firstSegment;
		            _header.FirstSegmentId = freeSegmentId;
		            // With no predecessor the new head gets relative position 0, and each
		            // following segment shifts by the new head's length until one already matches.
		            CorrectRelativePosition(freeSegmentId);

		            // Ensure we don't consider it a user-field any longer..
		            _header.UserFields[i].StartLocation = SEG_LAST_ENTRY;
		            _header.UserFields[i].Length = 0;
                }
        }

        /// <summary>
        /// Puts the stream at the header's stored cursor and derives the logical cursor from it;
        /// CalculateContiguousPosition rounds that down to the stream's block alignment.
        /// </summary>
        private void SeekToStartPosition()
        {
            GotoSegment(_header.CurrentSegmentId, _header.CurrentSegmentOffset);
            _contiguousPositionCursor = CalculateContiguousPosition(_header.CurrentSegmentId, _header.CurrentSegmentOffset);
        }

		public override bool CanRead => SubStream.CanRead;
        public override bool CanSeek => SubStream.CanSeek;
        public override bool CanWrite => SubStream.CanWrite;

		/// <summary>
		/// Writes the header before flushing the stream so both reach it together; read-only
		/// streams are left alone.
		/// </summary>
		public override void Flush()
		{
			if (!CanWrite)
				return;

			lock (base.AudioCursorLock)
			{
				ForceFlushHeader();
				SubStream.Flush();
			}
		}

        #region Disposable implementation
		/// <summary>
		/// Stops any pending idle flush, writes the header once more and closes the stream only
		/// when the container owns it. SubStream is cleared afterwards, so later calls find nothing
		/// to flush. _disposed makes repeated calls skip this part, but the base class is always
		/// called.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
			if (!_disposed)
            {
                if (disposing && SubStream != null)
                {
                    if (_waitForIdleThread != null)
                    {
                        _waitForIdleThread.Abort();
                        _waitForIdleThread = null;
                    }

                    ForceFlushHeader();
	                
					if(OwnSubStream)
					{
						SubStream.Flush();
						SubStream.Close();
						SubStream.Dispose();
					}

                    SubStream = null;
                }

                _disposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region IHeaderXmlExportable members
        public void HeaderToXml(string fileName)
        {
        }

        public void HeaderToXml(System.IO.Stream inputStream)
        {
        }
        #endregion

        #region VoxOperations

	    public int FirstFreeSegment()
	    {
		    return _header.FirstFreeSegment;
	    }

	    /// <summary>
	    /// Returns the format code kept in the PreviousSegment field of the reserved last segment,
	    /// the same value GetBlockAlign and GetBytesPerSecond switch on.
	    /// </summary>
	    public int VoxFormat()
	    {
		    return _header.Segments[499].PreviousSegment;
	    }

        /// <summary>
        /// Returns the first bookmark in the list
        /// </summary>
        /// <returns></returns>
        public int BookMarkFirst()
        {
            return _header.FirstAudiomark;
        }

        /// <summary>
        /// Returns the next bookmark in the list
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public int BookMarkNext(int bm)
        {
            // Valid bookmark indexes are 0 to 49, the size of the Audiomarks array. Anything else
            // yields -1, the list terminator, so a caller walking the list stops.
            if (bm < 0 || bm > 49)
            {
                return -1;
            }
            return _header.Audiomarks[bm].Next;
        }

        /// <summary>
        /// Returns the bookmark segment number
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public int BookMarkSeg(int bm)
        {
            if (bm < 0 || bm > 49)
            {
                return -1;
            }
            return _header.Audiomarks[bm].Segment;
        }

        /// <summary>
        /// Returns the relative position into the virtual voc file from the bookmarks segment number
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        public int BookMarkRelPos(int segment)
        {
            // Accepts indexes 0 to 498; slot 499 is excluded because it holds the format code
            // rather than audio.
            if (segment < 0 || segment > 498)
            {
                return -1;
            }
            return _header.Segments[segment].RelativePosition;
        }

        /// <summary>
        /// Returns the bookmark offset from the start of the bookmarks segment
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public int BookMarkOffset(int bm)
        {
            if (bm < 0 || bm > 49)
            {
                return -1;
            }
            return _header.Audiomarks[bm].OffSet;
        }

        /// <summary>
        /// Deletes any bookmarks at the cursor position
        /// </summary>
        /// <returns></returns>
        public bool BookMarkDelete()
        {
            // Removes every bookmark in the current segment whose offset lies less than 500 bytes
            // either side of the cursor offset. With the cursor at offset 1000, marks at 600 or
            // 1499 go but one at 1500 stays.
            var bm = _header.FirstAudiomark;
            var prev = -1;
            var deleted = false;
            while (bm != -1)
            {
                if (_header.Audiomarks[bm].Segment == _header.CurrentSegmentId &&
                    Math.Abs(_header.Audiomarks[bm].OffSet - _header.CurrentSegmentOffset) < 500)
                {
                    deleted = true;
                    // we need to delete this one
                    if (prev == -1)
                    {
                        _header.FirstAudiomark = _header.Audiomarks[bm].Next;
                    }
                    else
                    {
                        _header.Audiomarks[prev].Next = _header.Audiomarks[bm].Next;
                    }

                    // Free up the node
                    _header.Audiomarks[bm].Next = _header.FirstFreeAudiomark;
                    _header.FirstFreeAudiomark = bm;

                    // Reset previous node to eliminate possible infinite loop and missing marks
                    if (prev == -1)
                    {
                        // The freed node's Next now points into the free list, so the walk
                        // continues from the head or from the predecessor's new link instead.
                        bm = _header.FirstAudiomark;
                    }
                    else
                    {
                        bm = _header.Audiomarks[prev].Next;
                    }
                }
                else
                {
                    prev = bm;
                    bm = _header.Audiomarks[bm].Next;
                }
            }

            // update the Last pointer incase
            _header.LastAudiomark = prev;
            if (deleted)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the cursor to the closest bookmark in the requestoed direction
        /// 1 = forward
        /// -1 = backward
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public int BookMarkGoto(int dir)
        {
            // Scans all bookmarks for the one nearest the cursor strictly ahead (dir 1) or
            // strictly behind (dir -1), comparing logical positions RelativePosition + offset. Any
            // other dir finds nothing and returns -1.
            var bm = _header.FirstAudiomark;
            var best = -1;
            var closest = 999999999;

            if (_header.CurrentSegmentId == -1)
            {
                return -1;
            }

            // Logical cursor position; each mark is measured the same way, so segments stored out
            // of physical order still compare correctly.
            var position = _header.Segments[_header.CurrentSegmentId].RelativePosition + _header.CurrentSegmentOffset;

            while (bm != -1)
            {
                int x;
                var mark = _header.Segments[_header.Audiomarks[bm].Segment].RelativePosition + _header.Audiomarks[bm].OffSet;

                // forward
                if (dir == 1)
                {
                    if (mark > position)
                    {
                        x = mark - position;
                        // Using <= lets a later mark at an equal distance replace an earlier one.
                        if (x <= closest)
                        {
                            closest = x;
                            best = bm;
                        }
                    }

                }
                // backwards
                if (dir == -1)
                {
                    if (mark < position)
                    {
                        x = position - mark;
                        if (x <= closest)
                        {
                            closest = x;
                            best = bm;
                        }
                    }

                }

                bm = _header.Audiomarks[bm].Next;
            }

            if (best != -1)
            {
                // Only the header cursor moves; the stream and _contiguousPositionCursor are not
                // touched here.
                _header.CurrentSegmentId = _header.Audiomarks[best].Segment;
                _header.CurrentSegmentOffset = _header.Audiomarks[best].OffSet;

                // Rounds down to GetBlockAlign; with an alignment of 65 an offset of 200 becomes
                // 195.
                _header.CurrentSegmentOffset = ((_header.CurrentSegmentOffset / GetBlockAlign()) * GetBlockAlign());

                return best;
            }
            return -1;

        }

        /// <summary>
        /// Sets a bookmark at the current cursor position
        /// </summary>
        /// <returns></returns>
        public bool BookMarkSet()
        {
            // Takes the head of the bookmark free list, appends it at the tail of the bookmark
            // list and stores the cursor there. Returns false when all 50 slots are in use.
            int BMno = 0;
            if (_header.FirstFreeAudiomark == -1)
            {
                return false;
            }
            BMno = _header.FirstFreeAudiomark;
            _header.FirstFreeAudiomark = _header.Audiomarks[BMno].Next;
            _header.Audiomarks[BMno].Next = SEG_LAST_ENTRY;
            // An empty list has no tail, so the new node becomes both head and tail.
            if (_header.LastAudiomark == -1)
            {
                _header.LastAudiomark = BMno;
                _header.FirstAudiomark = BMno;
            }
            else
            {
                _header.Audiomarks[_header.LastAudiomark].Next = BMno;
                _header.LastAudiomark = BMno;
            }

            _header.Audiomarks[BMno].Segment = _header.CurrentSegmentId;

            // Bookmarks MUST be aligned on frame boundaries.
            // This is because bookmarks are stored internally as a start of segment and an offset from that segment start,
            // so offsety must be frame aligned otherwise we will get dictation bytes out of sync with position for waveform UI.
            _header.Audiomarks[BMno].OffSet = ((_header.CurrentSegmentOffset / GetBlockAlign()) * GetBlockAlign());
	        
			return true;
        }

        /// <summary>
        /// Clears all bookmarks from the voc
        /// </summary>
        public void BookMarksClear()
        {
            // With an empty list there is nothing to splice, and LastAudiomark would be -1.
            if (_header.FirstAudiomark == -1)
            {
                return;
            }

            // Add entire list to the front of the freelist
            _header.Audiomarks[_header.LastAudiomark].Next = _header.FirstFreeAudiomark;
            _header.FirstFreeAudiomark = _header.FirstAudiomark;
            _header.FirstAudiomark = SEG_LAST_ENTRY;
            _header.LastAudiomark = SEG_LAST_ENTRY;
        }

		/// <summary>
		/// Get data block size i.e. number of bytes that make up a sample
		/// </summary>
		/// <returns></returns>
		private int GetBlockAlign()
		{
			// Block size in bytes, keyed on the format code in reserved segment 499. Codes not
			// listed, including the 0 that InitNewHeader writes, give 4.
			switch (_header.Segments[499].PreviousSegment)
			{
				case 8049:
				case 11074:
				case 22099:
					return 65;

				case 6:
					return 103;

				case 8:
					return 139;

				case 10:
					return 211;

				default :
					return 4;
			}
		}

		private int GetBytesPerSecond()
		{
			// Byte rate keyed on the same format code; unlisted codes, including 0, give 4000
			// bytes per second.
			switch (_header.Segments[499].PreviousSegment)
			{
				case 6:
					return 2575;

				case 8:
					return 3475;

				case 10:
					return 5275;

				case 498:
				case 8000:
					return 4000;

				case 8049:
					return 1625;

				case 11074:
					return 2239;

				case 22099:
					return 4478;

				default:
					return 4000;
			}
		}

	    /// <summary>
		///	returns the total of dictated audio in milliseconds only
		/// </summary>
		/// <returns></returns>
		public int GetTotalAudioMilliseconds()
        {
			// byteLength /bytes per second = total time in seconds. *1000 for milliseconds
			var ret =(_header.TotalAudioByteLength * 1000L) / GetBytesPerSecond();
	        // The product above is formed in long, so byte counts above about 2.1 million do not
	        // overflow before the division. With 4000 bytes per second, 6000 bytes give 1500 ms.
	        return (int)ret;
        }


        /// <summary>
        /// ßhould only be used by Jaws Automation
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public int BlockMark(int bm)
        {
            // Three-state marking. The first call sets the start and returns 0, the second sets
            // the end and returns 1, and a third starts a new range at the cursor and returns 0
            // again.
            if (_header.BlockStartSegment == -1)
            {
                _header.BlockStartSegment = _header.CurrentSegmentId;
                _header.BlockStartOffset = _header.CurrentSegmentOffset;
                _header.BlockEndSegment = -1;
                return 0;
            }
            else if (_header.BlockEndSegment == SEG_LAST_ENTRY)
            {
                _header.BlockEndSegment = _header.CurrentSegmentId;
                _header.BlockEndOffset = _header.CurrentSegmentOffset;
                return 1;
            }
            else
            {
                _header.BlockStartSegment = _header.CurrentSegmentId;
                _header.BlockStartOffset = _header.CurrentSegmentOffset;
                _header.BlockEndSegment = SEG_LAST_ENTRY;
                return 0;
            }
        }


        /// <summary>
        /// Cuts the marked range out of the playback chain into the deleted chain
        /// (DeletedStartSegment to DeletedEndSegment) for a later BlockInsert. Any earlier deleted
        /// chain goes back to the free list first, so only one cut range is held. Returns false
        /// without changing the audio when marks are missing or no free segment is left.
        /// </summary>
        public bool BlockDelete()
        {
            int x;
            int y;
            int start;
            int end;
            int NewBlock = 0;

            if (_header.BlockStartSegment == SEG_LAST_ENTRY || _header.BlockEndSegment == SEG_LAST_ENTRY)
            {
                return false;
            }

            // The ends are ordered so x and start are the earlier position: by offset within one
            // segment, otherwise by the segments' relative positions.
            if (_header.BlockStartSegment == _header.BlockEndSegment)
            {
                if (_header.BlockStartOffset == _header.BlockEndOffset)
                {
                    // they are the same.
                    ClearBlockMarks();
                    return true;
                }
                if (_header.BlockStartOffset <= _header.BlockEndOffset)
                {
                    x = _header.BlockStartSegment;
                    start = _header.BlockStartOffset;
                    y = _header.BlockEndSegment;
                    end = _header.BlockEndOffset;
                }
                else
                {
                    x = _header.BlockEndSegment;
                    start = _header.BlockEndOffset;
                    y = _header.BlockStartSegment;
                    end = _header.BlockStartOffset;
                }
            }
            else
            {
                var segmentOneRelativePosition = _header.Segments[_header.BlockStartSegment].RelativePosition;
                var segmentTwoRelativePosition = _header.Segments[_header.BlockEndSegment].RelativePosition;

                if (segmentOneRelativePosition <= segmentTwoRelativePosition)
                {
                    x = _header.BlockStartSegment;
                    start = _header.BlockStartOffset;
                    y = _header.BlockEndSegment;
                    end = _header.BlockEndOffset;
                }
                else
                {
                    x = _header.BlockEndSegment;
                    start = _header.BlockEndOffset;
                    y = _header.BlockStartSegment;
                    end = _header.BlockStartOffset;
                }
            }

            // We need to align boundaries to BlockAlign if neccessary
            var relativeSegmentBlockEndOffset = (_header.Segments[y].RelativePosition + end);
            var relativeSegmentBlockBeginOffset = (_header.Segments[x].RelativePosition + start);


            // Both ends are rounded down to GetBlockAlign on logical positions. With alignment 65,
            // x at relative 0, start 100 and end 400, this gives newStart 65, newEnd 390 and
            // DeletedBytes 325.
            var newEnd = ((relativeSegmentBlockEndOffset) / GetBlockAlign()) * GetBlockAlign();
            var newStart = ((relativeSegmentBlockBeginOffset) / GetBlockAlign()) * GetBlockAlign();

            _header.DeletedBytes = (newEnd - newStart);


            // The offsets inside their segments move back by the same remainder, so in the example
            // start becomes 65 and end 390.
            if (newEnd != _header.Segments[y].RelativePosition + end)
            {
                end -= ((_header.Segments[y].RelativePosition + end) % GetBlockAlign());
            }

            if (newStart != _header.Segments[x].RelativePosition + start)
            {
                start -= ((_header.Segments[x].RelativePosition + start) % GetBlockAlign());
            }

            // An earlier cut is dropped: its chain from DeletedStartSegment to DeletedEndSegment
            // is pushed onto the front of the free list.
            if (_header.DeletedStartSegment != SEG_LAST_ENTRY)
            {
                _header.Segments[_header.DeletedEndSegment].NextSegment = _header.FirstFreeSegment;
                _header.FirstFreeSegment = _header.DeletedStartSegment;
            }

            if (_header.FirstFreeSegment == SEG_LAST_ENTRY)
            {
                _header.DeletedStartSegment = SEG_LAST_ENTRY;
                _header.DeletedEndSegment = SEG_LAST_ENTRY;
                return false;
            }

            // Pops a free slot for the start of the new deleted chain. A second slot is needed
            // either for its end, when the range spans segments, or for the remainder after the
            // range, when it lies inside one segment.
            _header.DeletedStartSegment = _header.FirstFreeSegment;
            _header.FirstFreeSegment = _header.Segments[_header.FirstFreeSegment].NextSegment;

            if (x == y)
            {
                _header.DeletedEndSegment = _header.DeletedStartSegment;
                if (end < (_header.Segments[x].ByteLength - 1))
                {
                    NewBlock = InsertNewSegmentAfter(x);
                    if (NewBlock == SEG_LAST_ENTRY)
                    {
                        // On failure the slot just taken goes back onto the free list and no
                        // deleted chain is kept.
                        _header.Segments[_header.DeletedStartSegment].NextSegment = _header.FirstFreeSegment;
                        _header.FirstFreeSegment = _header.DeletedStartSegment;
                        _header.DeletedStartSegment = SEG_LAST_ENTRY;
                        _header.DeletedEndSegment = SEG_LAST_ENTRY;
                        return false;
                    }
                }
            }
            else
            {
                if (_header.FirstFreeSegment == SEG_LAST_ENTRY)
                {
                    _header.Segments[_header.DeletedStartSegment].NextSegment = _header.FirstFreeSegment;
                    _header.FirstFreeSegment = _header.DeletedStartSegment;
                    _header.DeletedStartSegment = SEG_LAST_ENTRY;
                    _header.DeletedEndSegment = SEG_LAST_ENTRY;
                    return false;
                }
                _header.DeletedEndSegment = _header.FirstFreeSegment;
                _header.FirstFreeSegment = _header.Segments[_header.FirstFreeSegment].NextSegment;
            }
            // Bookmarks inside the range are dropped before relinking, while relative positions
            // still describe the old layout.
            RemoveInvalidBookMarks((_header.Segments[x].RelativePosition + start), (_header.Segments[y].RelativePosition + end));

            // The deleted chain begins at the file location of the first cut byte; it reuses the
            // file bytes in place and copies no audio.
            _header.Segments[_header.DeletedStartSegment].StartLocation = _header.Segments[x].StartLocation + start;
            _header.Segments[_header.DeletedStartSegment].PreviousSegment = SEG_LAST_ENTRY;
            if (x == y)
            {
                _header.Segments[_header.DeletedStartSegment].NextSegment = SEG_LAST_ENTRY;
                // If end is the segment's last byte the cut includes it, hence the extra byte.
                if (end == (_header.Segments[y].ByteLength - 1))
                {
                    _header.Segments[_header.DeletedStartSegment].ByteLength = end - start + 1;
                }
                else
                {
                    _header.Segments[_header.DeletedStartSegment].ByteLength = end - start;
                }
            }
            else
            {
                // For a multi-segment cut, the start node holds x's tail and links to the segments
                // that lay between x and y, and the end node holds y's head. Together with those
                // middle segments they form the deleted chain.
                _header.Segments[_header.DeletedStartSegment].NextSegment = _header.Segments[x].NextSegment;		//This part of original
                _header.Segments[_header.DeletedStartSegment].ByteLength = _header.Segments[x].ByteLength - start;			//from x end to end is deleted

                _header.Segments[_header.Segments[x].NextSegment].PreviousSegment = _header.DeletedStartSegment;		//Connect to new

                _header.Segments[_header.DeletedEndSegment].StartLocation = _header.Segments[y].StartLocation;
                if (end == (_header.Segments[y].ByteLength - 1))
                {
                    _header.Segments[_header.DeletedEndSegment].ByteLength = (end + 1);
                }
                else
                {
                    _header.Segments[_header.DeletedEndSegment].ByteLength = (end);
                }
                _header.Segments[_header.DeletedEndSegment].NextSegment = SEG_LAST_ENTRY;
                _header.Segments[_header.DeletedEndSegment].PreviousSegment = _header.Segments[y].PreviousSegment;	//This part of original
                _header.Segments[_header.Segments[y].PreviousSegment].NextSegment = _header.DeletedEndSegment;		//up to and includeing y end is deleted
            }

            // For a same-segment cut, the part after end goes into the new segment after x, and x
            // keeps only its first start bytes. Otherwise x and y are linked directly and y starts
            // end bytes later.
            if (x == y)
            {
                if (end < (_header.Segments[x].ByteLength - 1))
                {
                    _header.Segments[NewBlock].StartLocation = _header.Segments[x].StartLocation + end;
                    _header.Segments[NewBlock].ByteLength = _header.Segments[x].ByteLength - end;
                }
                _header.Segments[x].ByteLength = start;
            }
            else
            {
                _header.Segments[x].NextSegment = y;		//This part of original
                _header.Segments[y].PreviousSegment = x;	//up to and includeing y end is

                _header.Segments[x].ByteLength = start;
                _header.Segments[y].StartLocation = _header.Segments[y].StartLocation + end;
                _header.Segments[y].ByteLength = _header.Segments[y].ByteLength - end;
            }
            // The cursor goes to the last byte of what remains of x, rounded down to the block
            // alignment.
            _header.CurrentSegmentId = x;
            _header.CurrentSegmentOffset = _header.Segments[x].ByteLength - 1;

            // Ensure block alignment for delete
            _header.CurrentSegmentOffset = ((_header.CurrentSegmentOffset / GetBlockAlign()) * GetBlockAlign());

            // Positions are recomputed from x before short pieces are removed.
            CorrectRelativePosition(x);
            // A leftover piece shorter than one block is removed, which moves the cursor to a
            // neighbour if it was on that piece.
            if (_header.Segments[x].ByteLength < GetBlockAlign())
            {
                DeleteSegment(x);
            }
            if (_header.Segments[y].ByteLength < GetBlockAlign() && x != y)
            {
                DeleteSegment(y);
            }

            // modify the voc to reflect the deleted bytes
            _header.TotalAudioByteLength -= _header.DeletedBytes;

            // Marks in y, or past the cut within one segment, shift because the surviving audio
            // now starts at the old end offset.
            RecalculateBookmarkOffsets(x, y, start, end);
            ClearBlockMarks();
            return true;
        }

        // Copy Deleted or Cut Block to current position
        public bool BlockInsert()
        {
            // Splices the deleted chain back in at the cursor; this needs a cursor segment and a
            // held chain. The chain goes before the current segment at offset 0, after it at its
            // last byte, and otherwise the segment is split with the chain placed between its two
            // parts.
            if (_header.CurrentSegmentId == SEG_LAST_ENTRY)
            {
                return false;
            }
            if (_header.DeletedStartSegment == SEG_LAST_ENTRY || _header.DeletedEndSegment == SEG_LAST_ENTRY)
            {
                return false;
            }
			
            if (_header.CurrentSegmentOffset == 0)
            {
                //If current position is at the beginning of a segment, link the block between the current segment and its preceding segment.
                _header.Segments[_header.DeletedStartSegment].PreviousSegment = _header.Segments[_header.CurrentSegmentId].PreviousSegment;
                _header.Segments[_header.DeletedEndSegment].NextSegment = _header.CurrentSegmentId;
                if (_header.Segments[_header.CurrentSegmentId].PreviousSegment != SEG_LAST_ENTRY)
                {
                    _header.Segments[_header.Segments[_header.CurrentSegmentId].PreviousSegment].NextSegment = _header.DeletedStartSegment;
                }
                else
                {
                    // Pasting before the head makes the chain's start the new head.
                    _header.FirstSegmentId = _header.DeletedStartSegment;
                }

                _header.Segments[_header.CurrentSegmentId].PreviousSegment = _header.DeletedEndSegment;
                CorrectRelativePosition(_header.DeletedStartSegment);
            }
            else
            {
                if (_header.CurrentSegmentOffset == _header.Segments[_header.CurrentSegmentId].ByteLength - 1)
                {
                    //If current position is at the end of a segment, link the block to the end of that segment.
                    _header.Segments[_header.DeletedStartSegment].PreviousSegment = _header.CurrentSegmentId;

                    _header.Segments[_header.DeletedEndSegment].NextSegment = _header.Segments[_header.CurrentSegmentId].NextSegment;
                    if (_header.Segments[_header.CurrentSegmentId].NextSegment != SEG_LAST_ENTRY)
                    {
                        _header.Segments[_header.Segments[_header.CurrentSegmentId].NextSegment].PreviousSegment = _header.DeletedEndSegment;
                    }
                    else
                    {
                        _header.LastSegmentId = _header.DeletedEndSegment;
                    }

                    _header.Segments[_header.CurrentSegmentId].NextSegment = _header.DeletedStartSegment;
                }
                else
                {
                    //Create a second new segment to hold the remainder of this segment (after the current position).
                    _header.Segments[_header.DeletedEndSegment].NextSegment = _header.Segments[_header.CurrentSegmentId].NextSegment;
                    // The remainder segment is inserted after the chain's end, which was pointed
                    // at the old successor just above, so it links onward to it.
                    var restOfCurrentSegment = InsertNewSegmentAfter(_header.DeletedEndSegment);
                    if (restOfCurrentSegment == SEG_LAST_ENTRY)
                    {
                        return false;
                    }

                    _header.Segments[_header.DeletedStartSegment].PreviousSegment = _header.CurrentSegmentId; // link in block
                    if (_header.Segments[_header.CurrentSegmentId].NextSegment != SEG_LAST_ENTRY)
                    {
                        _header.Segments[_header.Segments[_header.CurrentSegmentId].NextSegment].PreviousSegment = restOfCurrentSegment;
                    }
                    else
                    {
                        _header.LastSegmentId = restOfCurrentSegment;
                    }
                    _header.Segments[_header.CurrentSegmentId].NextSegment = _header.DeletedStartSegment;
                    // The split is done by file location. The remainder starts
                    // CurrentSegmentOffset bytes into the old segment and takes the rest of its
                    // length, so offset 300 in a 1000-byte segment leaves 300 bytes in place and
                    // 700 in the remainder.
                    _header.Segments[restOfCurrentSegment].StartLocation = _header.Segments[_header.CurrentSegmentId].StartLocation + _header.CurrentSegmentOffset;
                    _header.Segments[restOfCurrentSegment].ByteLength = _header.Segments[_header.CurrentSegmentId].ByteLength - _header.CurrentSegmentOffset;
                    _header.Segments[_header.CurrentSegmentId].ByteLength = _header.CurrentSegmentOffset;
                }
                // Relative positions are rebuilt from the current segment, covering the pasted
                // chain and what follows until one position already matches.
                CorrectRelativePosition(_header.CurrentSegmentId);
            }
            // The cursor moves to the start of the pasted audio.
            _header.CurrentSegmentId = _header.DeletedStartSegment;
            _header.CurrentSegmentOffset = 0;
            _header.TotalAudioByteLength += _header.DeletedBytes;

		    // The chain is now part of the playback list, so it must no longer count as held;
		    // otherwise a later BlockDelete would push these live segments onto the free list.
		    ClearDeletedMarks();

            return true;
        }

        /// <summary>
        /// Resets the block segments
        /// </summary>
        public void BlockClear()
        {
            _header.BlockStartSegment = SEG_LAST_ENTRY;
            _header.BlockEndSegment = SEG_LAST_ENTRY;
        }


        /// <summary>
        /// Resets the deleted segments
        /// </summary>
        private void ClearDeletedMarks()
        {
            _header.DeletedStartSegment = SEG_LAST_ENTRY;
            _header.DeletedEndSegment = SEG_LAST_ENTRY;
        }

        /// <summary>
        /// Resets the block segments
        /// </summary>
        private void ClearBlockMarks()
        {
            _header.BlockStartSegment = SEG_LAST_ENTRY;
            _header.BlockEndSegment = SEG_LAST_ENTRY;
        }

        /// <summary>
        /// Inserts a new segment into the linked list after the passed segment number
        /// </summary>
        /// <param name="SegNo"></param>
        /// <returns></returns>
        private int InsertNewSegmentAfter(int SegNo)
        {
            // Takes the head of the free list, empties it and links it right after SegNo. It also
            // updates the predecessor link of SegNo's old successor, and LastSegmentId when the
            // new slot becomes the tail. Returns -1 without changes when the free list is empty.
            var AfterSeg = _header.FirstFreeSegment;
            if (AfterSeg == SEG_LAST_ENTRY)
            {
                return SEG_LAST_ENTRY;
            }

            _header.FirstFreeSegment = _header.Segments[AfterSeg].NextSegment;

            _header.Segments[AfterSeg].NextSegment = _header.Segments[SegNo].NextSegment;
            _header.Segments[AfterSeg].PreviousSegment = SegNo;
            _header.Segments[AfterSeg].StartLocation = 0;
            _header.Segments[AfterSeg].ByteLength = 0;
            if (_header.Segments[SegNo].NextSegment != SEG_LAST_ENTRY)
            {
                _header.Segments[_header.Segments[SegNo].NextSegment].PreviousSegment = AfterSeg;
            }
            _header.Segments[SegNo].NextSegment = AfterSeg;
            if (_header.Segments[AfterSeg].NextSegment == SEG_LAST_ENTRY)
            {
                _header.LastSegmentId = AfterSeg;
            }

            return AfterSeg;
        }

        /// <summary>
        /// Removes any invalid bookmarks in the range after a deleted block
        /// Deletes any bookmarks pointing to deleted text
        /// </summary>
        /// <param name="StartRelPos"></param>
        /// <param name="EndRelPos"></param>
        private void RemoveInvalidBookMarks(int StartRelPos, int EndRelPos)
        {
            int offset;
            // Drops every bookmark whose logical position lies between StartRelPos and EndRelPos,
            // both ends included, and returns its slot to the free list. LastAudiomark ends as the
            // last kept mark, or -1 when none are left.
            var Bm = _header.FirstAudiomark;
            var LastBm = SEG_LAST_ENTRY;
            while (Bm != SEG_LAST_ENTRY)
            {
                offset = _header.Segments[_header.Audiomarks[Bm].Segment].RelativePosition + _header.Audiomarks[Bm].OffSet;

                if (offset >= StartRelPos && offset <= EndRelPos)
                {
                    if (LastBm == SEG_LAST_ENTRY)
                    {
                        _header.FirstAudiomark = _header.Audiomarks[Bm].Next;
                        _header.Audiomarks[Bm].Next = _header.FirstFreeAudiomark;
                        _header.FirstFreeAudiomark = Bm;
                        Bm = _header.FirstAudiomark;
                    }
                    else
                    {
                        _header.Audiomarks[LastBm].Next = _header.Audiomarks[Bm].Next;
                        _header.Audiomarks[Bm].Next = _header.FirstFreeAudiomark;
                        _header.FirstFreeAudiomark = Bm;
                        Bm = _header.Audiomarks[LastBm].Next;
                    }

                }
                else
                {
                    LastBm = Bm;
                    Bm = _header.Audiomarks[Bm].Next;
                }
            }
            _header.LastAudiomark = LastBm;

        }

        /// <summary>
        /// Recalculate the relative positon fro the passed segment onwards
        /// </summary>
        /// <param name="StartSeg"></param>
        private void CorrectRelativePosition(int StartSeg)
        {
            // Each segment's relative position is its predecessor's position plus length, and the
            // head's is 0. The walk stops at the first following segment whose value already
            // matches, since later ones were computed from it. Example: if A at 0 shrinks from 100
            // to 80 bytes, B moves from 100 to 80 and C from 150 to 130.
            if (_header.Segments[StartSeg].PreviousSegment != SEG_LAST_ENTRY)
            {
                _header.Segments[StartSeg].RelativePosition = (_header.Segments[_header.Segments[StartSeg].PreviousSegment].RelativePosition + _header.Segments[_header.Segments[StartSeg].PreviousSegment].ByteLength);
            }
            else
            {
                _header.Segments[StartSeg].RelativePosition = 0;
            }

            var Seg = _header.Segments[StartSeg].NextSegment;
            while (Seg != SEG_LAST_ENTRY)
            {
                var R = (_header.Segments[_header.Segments[Seg].PreviousSegment].RelativePosition + _header.Segments[_header.Segments[Seg].PreviousSegment].ByteLength);
                if (_header.Segments[Seg].RelativePosition == R)
                {
                    return;
                }
                _header.Segments[Seg].RelativePosition = R;
                Seg = _header.Segments[Seg].NextSegment;
            }
        }

        /// <summary>
        /// Deletes a segment from the linked lists and places it in the free list
        /// </summary>
        /// <param name="SegNo"></param>
        private void DeleteSegment(int SegNo)
        {
            // The cursor is moved off the segment first: to the next one at offset 0, to the
            // previous one's last byte, or kept at offset 0 if it is the only segment.
            if (_header.CurrentSegmentId == SegNo)
            {
                if (_header.Segments[SegNo].NextSegment == SEG_LAST_ENTRY)
                {
                    if (_header.Segments[SegNo].PreviousSegment == SEG_LAST_ENTRY)
                    {
                        _header.CurrentSegmentOffset = 0;
                    }
                    else
                    {
                        _header.CurrentSegmentId = _header.Segments[SegNo].PreviousSegment;
                        _header.CurrentSegmentOffset = _header.Segments[_header.CurrentSegmentId].ByteLength - 1;
                    }
                }
                else
                {
                    _header.CurrentSegmentId = _header.Segments[SegNo].NextSegment;
                    _header.CurrentSegmentOffset = 0;
                }
            }

            if (_header.Segments[SegNo].PreviousSegment == SEG_LAST_ENTRY)
            {
                // The only segment in the list is emptied but stays linked, so the list does not
                // become empty here.
                if (_header.Segments[SegNo].NextSegment == SEG_LAST_ENTRY)
                {
                    _header.Segments[SegNo].ByteLength = 0;
                    return;
                }
                _header.FirstSegmentId = _header.Segments[SegNo].NextSegment;
                _header.Segments[_header.Segments[SegNo].NextSegment].PreviousSegment = SEG_LAST_ENTRY;
            }
            else
            {
                if (_header.Segments[SegNo].NextSegment == SEG_LAST_ENTRY)
                {
                    _header.Segments[_header.Segments[SegNo].PreviousSegment].NextSegment = SEG_LAST_ENTRY;
                    _header.LastSegmentId = _header.Segments[SegNo].PreviousSegment;
                }
                else
                {
                    _header.Segments[_header.Segments[SegNo].PreviousSegment].NextSegment = _header.Segments[SegNo].NextSegment;
                    _header.Segments[_header.Segments[SegNo].NextSegment].PreviousSegment = _header.Segments[SegNo].PreviousSegment;
                }
            }
            // The unlinked slot goes onto the front of the free list.
            _header.Segments[SegNo].PreviousSegment = SEG_LAST_ENTRY;
            _header.Segments[SegNo].NextSegment = _header.FirstFreeSegment;
            _header.FirstFreeSegment = SegNo;
        }

        /// <summary>
        /// Recalculates the offset of bookmarks in the same segment as the end of a deleted block
        /// </summary>
        /// <param name="begSeg"></param>
        /// <param name="endSeg"></param>
        /// <param name="begOffset"></param>
        /// <param name="endOffset"></param>
        private void RecalculateBookmarkOffsets(int begSeg, int endSeg, int begOffset, int endOffset)
        {
            // Only marks in endSeg change. Within one segment, marks past endOffset move back by
            // the cut size. When the cut spans segments, endSeg lost its first endOffset bytes, so
            // a mark at 500 in y after a 390-byte cut moves to 110.
            var bm = _header.FirstAudiomark;
            while (bm != SEG_LAST_ENTRY)
            {
                var bmSeg = _header.Audiomarks[bm].Segment;
                if (bmSeg == endSeg)
                {
                    if (endSeg == begSeg)
                    {
                        if (_header.Audiomarks[bm].OffSet > endOffset)
                        {
                            var t = endOffset - begOffset;
                            _header.Audiomarks[bm].OffSet -= t;
                        }
                    }
                    else
                    {
                        _header.Audiomarks[bm].OffSet -= endOffset;
                    }
                }

                bm = _header.Audiomarks[bm].Next;
            }
        }
        #endregion

        #region userfield
        public int VoiceUserfieldBytes(int userField)
	    {
		    // User field data and counters are kept by the header object; these members only pass
		    // values through.
		    return _header.VoiceUserfieldBytes(userField);
	    }

        public override int CurrentUserfieldId
	    {
			get => _header.CurrentUserfieldId;
			set => _header.CurrentUserfieldId = value;
		}

	    public override long CurrentUserfieldLength
		{
			get => _header.CurrentUserfieldLength; set => _header.CurrentUserfieldLength = value;
		}

	    public override long CurrentUserfieldPosition
		{
			get => _header.CurrentUserfieldPosition;
			set => _header.CurrentUserfieldPosition = value;
		}


	    public int TotalVoiceUserfieldBytes => _header.TotalVoiceUserfieldBytes;

	    #endregion

        public int TotalAudioByteLength
	    {
			get => _header.TotalAudioByteLength;
			set => _header.TotalAudioByteLength = value;
		}

	    public int CurrentSegmentRelativePositionOffset => _header.CurrentSegmentRelativePositionOffset;


	    /// <summary>
        /// Obtains or sets the header's password field
        /// </summary>
        public int Password
	    {
			get => _header.Password;
			set => _header.Password = value;
		}


	    /// <summary>
	    /// Returns a struct that contains sensible defaults for a new voc
	    /// </summary>
	    /// <returns>vox structure</returns>
	    public VOXHeader InitNewHeader()
	    {
		    // Builds the header for an empty file: no audio segments, no marks, every slot free,
		    // and TotalFileLength equal to the 10748-byte header, so data starts right after it.
		    // Slot 499 stays out of the free list and gets format code 0.
		    int cntr;
		    var ret = new VOXHeader();

		    // Header
		    ret.hdr.BlockStartSegment = -1;
		    ret.hdr.BlockEndSegment = -1;
		    ret.hdr.BlockStartOffset = 0;
		    ret.hdr.BlockEndOffset = 0;
		    ret.hdr.DeletedStartSegment = SEG_LAST_ENTRY;
		    ret.hdr.DeletedEndSegment = SEG_LAST_ENTRY;
		    ret.hdr.DeletedBytes = 0;
		    ret.hdr.FirstSegmentId = SEG_LAST_ENTRY;
		    ret.hdr.LastSegmentId = SEG_LAST_ENTRY;
		    ret.hdr.FirstFreeSegment = 0;
		    ret.hdr.CurrentSegmentId = SEG_LAST_ENTRY;
		    ret.hdr.CurrentSegmentOffset = 0;
		    ret.hdr.TotalAudioByteLength = 0;
		    ret.hdr.TotalFileLength = 10748; //Yep, this is correct!
		    ret.hdr.FirstAudiomark = SEG_LAST_ENTRY;
		    ret.hdr.LastAudiomark = SEG_LAST_ENTRY;
		    ret.hdr.FirstFreeAudiomark = 0;

		    // segment section
		    // Set up segment list
		    ret.Segments[0].NextSegment = 1;	// First segment, its the last free segment
		    ret.Segments[0].PreviousSegment = SEG_LAST_ENTRY;
		    ret.Segments[0].StartLocation = 0;
		    ret.Segments[0].ByteLength = 0;
		    ret.Segments[0].RelativePosition = 0;

		    // Previous links on free slots are filled too, but the free list is followed only
		    // through NextSegment.
		    for (cntr = 1; cntr < 499; cntr++)
		    {
			    ret.Segments[cntr].NextSegment = cntr + 1;
			    ret.Segments[cntr].PreviousSegment = cntr - 1;
			    ret.Segments[cntr].StartLocation = 0;
			    ret.Segments[cntr].ByteLength = 0;
			    ret.Segments[cntr].RelativePosition = 0;
		    }

		    // Ending the free list at 498 keeps the reserved slot 499 from being handed out.
		    ret.Segments[498].NextSegment = SEG_LAST_ENTRY;
		    ret.Segments[499].NextSegment = SEG_LAST_ENTRY;
		    ret.Segments[499].PreviousSegment = 0;
		    ret.Segments[499].StartLocation = 0;
		    ret.Segments[499].ByteLength = 0;
		    ret.Segments[499].RelativePosition = 0;

		    // Bookmark Section

		    // Bookmark linked list
		    for (cntr = 0; cntr < 49; cntr++)
		    {
			    // Bookmark slots 0 to 49 form the free list in index order; MakeContiguous relies
			    // on these Next links when it fills slots from 0 upward.
			    ret.Audiomarks[cntr].Next = cntr + 1;
			    ret.Audiomarks[cntr].Segment = SEG_LAST_ENTRY;
			    ret.Audiomarks[cntr].OffSet = 0;
		    }

		    ret.Audiomarks[49].Next = SEG_LAST_ENTRY;
		    ret.Audiomarks[49].Segment = SEG_LAST_ENTRY;
		    ret.Audiomarks[49].OffSet = 0;

		    // Userfield Section
		    for (cntr = 0; cntr < 10; cntr++)
		    {
			    ret.UserFields[cntr].StartLocation = SEG_LAST_ENTRY;
			    ret.UserFields[cntr].Length = 0;
		    }

		    return ret;
	    }


        #region MakeContiguous

        public bool MakeContiguous(string tmpFilename, ref string error)
        {
            // Writes a copy of the file to tmpFilename in which user fields, then all dictated
            // audio, follow the header back to back, with one segment holding all the audio. The
            // open file is left as it is. error carries a message on failure or when nothing
            // needed doing.
            var offset = 10748;	// new start position of data

            try
            {
                // is the Voc already contiguous, if so dont do it
                var contiguous = true;

                // FirstFreeSegment 1 is taken to mean only segment 0 is in use. The file then
                // counts as contiguous when the used user fields, in index order, sit back to back
                // from 10748 and the first segment starts where they end.
                if (_header.FirstFreeSegment == 1)
                {
                    // Segment 1 = 499 so we have the most basic set up
                    for (var cntr = 0; cntr < 10; cntr++)
                    {
                        if (_header.UserFields[cntr].StartLocation != SEG_LAST_ENTRY && _header.UserFields[cntr].Length > 0)
                        {
                            // there is a user field in the vocn so we need to test if its contiguous
                            if (_header.UserFields[cntr].StartLocation != offset)
                            {
                                // Userfield is not contiguous, so it need to be made contiguous
                                contiguous = false;
                                break;
                            }
                            offset += _header.UserFields[cntr].Length;
                        }
                    }

                    if (contiguous)
                    {
                        // all userfields are contiguous, it may not be that there are no userfields by the way
                        // and the one segment is contiguous, so header is OK
                        if (_header.Segments[_header.FirstSegmentId].StartLocation == offset)
                        {
                            // already contiguous
                            const string errMsg = "MakeContiguous file is already contiguous";
                            // Returns true so the caller does not treat this as a failure, but no
                            // temp file is written.
                            error = errMsg;
                            return true;
                        }
                    }
                }


                // create the temp file
                if (System.IO.File.Exists(tmpFilename))
                {
                    // If file already exist,  Make it writeable and delete it .
                    System.IO.File.SetAttributes(tmpFilename, FileAttributes.Normal);
                    System.IO.File.Delete(tmpFilename);
                }

                using (FileStream tempVocStream = new FileStream(tmpFilename, FileMode.Create, FileAccess.ReadWrite,
                    FileShare.ReadWrite))
                {
                    // create temp header
                    var hdr = InitNewHeader();

                    // set the temp header to the correct length
                    var buffer = new byte[10748];

                    // A blank header is written first to reserve the first 10748 bytes. Audio is
                    // then appended after it, and the header is rewritten with the final values at
                    // the end.
                    buffer = hdr.GetHeaderBytes();

                    tempVocStream.Seek(0, SeekOrigin.Begin);
                    tempVocStream.Write(buffer, 0, 10748);

                    // We are going to support saving all the voc format, mostly for Vocmove to still work
                    // so we need to change the terminating segment depending on the voc format
                    if (_header.Segments[499].RelativePosition == -2)
                    {
                        // Vocmove version of segment 499 incs 498
                        hdr.Segments[498].NextSegment = SEG_LAST_ENTRY;
                        hdr.Segments[499].RelativePosition = -2;
                        hdr.Segments[499].ByteLength = _header.Segments[499].ByteLength;
                    }

                    // these two are just copied
                    hdr.Segments[499].NextSegment = _header.Segments[499].NextSegment;
                    // The reserved slot 499 keeps its format code, so GetBlockAlign on the copy
                    // gives the same value.
                    hdr.Segments[499].PreviousSegment = _header.Segments[499].PreviousSegment;


                    // Write out the userfields one by one
                    // userfield length includes voctag length in length
                    var readChunkSize = 0;
                    var bytesCount = 0;
                    var blockAlign = GetBlockAlign();
                    int sourceOffset;
                    var dictationLength = 0;
                    offset = 10748;
                    // User fields are copied in index order to the end of the temp file, and
                    // offset tracks where each one lands.
                    for (var i = 0; i < 10; i++)
                    {
                        if (_header.UserFields[i].StartLocation != SEG_LAST_ENTRY && _header.UserFields[i].Length > 0)
                        {
                            readChunkSize = (int)(_header.UserFields[i].Length / (double)blockAlign * blockAlign);
                            var bytes = new byte[readChunkSize];
                            SubStream.Seek(_header.UserFields[i].StartLocation, SeekOrigin.Begin);
                            bytesCount = SubStream.Read(bytes, 0, readChunkSize);
                            // A read returning fewer bytes than the header records stops the copy
                            // with false.
                            if (bytesCount < readChunkSize)
                            {
                                error = "MakeContiguous file copy error1 BytesCopied=" + bytesCount + " BytesToCopy=" + readChunkSize;
                                return false;
                            }
                            if (bytesCount > 0)
                            {
                                // write out the data
                                tempVocStream.Seek(0, SeekOrigin.End);
                                tempVocStream.Write(bytes, 0, bytesCount);
                                hdr.UserFields[i].Length = bytesCount;
                                hdr.UserFields[i].StartLocation = offset;
                                offset += bytesCount;
                            }
                        }
                    }

                    // Write out the dictated segments one by one
                    sourceOffset = _header.FirstSegmentId;
                    // Segments are copied in playback order, so their concatenation is exactly the
                    // logical audio.
                    while (sourceOffset != SEG_LAST_ENTRY)
                    {
                        readChunkSize = (int)(_header.Segments[sourceOffset].ByteLength / (double)blockAlign * blockAlign);	// set read size
                        var bytes = new byte[readChunkSize];
                        SubStream.Seek(_header.Segments[sourceOffset].StartLocation, SeekOrigin.Begin);
                        bytesCount = SubStream.Read(bytes, 0, readChunkSize);   //copy a chunk
                        if (bytesCount < readChunkSize)
                        {
                            error = "MakeContiguous file copy error2 BytesCopied=" + bytesCount + " BytesToCopy=" + readChunkSize;
                            return false;
                        }
                        tempVocStream.Seek(0, SeekOrigin.End);
                        tempVocStream.Write(bytes, 0, bytesCount);
                        dictationLength += bytesCount;
                        sourceOffset = _header.Segments[sourceOffset].NextSegment;
                    }

                    // We now write out the Segment 0 containing all the dictation
                    hdr.Segments[0].StartLocation = offset;
                    hdr.Segments[0].ByteLength = dictationLength;
                    hdr.Segments[0].NextSegment = SEG_LAST_ENTRY;
                    hdr.Segments[0].PreviousSegment = SEG_LAST_ENTRY;
                    hdr.Segments[0].RelativePosition = 0;

                    // Update the stuff that changed
                    hdr.hdr.FirstFreeSegment = 1;
                    hdr.hdr.FirstSegmentId = 0;
                    hdr.hdr.LastSegmentId = 0;
                    hdr.hdr.TotalAudioByteLength = offset + dictationLength - 10748;
                    hdr.hdr.TotalFileLength = hdr.hdr.TotalAudioByteLength + 10748;
                    hdr.hdr.CurrentSegmentId = 0;
                    hdr.hdr.CurrentSegmentOffset = 0;

                    // No need to keep track of deleted
                    // and we want to be at the start so they will be marked at 0

                    // if no bookmarks the default temp header has all bookmarks set as free
                    if (_header.FirstAudiomark != SEG_LAST_ENTRY)
                    {
                        // we obviously need to calcualte the new positions
                        // Adjust the position based on the block alignment.
                        // Adjust offset for the rounding done while writing the data
                        var bookmark = _header.FirstAudiomark;
                        // Each mark becomes an offset into the single segment 0: its old relative
                        // position plus offset, rounded down to the block alignment, so 1003 with
                        // alignment 4 becomes 1000. Marks fill slots 0, 1, 2 and on in list order,
                        // and InitNewHeader's Next links already chain them, so only the tail is
                        // closed and the free list starts at newBm + 1.
                        var newBm = -1;
                        while (bookmark != SEG_LAST_ENTRY)
                        {
                            newBm++;
                            hdr.Audiomarks[newBm].Segment = 0;
                            hdr.Audiomarks[newBm].OffSet = _header.Segments[_header.Audiomarks[bookmark].Segment].RelativePosition +
                                                           _header.Audiomarks[bookmark].OffSet;
                            hdr.Audiomarks[newBm].OffSet = (hdr.Audiomarks[newBm].OffSet / blockAlign) * blockAlign;

                            // next bookmark
                            bookmark = _header.Audiomarks[bookmark].Next;
                        }
                        // we are set
                        hdr.hdr.FirstAudiomark = 0;
                        hdr.hdr.LastAudiomark = newBm;
                        hdr.Audiomarks[newBm].Next = SEG_LAST_ENTRY;
                        hdr.hdr.FirstFreeAudiomark = newBm + 1;
                    }

                    // rewrite out the header to reflect all the changes
                    var newBuffer = new byte[10748];

                    // Rewriting the reserved first bytes puts the final segment, mark and length
                    // values in the file.
                    newBuffer = hdr.GetHeaderBytes();
                    tempVocStream.Seek(0, SeekOrigin.Begin);
                    tempVocStream.Write(newBuffer, 0, 10748);
                }
            }
            catch (Exception ex)
            {
                // cleanup
                if (System.IO.File.Exists(tmpFilename))
                {
                    // If file already exist,  Make it writeable and delete it .
                    System.IO.File.SetAttributes(tmpFilename, FileAttributes.Normal);
                    System.IO.File.Delete(tmpFilename);
                }
                // Any exception removes the partial temp file and reports its text in error.
                error = "MakeContiguous error=" + ex;
                return false;
            }

            return true;
        }


        #endregion

		/// <summary>
		/// Delays the header write until IdleThreadHold milliseconds pass with no further call.
		/// Each call resets the pending time, and only the first call while none is pending starts
		/// the thread, which sleeps repeatedly for whatever time is pending. Calls at 0, 200 and
		/// 400 ms make it sleep to 500, find 500 pending, sleep to about 1000 and then write.
		/// </summary>
		private void FlushHeaderOnIdle()
		{
			if (!CanWrite)
				return;

			Interlocked.Exchange(ref _idlePendingTime, IdleThreadHold);
			if (Interlocked.Exchange(ref _waitingForIdle, 1) == 1)
				return;

			_waitForIdleThread = new Thread(() => 
			{
				while (_idlePendingTime > 0)
					Thread.Sleep(Interlocked.Exchange(ref _idlePendingTime, 0));

				// The write takes the cursor lock, so it does not run during a seek or cursor
				// change.
				lock (AudioCursorLock)
					_header.FlushHeader();

				// Clearing the flag lets the next read or write start a new thread.
				Interlocked.Exchange(ref _waitingForIdle, 0);
			});
			_waitForIdleThread.Start();
		}

		/// <summary>
		/// Writes the header now. Any pending idle thread is ended and its flag cleared first, so
		/// the two writes do not overlap.
		/// </summary>
		private void ForceFlushHeader()
		{
			if (!CanWrite)
				return;

			if (_waitForIdleThread != null)
			{
				_waitForIdleThread.Abort();
				_waitForIdleThread = null;
				Interlocked.Exchange(ref _waitingForIdle, 0);
			}

			Interlocked.Exchange(ref _idlePendingTime, IdleThreadHold);
			lock (AudioCursorLock)
				_header.FlushHeader();
		}

		#region Validation

		/// <summary>
		/// Order matters. The cycle is cut first because the later steps walk the chain until -1
		/// and would never end on a loop. The file length step can leave an unaligned tail segment,
		/// which the alignment step trims. The audio length is summed after that, and the free slot
		/// is found last, once lengths are final.
		/// </summary>
		private void RepairHeaderDefects()
		{
			RepairCircularSegmentList();
			RepairHeaderFileLength();
			RepairHeaderSegmentBlockAlignment();
			RepairAudioLength();
			RepairNextFreeSegment();
		}

		/// <summary>
		/// When the stored file length differs from the stream length, the segment starting
		/// furthest into the file is checked. If it ended exactly at the stored length, it is
		/// stretched or cut to end at the stream's end and the cursor is placed after its last
		/// byte. Stored 20000, stream 20130 and a tail at 15000 with 5000 bytes give 5130 bytes;
		/// with block align 4 the remainder 2 leaves TotalFileLength at 20128.
		/// </summary>
		private void RepairHeaderFileLength()
		{
			if (_header.TotalFileLength == SubStream.Length)
				return;

			// FIXED BUG: If the program is terminated whilst the client is dictating the TotalFileLength director is now wrong, this will definitely cause
			// major issues regarding seeking within the vox file. We fix it here if we can. The physical length of the stream must be correct, as the marshaler
			// will seek beyond the end of it in some scenarios.

			var segmentId = FindTailSegment();
			int blockAlignRemainder = 0;
			// We expect at least the last segment to be the defect causing the inconsistency in total file length, we can fix that though. Let's make sure first.
			if (segmentId != -1 && _header.Segments[segmentId].StartLocation + _header.Segments[segmentId].ByteLength == _header.TotalFileLength)
			{
				// Adjust the segment length, to match the actual length of the underlying stream
				_header.Segments[segmentId].ByteLength = (int)SubStream.Length - _header.Segments[segmentId].StartLocation;

				// We adjust the write position at the same time
				_header.CurrentSegmentId = segmentId;
				_header.CurrentSegmentOffset = _header.Segments[segmentId].ByteLength;
				blockAlignRemainder = _header.Segments[segmentId].ByteLength % StreamFormat.BlockAlign;
			}
			
			// Everything is as forseen lets flush the header
			_header.TotalFileLength = (int)SubStream.Length - blockAlignRemainder;
		}

		/// <summary>
		/// Finds the free slot by scanning for empty slots rather than trusting the stored free
		/// list.
		/// </summary>
		private void RepairNextFreeSegment() 
		{
			_header.FirstFreeSegment = NextFreeSegment();
		}

		/// <summary>
		/// Walks the chain from the head, recording visited indexes. On a revisit, the link that
		/// led back is cut and the segment before it becomes the tail. Only NextSegment links are
		/// checked.
		/// </summary>
		private void RepairCircularSegmentList()
		{
			IList<int> usedSegments = new List<int>();
			var segmentId = _header.FirstSegmentId;
			var previousSegmentId = -1;
			while (segmentId != -1)
			{
				if (usedSegments.Contains(segmentId))
				{
					Logger.Debug("Circular segments detected, attempting to break circular chain by removing segment number {0}, some audio maybe lost", segmentId);

					// This segment forms a circle, let's break it
					_header.Segments[previousSegmentId].NextSegment = -1;
					_header.LastSegmentId = previousSegmentId;
					break;
				}
				else 
				{
					usedSegments.Add(segmentId);
				}

				previousSegmentId = segmentId;
				segmentId = _header.Segments[segmentId].NextSegment;
			}
		}

		/// <summary>
		/// Every slot except the reserved 499 is checked, free ones included. A start is moved back
		/// so its distance from the end of the header is a multiple of BlockAlign, and a length is
		/// cut down to a multiple. With BlockAlign 4, header size + 10 becomes header size + 8 and
		/// 1003 bytes become 1000. A start of 0 is left alone.
		/// </summary>
		private void RepairHeaderSegmentBlockAlignment()
		{
			// the OutOfAlignment will be triggered when media is imported, as most editors that generate AIFF 16-bit data 
			// wont take into account the 65 byte alignment that we support. thus, when the media is imported, the segment
			// will be OutOfAlignment and the vox will potentially be miss handled.

			for (var i = 0; i < _header.Segments.Length - 1; i++)
			{
				var startLocation = _header.Segments[i].StartLocation;
				var length = _header.Segments[i].ByteLength;

				if(startLocation != 0 && (startLocation - DrabetiaVoxHeader.DrabetiaVoxHeaderSize) % StreamFormat.BlockAlign != 0)
				{
					var originalStartLocation = _header.Segments[i].StartLocation;
					var adjustedStartLocation = originalStartLocation - (int) ((startLocation - DrabetiaVoxHeader.DrabetiaVoxHeaderSize) % StreamFormat.BlockAlign);

					Logger.Debug("Segment {0} start location of {1} was detected as out of alignment, attempting to realign by transposing start location to {2}.", i, originalStartLocation, adjustedStartLocation);
					_header.Segments[i].StartLocation = adjustedStartLocation;
				}

				var actualLength = _header.Segments[i].ByteLength;
				if (actualLength % StreamFormat.BlockAlign != 0)
				{
					var originalLength = _header.Segments[i].ByteLength;
					var adjustedLength = _header.Segments[i].ByteLength - (actualLength % StreamFormat.BlockAlign);

					Logger.Debug("Segment {0} Length of {1} was detected as out of alignment, attempting to realign by transposing length to {2}.", i, originalLength, adjustedLength);
					_header.Segments[i].ByteLength = adjustedLength;
				}
			}
		}

		/// <summary>
		/// Sets TotalAudioByteLength to the chain's total plus user field bytes, as summed by
		/// CalculateContiguousLength.
		/// </summary>
		private void RepairAudioLength()
		{
			var actualLength = CalculateContiguousLength();
			if (_header.TotalAudioByteLength != actualLength)
			{
				Logger.Debug("Header audio length was incorrectly marked the total audio as being {0}, adjusting to the correct value of {1} bytes.", _header.TotalAudioByteLength, actualLength);
				_header.TotalAudioByteLength = (int)actualLength;
			}
		}

		private long CalculateContiguousLength()
		{
			long length = 0;
			var segmentId = _header.FirstSegmentId;
			while (segmentId != -1)
			{
				length += _header.Segments[segmentId].ByteLength;
				segmentId = _header.Segments[segmentId].NextSegment;
			}
			length += TotalVoiceUserfieldBytes;
			return length;
		}

		/// <summary>
		/// Adds the lengths of all segments before segmentId, in chain order, to offset and rounds
		/// down. If segmentId is not in the chain, the whole chain is counted.
		/// </summary>
		private long CalculateContiguousPosition(int segmentId, int offset = 0)
		{
			long position = offset;

			var currentSegmentId = _header.FirstSegmentId;
			while (currentSegmentId != -1 && currentSegmentId != segmentId)
			{
				position += _header.Segments[currentSegmentId].ByteLength;
				currentSegmentId = _header.Segments[currentSegmentId].NextSegment;
			}

			return BlockAlignBytes(position);
		}

		/// <summary>
		/// Returns the chain segment with the largest StartLocation, or -1 when the chain is empty
		/// or every start is 0.
		/// </summary>
		private int FindTailSegment()
		{
			long greatestStartLocation = 0;
			int targetSegmentId = -1;
			var segmentId = _header.FirstSegmentId;
			while (segmentId != -1)
			{
				var startLocation = _header.Segments[segmentId].StartLocation;
				if (startLocation > greatestStartLocation)
				{
					greatestStartLocation = startLocation;
					targetSegmentId = segmentId;
				}
				segmentId = _header.Segments[segmentId].NextSegment;
			}

			return targetSegmentId;
		}


		/// <summary>
		/// Rounds down to StreamFormat.BlockAlign, so 1003 with 4 gives 1000. For negative input
		/// the remainder keeps its sign, so the result moves toward zero.
		/// </summary>
		private long BlockAlignBytes(long bytes)
		{
			if (bytes % StreamFormat.BlockAlign != 0)
				bytes -= bytes % StreamFormat.BlockAlign;
			return bytes;
		}

		#endregion

		#region Audio Operations

		private long /* uint */ FileLength => _header.TotalFileLength;

	    public long FilePosition => SubStream.Position;

	    /// <summary>
	    /// Logical length is TotalAudioByteLength, which RepairAudioLength and MakeContiguous
	    /// compute to include user field bytes.
	    /// </summary>
	    public override long Length => _header.TotalAudioByteLength;

		public override long /* uint */ Position
	    {
		    get => _contiguousPositionCursor;
		    // The target is clamped to Length, rounded down to the block alignment and turned into
		    // a move relative to the logical cursor. A target equal to the current position gives
		    // offset 0, which Seek ignores.
		    set
		    {
			    if (!CanSeek)
				    return;

			    lock (AudioCursorLock)
			    {
				    value = Math.Min(value, Length);
				    value = BlockAlignBytes(value);
				    var offset = value - Position;
					
				    Seek(offset, SeekOrigin.Current);
			    }
		    }
	    }

	    public override long Seek(long offset, SeekOrigin origin)
        {
	        if (!CanSeek)
		        return 0;

	        lock (AudioCursorLock)
            {
				// A positive offset or Begin goes forward from the chosen segment, and a negative
				// offset or End goes backward. Zero with Current does nothing and returns 0. A
				// positive offset with End reaches SeekForwards, which throws
				// InvalidOperationException.
				if (offset > 0 || origin == SeekOrigin.Begin)
					return SeekForwards(offset, origin);
				if (offset < 0 || origin == SeekOrigin.End)
					return SeekBackwards(offset, origin);
            }

	        return 0;
        }

		/// <summary>
		/// Walks forward from the head (Begin) or the cursor segment (Current) to the first segment
		/// whose end reaches destination, and returns the resulting file position. Because the test
		/// is &gt;=, a boundary lands at the end of the earlier segment. With A at 0 holding 100
		/// bytes and B at 100 holding 50, 100 gives A offset 100 and 120 gives B offset 20.
		/// </summary>
		private long SeekForwards(long offset, SeekOrigin origin)
		{
			long destination = 0;
			int targetSegmentId = 0;

			switch (origin)
			{
				case SeekOrigin.Begin:
					targetSegmentId = _header.FirstSegmentId;
					destination = offset;
					break;
				case SeekOrigin.Current:
					targetSegmentId = _header.CurrentSegmentId;
					// CurrentSegmentRelativePositionOffset is the header's logical cursor, so
					// destination is absolute, as in the Begin case.
					destination = offset + CurrentSegmentRelativePositionOffset;
					break;
				case SeekOrigin.End:
					throw new InvalidOperationException();
			}

			while (targetSegmentId != -1)
			{
				// Segment expresses a range so value is within this segment, so lets set this segment position from there
				if (_header.Segments[targetSegmentId].RelativePosition + _header.Segments[targetSegmentId].ByteLength >= destination)
				{
					_header.CurrentSegmentId = targetSegmentId;
					_header.CurrentSegmentOffset = (int)destination - _header.Segments[targetSegmentId].RelativePosition;
					_contiguousPositionCursor = _header.Segments[targetSegmentId].RelativePosition + _header.CurrentSegmentOffset;

					// Return the stream position within the vox container, so we can be swapped out.
					return SubStream.Seek(_header.Segments[targetSegmentId].StartLocation + _header.CurrentSegmentOffset, SeekOrigin.Begin);
				}
				targetSegmentId = _header.Segments[targetSegmentId].NextSegment;
			}

			// Value exceeds the total vox size, so to be conventional lets move the cursor and stream to the end.
			return SeekToEnd();
		}

		/// <summary>
		/// Walks back via PreviousSegment from the last or current segment to the first one
		/// starting at or before destination. A destination before 0 matches none and falls to
		/// SeekToStart.
		/// </summary>
		private long SeekBackwards(long offset, SeekOrigin origin)
		{
			var destination = offset * -1;
			var targetSegmentId = _header.CurrentSegmentId;

			switch (origin)
			{
				case SeekOrigin.End:
					// From the end, destination is the last segment's end plus the negative
					// offset; a last segment at 900 holding 100 bytes with offset -30 gives 970.
					destination = (_header.LastSegment.RelativePosition + _header.LastSegment.ByteLength +offset);
					targetSegmentId = _header.LastSegmentId;
					break;
				case SeekOrigin.Current:
					destination = CurrentSegmentRelativePositionOffset + offset;
					targetSegmentId = _header.CurrentSegmentId;
					break;
				case SeekOrigin.Begin:
					throw new InvalidOperationException();
			}

			while (targetSegmentId != -1)
			{
				if (_header.Segments[targetSegmentId].RelativePosition <= destination)
				{
					_header.CurrentSegmentId = targetSegmentId;
					_header.CurrentSegmentOffset = (int)destination - _header.Segments[targetSegmentId].RelativePosition;
					_contiguousPositionCursor = _header.Segments[targetSegmentId].RelativePosition + _header.CurrentSegmentOffset;

					// Return the stream position within the vox container, so we can be swapped out.
					return SubStream.Seek(_header.Segments[targetSegmentId].StartLocation + _header.CurrentSegmentOffset, SeekOrigin.Begin);
				}
				targetSegmentId = _header.Segments[targetSegmentId].PreviousSegment;
			}

			// Value exceeds the total vox size, so to be conventional lets move the cursor and stream to the start.
			return SeekToStart();
		}

		/// <summary>
		/// Puts the header cursor after the last segment's final byte and the logical cursor at
		/// Length; the stream is sought to StartLocation + ByteLength - 1 of that segment.
		/// </summary>
		private long SeekToEnd()
		{
			_header.CurrentSegmentId = _header.LastSegmentId;
			_header.CurrentSegmentOffset = _header.Segments[_header.CurrentSegmentId].ByteLength;
			_contiguousPositionCursor = Length;
			return SubStream.Seek(_header.Segments[_header.CurrentSegmentId].StartLocation + _header.CurrentSegmentOffset - 1, SeekOrigin.Begin);
		}

		private long SeekToStart()
		{
			_header.CurrentSegmentId = _header.FirstSegmentId;
			_header.CurrentSegmentOffset = 0;
			_contiguousPositionCursor = 0;
			return SubStream.Seek(_header.Segments[_header.CurrentSegmentId].StartLocation, SeekOrigin.Begin);
		}

        /// <summary>
        /// Reads pass straight to the stream at its current file position; nothing here stops at a
        /// segment end. The logical cursor moves only while no user field is selected, since user
        /// field bytes lie outside the segment chain.
        /// </summary>
        protected override int InnerRead(byte[] buffer, int offset, int count)
        {
            var readCount = SubStream.Read(buffer, offset, count);   // Just do a simple passthrough read

			if (CurrentUserfieldId < 0)
				_contiguousPositionCursor += readCount;

	        FlushHeaderOnIdle();

			return readCount;
		}

        /// <summary>
        /// Writes pass straight through like reads; segment lengths and totals are changed
        /// separately in IncrementAudioBytes.
        /// </summary>
        protected override void InnerWrite(byte[] buffer, int offset, int count)
        {
            SubStream.Write(buffer, offset, count);


	        if (CurrentUserfieldId < 0)
		        _contiguousPositionCursor += count;

			FlushHeaderOnIdle();
        }

	    /// <summary>
	    /// Adds count to both totals. For audio it also grows the current segment and shifts every
	    /// later segment's relative position, so 100 bytes written into B at 100 move a following C
	    /// from 150 to 250.
	    /// </summary>
	    protected override void IncrementAudioBytes(int count)
        {
            _header.TotalAudioByteLength += count;
            _header.TotalFileLength += count;

			if (CurrentUserfieldId < 0)
			{
				// we clearly need to have a segment to write to.
				if (_header.CurrentSegmentId < 0)
					throw new InvalidOperationException("Unable to write the length of the current segment the vox does not currently contain any segments");

				// Write our new length
				_header.Segments[_header.CurrentSegmentId].ByteLength = _header.CurrentSegment.ByteLength + count;

				// And increment subsequent blocks
				var nextSegment = _header.CurrentSegment.NextSegment;
				while (nextSegment != -1)
				{
					_header.Segments[nextSegment].RelativePosition += count;
					nextSegment = _header.Segments[nextSegment].NextSegment;
				}
			}
		}

		protected override bool HasSegments()
		{
			return _header.CurrentSegmentId != -1;
		}

        /// <summary>
        /// End of audio means the cursor is at or past the end of the last segment in the chain;
        /// having no segment at all also counts.
        /// </summary>
        protected override bool IsEndOfAudio()
        {
			if (_header.CurrentSegmentId == -1)
				return true;

			var isLastSegment = _header.CurrentSegment.NextSegment == -1;
			return IsCursorEndOfSegment() && isLastSegment;
        }

        /// <summary>
        /// Compares the real stream position with the TotalFileLength stored in the header.
        /// </summary>
        protected override bool IsCursorEndOfStream()
        {
            if (FilePosition > FileLength)
				Logger.Log(LogLevel.Debug, null, string.Empty, string.Empty);

	        return FilePosition >= FileLength;
        }

        /// <summary>
        /// Measured from the actual stream position minus the segment's file start, not from
        /// CurrentSegmentOffset, so it reflects bytes read or written since the last seek.
        /// </summary>
        protected override long CurrentSegmentPosition
		{
			get
			{
				if (_header.CurrentSegmentId == -1)
					return 0;
				return SubStream.Position - _header.CurrentSegment.StartLocation;
			}
		}

		protected override long /* uint */ CurrentSegmentLength => _header.CurrentSegmentId != -1 
			? _header.CurrentSegment.ByteLength 
			: 0;

	    protected override bool IsCursorEndOfSegment()
		{
			if (CurrentSegmentPosition > CurrentSegmentLength)
				Logger.Log(LogLevel.Debug, null, string.Empty, string.Empty);
			return CurrentSegmentPosition >= CurrentSegmentLength;
		}

        protected override void GotoNextSegment()
		{
			var nextSegmentId = _header.CurrentSegment.NextSegment;

			// If at end, don't need to do anythog
			if (nextSegmentId == -1)
				return;

			GotoSegment(nextSegmentId);
			
		}

		/// <summary>
		/// Moves the header cursor and the stream together. The file position is the header size
		/// plus the segment's data offset rounded down to BlockAlign: a start 100 bytes past the
		/// header with offset 7 and BlockAlign 4 gives header size + 104. Segment -1 places the
		/// stream at the header size.
		/// </summary>
		private void GotoSegment(int segmentId, int offset = 0)
		{
			lock (AudioCursorLock)
			{
				_header.CurrentSegmentId = segmentId;
				_header.CurrentSegmentOffset = offset;
				var position = segmentId == -1
					? 0
					: BlockAlignBytes(_header.CurrentSegment.StartLocation + offset - DrabetiaVoxHeader.DrabetiaVoxHeaderSize);

				// Ensure the header is 'reserved'
				SubStream.Position = position + DrabetiaVoxHeader.DrabetiaVoxHeaderSize;
			}
		}

        /// <summary>
        /// True while the stream lies inside the current segment, its end included.
        /// </summary>
        protected bool InCorrectSegment()
        {
	        return CurrentSegmentPosition <= _header.CurrentSegment.ByteLength
				&& CurrentSegmentPosition >= 0;
        }

        /// <summary>
        /// Records the current user field's length and, when asked, sets its start to the current
        /// file end, where user field data is appended. Returns that file length.
        /// </summary>
        protected override int UpdateCurrentUserfieldSegment(bool setStartLocation)
        {
	        if(setStartLocation) 
				_header.UserFields[CurrentUserfieldId].StartLocation = (int)FileLength;
			_header.UserFields[CurrentUserfieldId].Length = (int)CurrentUserfieldLength;

			return (int)FileLength;
		}

        protected override int CurrentUserfieldStartLocation()
		{
			return _header.UserFields[CurrentUserfieldId].StartLocation;
		}

        /// <summary>
        /// Brings the stream back to the header cursor; does nothing when there is no segment.
        /// </summary>
        protected override void SetStreamPosition()
		{
			if (_header.CurrentSegmentId >= 0)
				GotoSegment(_header.CurrentSegmentId, _header.CurrentSegmentOffset);
		}
        protected override void UpdateCurrentSegmentOffset(int offset)
        {
            _header.CurrentSegmentOffset += offset;
        }

		/// <summary>
		/// Prepares a segment for new audio before writing: splits or adds one when segments exist,
		/// otherwise creates the first. The header is written at once so the new links are stored
		/// before the audio that depends on them.
		/// </summary>
		protected override void InsertNewSegment()
	    {
			if(HasSegments()) 
				InsertSegment();
			else
				CreateNewSegmentlink();

			ForceFlushHeader();
		}

		/// <summary>
		/// Creates the first and only segment, empty, at the current end of file and at the logical
		/// cursor, and puts the stream at the file end so writes append to it.
		/// </summary>
		private void CreateNewSegmentlink()
	    {
		    var freeSegmentId = NextFreeSegment();

			var nextSegmentId = -1;
			var prevSegmentId = -1;
			var startLocation = (int)FileLength;
			var relativePosition = (int)_contiguousPositionCursor;
			var segmentLength = 0;

			_header.Segments[freeSegmentId].StartLocation = startLocation;
			_header.Segments[freeSegmentId].RelativePosition = relativePosition;
			_header.Segments[freeSegmentId].NextSegment = nextSegmentId;
			_header.Segments[freeSegmentId].PreviousSegment = prevSegmentId;
			_header.Segments[freeSegmentId].ByteLength = segmentLength;
	        
			_header.CurrentSegmentId = freeSegmentId;
			_header.CurrentSegmentOffset = 0;
			_header.FirstSegmentId = freeSegmentId;
			_header.LastSegmentId = freeSegmentId;

			// The new slot still has length 0 and may have relative position 0, so it is excluded
			// explicitly, or NextFreeSegment could return it again.
			_header.FirstFreeSegment = NextFreeSegment(freeSegmentId);

			SubStream.Position = FileLength;
		}
        
		/// <summary>
		/// Splits the current segment at the stream position. Unless the resulting current segment
		/// already starts at file end, an empty segment is then added at the file end and linked
		/// before it. New audio written there is physically appended but plays at the cursor.
		/// </summary>
		private void InsertSegment()
	    {
		    SpliceCurrentSegment();

			// we are currently at the end of the vox, so each forward data write will extend the last segment. Special handling is not required, so
			// we leave early.
		    if (_header.CurrentSegment.StartLocation == FileLength)
			    return;

			// prev is the segment before the current one, so the new segment goes between them and
			// the current segment follows it.
			var prevSegmentId = _header.CurrentSegment.PreviousSegment;

			// Set links
			var nextSegmentId = prevSegmentId == -1
			    ? _header.FirstSegmentId
			    : _header.Segments[prevSegmentId].NextSegment;
			var freeSegmentId = NextFreeSegment();
			var desSegmentId = freeSegmentId;

			// At the head the new segment gets relative position 0, otherwise the logical cursor.
			var relativePosition = prevSegmentId == -1
			    ? 0
			    : (int)_contiguousPositionCursor;

		    var startLocation = (int)FileLength;
			var segmentLength = 0;

		    if (prevSegmentId != -1)
		    {
			    _header.Segments[prevSegmentId].NextSegment = freeSegmentId;
		    }
			else
		    {
			    _header.FirstSegmentId = freeSegmentId;
		    }
			_header.Segments[freeSegmentId].StartLocation = startLocation;
			_header.Segments[freeSegmentId].RelativePosition = relativePosition;
			_header.Segments[freeSegmentId].NextSegment = nextSegmentId;
			_header.Segments[freeSegmentId].PreviousSegment = prevSegmentId;
			_header.Segments[freeSegmentId].ByteLength = segmentLength;

		    if (nextSegmentId != -1)
		    {
			    _header.Segments[nextSegmentId].PreviousSegment = desSegmentId;
		    }

		    _header.CurrentSegmentId = desSegmentId;
			_header.CurrentSegmentOffset = segmentLength - 1;

			_header.FirstFreeSegment = NextFreeSegment(desSegmentId);

			// The stream goes to the file end, where the new segment starts, so the next write
			// fills it.
			SubStream.Position = FileLength;
	    }

		/// <summary>
		/// Splits the current segment at the stream position. At offset 0 nothing happens, and at
		/// its end with a successor the cursor just moves to that successor. Otherwise the bytes
		/// before the position stay and a new segment after it takes the rest: a segment at 20000
		/// with 1000 bytes and the stream at 20400 keeps 400 bytes, and the new one starts at 20400
		/// with 600.
		/// </summary>
		private void SpliceCurrentSegment()
		{
			if (CurrentSegmentPosition == 0)
				return;

			// We are at the end of the segment and have a next segment, move across
			if (CurrentSegmentPosition == CurrentSegmentLength && _header.CurrentSegment.NextSegment != -1)
			{
				_header.CurrentSegmentId = _header.CurrentSegment.NextSegment;
				_header.CurrentSegmentOffset = 0;
				return;
			}


			// Current segment source
			var desPosition = SubStream.Position;
			var segmentPosition = (int)CurrentSegmentPosition;
			var sourceId = _header.CurrentSegmentId;
			var length = _header.CurrentSegment.ByteLength;
			var nextSegment = _header.CurrentSegment.NextSegment;

			// New segment data
			var formalId = sourceId;
			var sourceLength = segmentPosition;
			var desId = NextFreeSegment();
			var desSegment = desId;
			var desLength = length - sourceLength;
			// When nothing remains after the split point, the new segment is empty and starts at
			// the file end instead.
			var desStartPos = desLength == 0 
				? (int) FileLength 
				: (int) desPosition;

			var relativePosition = (int) _contiguousPositionCursor;
			var desPrevSegment = formalId;
			var desNextSegment = nextSegment;
			var prevSegment = desSegment;

			// Assign Source
			_header.Segments[sourceId].ByteLength = sourceLength;
			_header.Segments[sourceId].NextSegment = desId;

			// Assign Destination
			_header.Segments[desId].ByteLength = desLength;
			_header.Segments[desId].StartLocation = desStartPos;
			_header.Segments[desId].RelativePosition = relativePosition;
			_header.Segments[desId].NextSegment = desNextSegment;
			_header.Segments[desId].PreviousSegment = desPrevSegment;
			if(desNextSegment != -1)
				_header.Segments[desNextSegment].PreviousSegment = prevSegment;

			// Looked up again after the new slot was filled; a filled slot no longer matches the
			// empty-slot test.
			_header.FirstFreeSegment = NextFreeSegment();
			_header.CurrentSegmentId = desSegment;
			_header.CurrentSegmentOffset = desLength - 1;
            
			SubStream.Position = desStartPos;
		}
        

		/// <summary>
		/// A slot counts as free when its length and relative position are both 0 and it is not in
		/// list. Slots 0 to 498 are scanned in order and the first match wins, or -1 if none. The
		/// stored free list is not consulted.
		/// </summary>
		private int NextFreeSegment(params int[] list)
		{
			var forbidden = new List<int>(list);

			for (var i = 0; i < _header.Segments.Length - 1; i++)
			{
				var freeSegment = _header.Segments[i].ByteLength == 0
				                  && _header.Segments[i].RelativePosition == 0
				                  && !forbidden.Contains(i);

				if (freeSegment)
					return i;
			}

			return -1;
		}
		
		#endregion
    }

}
