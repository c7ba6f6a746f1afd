/*
 * Keeps in memory the fixed-size index block at the start of a vox audio file, and converts it to
 * and from bytes. WriteHeader builds a fresh index for a new file and ReadHeader parses one from a
 * stream. Both record the stream position where the block starts, and FlushHeader later writes the
 * whole block back there without moving the caller's position. The block is one Header record
 * followed by 500 Segment, 50 Audiomark and 10 Userfield records, 10748 bytes in all. Segment
 * entry 499 never holds audio; it stores the encoding identifier, encryption flag, key, password
 * and a misc value.
 */
using Core.Audio.Formats;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Core.Audio.Logging;

namespace Core.Audio.Containers
{
    /// <summary>
    /// On-disk layout of the 68-byte leading record. The explicit offsets fix where each of the
    /// seventeen ints sits, so reordering or resizing a field breaks files already written. Segment
    /// and audiomark fields hold indexes into the tables below, with -1 meaning none.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack=4)]
    internal struct Header
    {
        // header start
        [FieldOffset(0)]
        public int BlockStartSegment;
        [FieldOffset(4)]
        public int BlockEndSegment;
        [FieldOffset(8)]
        public int BlockStartOffset;
        [FieldOffset(12)]
        public int BlockEndOffset;
        [FieldOffset(16)]
        public int DeletedStartSegment;
        [FieldOffset(20)]
        public int DeletedEndSegment;
        [FieldOffset(24)]
        public int DeletedBytes;
        [FieldOffset(28)]
        public int FirstSegmentId; 
        [FieldOffset(32)]
        public int LastSegmentId; 
        [FieldOffset(36)]
        public int FirstFreeSegment;
        [FieldOffset(40)]
        public int CurrentSegment;
        [FieldOffset(44)]
        public int CurrentSegmentOffset;
        [FieldOffset(48)]
        public int TotalAudioByteLength;
        [FieldOffset(52)]
        public int TotalFileLength;
        [FieldOffset(56)]
        public int FirstAudiomark;
        [FieldOffset(60)]
        public int LastAudiomark;
        [FieldOffset(64)]
        public int FirstFreeAudiomark;
    };

    /// <summary>
    /// 8-byte userfield record; after WriteHeader, StartLocation -1 with Length 0 marks an unused
    /// entry.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 4)]
    internal struct Userfield
    {
        [FieldOffset(0)]
        public int StartLocation;
        [FieldOffset(4)]
        public int Length;
    }

    /// <summary>
    /// 20-byte segment record. NextSegment and PreviousSegment are table indexes that link entries
    /// into chains, and WriteHeader threads all free entries through NextSegment.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 4)]
    internal struct Segment
    {
        [FieldOffset(0)]
        public int StartLocation;
        [FieldOffset(4)]
        public int ByteLength;
        [FieldOffset(8)]
        public int RelativePosition;
        [FieldOffset(12)]
        public int NextSegment; 
        [FieldOffset(16)]
        public int PreviousSegment; 
    }

    /// <summary>
    /// 12-byte audiomark record; Next links entries into a chain, and Segment -1 marks an entry
    /// that points at no audio.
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
    /// Instances come only from WriteHeader or ReadHeader, because the constructor is private.
    /// </summary>
    internal class DrabetiaVoxHeader
    {

        /// <summary>
        /// Used only to log a flush attempted on a disposed stream.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger();

        /// <summary>
        /// These three counts size the fixed tables and therefore the on-disk block; changing any
        /// of them shifts every later offset and makes existing files unreadable.
        /// </summary>
        public const int MaxSegments = 500;    /*maximum number of index segments in a single vox file */
        public const int MaxAudiomarks = 50;    /* maximum number of Audiomarks per file */
        public const int MaxUserfields = 10;
        /// <summary>
        /// Marks an empty link or reference in segment, audiomark and userfield entries alike.
        /// </summary>
        public const int NullSegmentEntry = -1;

        /// <summary>
        /// Byte sizes computed once by the static constructor; DrabetiaVoxHeaderSize is also the
        /// length read and written as one block.
        /// </summary>
        public static readonly int DrabetiaVoxHeaderSize;
        private static readonly int HeaderByteSize;
        private static readonly int SegmentByteSize;
        private static readonly int AudiomarkByteSize;
        private static readonly int UserfieldByteSize;

        /// <summary>
        /// _dataStream is the stream the audio is read from and written to; startPosition is where
        /// the block begins, captured at construction so FlushHeader can write back in place.
        /// </summary>
        private readonly Stream _dataStream;
        private readonly long startPosition;

        /// <summary>
        /// Tables are allocated at full size before ReadHeader fills them. The audiomark and
        /// userfield arrays are public fields, so callers can edit entries in place, and any change
        /// reaches the file only through FlushHeader.
        /// </summary>
        private Segment[] _segments = new Segment[MaxSegments];
        public  Audiomark[] _audiomarks = new Audiomark[MaxAudiomarks];
        public Userfield[] _userFields = new Userfield[MaxUserfields];

        /// <summary>
        /// _waveFormat is the container format chosen by WriteHeader or rebuilt from the encoding
        /// identifier by ReadHeader; _audioHeader backs the block and segment properties below.
        /// </summary>
        private WaveFormat _waveFormat;
        private Header _audioHeader;

        /// <summary>
        /// Computes the record sizes with sizeof, which needs the unsafe context; with all-int
        /// explicit layouts this gives 68 + 20*500 + 12*50 + 8*10 = 10748 bytes.
        /// </summary>
        static unsafe DrabetiaVoxHeader()
        {
            DrabetiaVoxHeaderSize = (
                                        (HeaderByteSize = sizeof(Header)) +
                                        ((SegmentByteSize = sizeof(Segment)) * MaxSegments) +
                                        ((AudiomarkByteSize = sizeof(Audiomark)) * MaxAudiomarks) +
                                        ((UserfieldByteSize = sizeof(Userfield)) * MaxUserfields));
        }

        /// <summary>
        /// Captures the stream position so the block is always written back where it was read or
        /// created.
        /// </summary>
        private DrabetiaVoxHeader(Stream fileStream)
        {
            _dataStream = fileStream;
            startPosition = _dataStream.Position;
        }

        /// <summary>
        /// Builds an empty index for a new file in memory only; nothing is written until
        /// FlushHeader runs. The stream position at the call becomes the block's start, so the
        /// stream must be positioned first. A format that is neither a vox encoding nor Extensible
        /// nor Gsm610 throws FormatException.
        /// </summary>
        public static DrabetiaVoxHeader WriteHeader(Stream stream, WaveFormat format)
        {
            DrabetiaVoxHeader header = new DrabetiaVoxHeader(stream);

            // Fresh file: no block selection, no deletion, no segments in use, and the file length
            // counts only the header block.
            header.BlockStartSegment = header.BlockEndSegment = NullSegmentEntry;
            header.BlockStartOffset = header.BlockEndOffset = 0;
            header.DeletedStartSegment = header.DeletedEndSegment = NullSegmentEntry;
            header.DeletedBytes = 0;
            header.FirstSegmentId = NullSegmentEntry;
            header.LastSegmentId = NullSegmentEntry;
            header.FirstFreeSegment = 0;
            // With CurrentSegmentId and LastSegmentId both -1, FlushHeader's offset update is
            // skipped until segments come into use.
            header.CurrentSegmentId = NullSegmentEntry;
            header.CurrentSegmentOffset = 0;
            header.TotalAudioByteLength = 0;
            header.TotalFileLength = DrabetiaVoxHeaderSize;

            /* initialize the audiomark stuff */
            header.FirstAudiomark = NullSegmentEntry;
            header.LastAudiomark = NullSegmentEntry;
            header.FirstFreeAudiomark = 0;

            // initialize segments
            header._segments[0].NextSegment = 1;
            header._segments[0].PreviousSegment = NullSegmentEntry;
            header._segments[0].StartLocation = 0;
            header._segments[0].ByteLength = 0;
            header._segments[0].RelativePosition = 0;

            for (int i = 1; i < MaxSegments - 1; i++) {
                header._segments[i].NextSegment = i + 1;
                header._segments[i].PreviousSegment = i - 1;
                header._segments[i].StartLocation = 0;
                header._segments[i].ByteLength = 0;
                header._segments[i].RelativePosition = 0;

            }

            header._segments[MaxSegments - 2].NextSegment = -1;
            // Entry 499 stays out of the free chain because it holds the metadata properties; it
            // is reset here and then overwritten below by EncodingIdentifier and the encryption
            // values.
            header._segments[MaxSegments - 1].NextSegment = -1;
            header._segments[MaxSegments - 1].PreviousSegment = 0;
            header._segments[MaxSegments - 1].StartLocation = 0;
            header._segments[MaxSegments - 1].ByteLength = 0;
            header._segments[MaxSegments - 1].RelativePosition = 0;

            /* initialize Audiomarksto point to NULL */
            for (int i = 0; i < (MaxAudiomarks - 1); i++)
            {
                // Audiomarks 0 to 49 form a free chain from FirstFreeAudiomark 0, ended at 49 with
                // -1, and Segment -1 marks each one as unused.
                header._audiomarks[i].Next = i + 1;
                header._audiomarks[i].Segment = NullSegmentEntry; // -1
                header._audiomarks[i].OffSet = 0;
            }
            header._audiomarks[MaxAudiomarks - 1].Next = NullSegmentEntry; // -1
            header._audiomarks[MaxAudiomarks - 1].Segment = NullSegmentEntry;  // -1
            header._audiomarks[MaxAudiomarks - 1].OffSet = 0;

            //initialize userfields

            for (int i = 0; i < MaxUserfields; i++)
            {
                // UserFields returns the array itself, so these assignments change the stored
                // entries rather than copies.
                header.UserFields[i].StartLocation = NullSegmentEntry;
                header.UserFields[i].Length = 0;
            }

            // identification and encryption
            if (format is IDrabetiaVoxEncodingIdentifier) {
               // A format that already carries a vox encoding identifier is kept as given; the
               // other accepted encodings are wrapped in a vox format.
               header._waveFormat = format;
            }
            else if (format.Encoding == WaveFormatEncoding.Extensible) {
               header._waveFormat = new DrabetiaSpeexVoxFormat(new SpeexFormat(format));
            }
            else if (format.Encoding == WaveFormatEncoding.Gsm610)    {
                // Gsm610 input is rebuilt as a Gsm610WaveFormat with the same channels, byte rate,
                // block align and sample rate before it is wrapped.
                WaveFormat gms = new Gsm610WaveFormat(
                    format.Channels,
                    format.AverageBytesPerSecond,
                    format.BlockAlign,
                    format.SampleRate,
                    320);
                header._waveFormat = new DrabetiaGsm610VoxFormat(gms);
            }
            else {
                throw new FormatException("this format is not supported by this container type");
            }
            
            // The identifier is stored in entry 499 so ReadHeader can rebuild the format from it.
            header.EncodingIdentifier = (header._waveFormat as IDrabetiaVoxEncodingIdentifier).EncodingIdentifier;

            // An encrypted input format supplies its own key, which is kept only for the standard
            // vox encryption type; any other type leaves Encrypted false, as reset above. An
            // unencrypted input gets a fresh random key instead.
            if (format is IDrabetiaEncryptedFormat && (format as IDrabetiaEncryptedFormat).IsEncrypted)
            {
                EncryptionType encryptionType = (format as IDrabetiaEncryptedFormat).EncryptionType;
                if (encryptionType == EncryptionType.DrabetiaVoxEncryptionStandard)
                {
                    header.EncryptionKey = Convert.ToInt32((format as IDrabetiaEncryptedFormat).EncryptionKey);
                    header.Encrypted = true;
                }
            }
            else
            {
                header.Encrypted = true;
                int randomInt;
                using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                {
                    byte[] randomBytes = new byte[4];
                    random.GetBytes(randomBytes);
                    // Takes four random bytes as a uint, brings it into 1 to Int32.MaxValue - 1,
                    // then XORs it with a fixed constant. For example, a raw 4294967295 gives
                    // 4294967295 % 2147483646 = 3, plus 1 = 4, before the XOR.
                    randomInt = (int)((BitConverter.ToUInt32(randomBytes, 0) % (uint)(Int32.MaxValue - 1)) + 1) ^ 1294560259;
                }

                header.EncryptionKey = randomInt;
                // HeaderEncryption throws FormatException if the chosen format cannot be
                // encrypted. The key is passed as its decimal string, the same form ReadHeader
                // uses, so writing and reading configure the format the same way.
                header.HeaderEncryption.SetEncryptionKey(randomInt.ToString(), EncryptionType.DrabetiaVoxEncryptionStandard);
                header.EncryptedMisc = 0;
            }

            return header;
        }

        public WaveFormat HeaderFormat
        {
            get { return _waveFormat; }
        }

        /// <summary>
        /// Every key assignment goes through here; it throws rather than returning null, so an
        /// unsupported format fails where the key is applied.
        /// </summary>
        private IDrabetiaEncryptedFormat HeaderEncryption
        {
            get
            {
                if (!(_waveFormat is IDrabetiaEncryptedFormat))
                {
                    throw new FormatException("Header format type does not support encryption");
                }

                return _waveFormat as IDrabetiaEncryptedFormat;
            }

        }

        /// <summary>
        /// Parses a block from the stream's current position and leaves the stream just past it,
        /// where audio data begins. Throws InvalidOperationException if the single Read call
        /// returns fewer than DrabetiaVoxHeaderSize bytes.
        /// </summary>
        public static DrabetiaVoxHeader ReadHeader(Stream stream)
        {
            DrabetiaVoxHeader header = new DrabetiaVoxHeader(stream);
            IntPtr ptr = IntPtr.Zero;

            try
            {
                byte[] fileStreamBytes = new byte[DrabetiaVoxHeaderSize];
                int bytesRead = stream.Read(fileStreamBytes, 0, DrabetiaVoxHeaderSize);

                if (DrabetiaVoxHeaderSize != bytesRead)
                {
                    throw new InvalidOperationException("Invalid header length");
                }

                // Each section is copied through an unmanaged buffer of one record's size and
                // marshalled into the struct. Each buffer is freed before the next is allocated,
                // and the finally block frees whichever one is left.
                ptr = Marshal.AllocHGlobal(HeaderByteSize);

                Marshal.Copy(fileStreamBytes, 0, ptr, HeaderByteSize);
                header._audioHeader = (Header)Marshal.PtrToStructure(ptr, typeof(Header));
                Marshal.FreeHGlobal(ptr);

                ptr = Marshal.AllocHGlobal(SegmentByteSize);
                for (int i = 0; i < MaxSegments; i++)
                {
                    // Offsets follow the fixed layout: segment 2 starts at 68 + 20*2 = 108,
                    // audiomark 2 at 68 + 10000 + 24 = 10092, and userfields begin at 10668.
                    int offset = (HeaderByteSize) + ((SegmentByteSize) * i);
                    Marshal.Copy(fileStreamBytes, offset, ptr, SegmentByteSize);
                    header._segments[i] = (Segment)Marshal.PtrToStructure(ptr, typeof(Segment));
                }

                Marshal.FreeHGlobal(ptr);

                ptr = Marshal.AllocHGlobal(AudiomarkByteSize);
                for (int i = 0; i < MaxAudiomarks; i++)
                {
                    int offset = (HeaderByteSize) + ((SegmentByteSize) * MaxSegments) + ((AudiomarkByteSize) * i);
                    Marshal.Copy(fileStreamBytes, offset, ptr, AudiomarkByteSize);
                    header._audiomarks[i] = (Audiomark)Marshal.PtrToStructure(ptr, typeof(Audiomark));
                }

                Marshal.FreeHGlobal(ptr);

                ptr = Marshal.AllocHGlobal(UserfieldByteSize);
                for (int i = 0; i < MaxUserfields; i++)
                {
                    int offset = (HeaderByteSize) + ((SegmentByteSize) * MaxSegments) + ((AudiomarkByteSize) * MaxAudiomarks) + ((UserfieldByteSize) * i);
                    Marshal.Copy(fileStreamBytes, offset, ptr, UserfieldByteSize);
                    header._userFields[i] = (Userfield)Marshal.PtrToStructure(ptr, typeof(Userfield));
                }
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }

            // The format is rebuilt from the identifier in entry 499, and the stored key is
            // applied to it when the encrypted flag is set, so reading depends on WriteHeader's
            // use of that entry.
            int encId = header.EncodingIdentifier;
            header._waveFormat = DrabetiaVoxFormat.DrabetiaVoxFormatEncoding(encId);

            if (header.Encrypted)
            {
                header.HeaderEncryption.SetEncryptionKey(header.EncryptionKey.ToString(), EncryptionType.DrabetiaVoxEncryptionStandard);
            }

            return header;
        }

        /// <summary>
        /// Writes the whole in-memory block back at startPosition and restores the stream position,
        /// so it can be called between audio reads or writes. First it records how far into the
        /// current segment the stream is, unless a userfield is active or the current segment is
        /// the last one. In a fresh header both ids are -1, so this step is skipped.
        /// </summary>
        public void FlushHeader()
        {
            if (CurrentSegmentId != LastSegmentId && CurrentUserfieldId < 0)
            {
                // Example: a current segment starting at byte 20000 with the stream at 21500
                // stores an offset of 1500.
                CurrentSegmentOffset = (int)(_dataStream.Position - CurrentSegment.StartLocation);
            }

            // copy the header structure into a byte array
            IntPtr ptr = IntPtr.Zero;
            try
            {
                byte[] buffer = new byte[DrabetiaVoxHeaderSize];
                // The unmanaged buffer is sized for the whole block, but each record is marshalled
                // into its start and copied to its own offset in buffer, matching ReadHeader's
                // layout.
                ptr = Marshal.AllocHGlobal(DrabetiaVoxHeaderSize);

                Marshal.StructureToPtr(_audioHeader, ptr, false);
                Marshal.Copy(ptr, buffer, 0, HeaderByteSize);

                for (int i = 0; i < MaxSegments; i++)
                {
                    int offset = (HeaderByteSize) + ((SegmentByteSize) * i);
                    Marshal.StructureToPtr(_segments[i], ptr, false);
                    Marshal.Copy(ptr, buffer, offset, SegmentByteSize);
                }

                for (int i = 0; i < MaxAudiomarks; i++)
                {
                    int offset = (HeaderByteSize) + ((SegmentByteSize) * MaxSegments) + ((AudiomarkByteSize) * i);
                    Marshal.StructureToPtr(_audiomarks[i], ptr, false);
                    Marshal.Copy(ptr, buffer, offset, AudiomarkByteSize);
                }

                for (int i = 0; i < MaxUserfields; i++)
                {
                    int offset = (HeaderByteSize) + ((SegmentByteSize) * MaxSegments) + ((AudiomarkByteSize) * MaxAudiomarks) + ((UserfieldByteSize) * i);
                    Marshal.StructureToPtr(_userFields[i], ptr, false);
                    Marshal.Copy(ptr, buffer, offset, UserfieldByteSize);
                }

                try
                {
                    // Saving and restoring Position keeps the caller's audio cursor where it was;
                    // this requires a seekable stream.
                    long currentPosition = _dataStream.Position;

                    _dataStream.Position = startPosition;
                    _dataStream.Write(buffer, 0, buffer.Length);
                    _dataStream.Position = currentPosition;
                }
                catch (ObjectDisposedException objDispEx) {
                    Logger.Error(objDispEx, "Failed to write to stream");
                }
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }

        /// <summary>
        /// The metadata properties here all live in entry 499: EncodingIdentifier in
        /// PreviousSegment, EncryptedMisc in StartLocation, Encrypted in RelativePosition (-2 means
        /// true), EncryptionKey in ByteLength and Password in NextSegment. They are saved with the
        /// segment table, which is why that entry is kept out of the free chain.
        /// </summary>
        public int EncodingIdentifier
        {
            get { return _segments[MaxSegments - 1].PreviousSegment; }
            set { _segments[MaxSegments - 1].PreviousSegment = value; }
        }

        /// <summary>
        /// Returns the live array, so edits made through element access change the index itself.
        /// </summary>
        public  Segment[] Segments
        {
            get { return _segments; }
        }

        public Audiomark[] Audiomarks
        {
            get { return _audiomarks; }
        }

        public Userfield[] UserFields
        {
            get { return _userFields; }
        }

        /// <summary>
        /// Segment is a struct, so these properties return copies; changing a field of the result
        /// has no effect until it is assigned back through the setter. An id of -1 makes the array
        /// index throw IndexOutOfRangeException.
        /// </summary>
        public Segment CurrentSegment
        {
            get { return _segments[CurrentSegmentId]; }
            set { _segments[CurrentSegmentId] = value; }
        }

        public  Segment FirstSegment
        {
            get { return _segments[FirstSegmentId]; }
            set { _segments[FirstSegmentId] = value; }
        }

        public  Segment LastSegment
        {
            get { return _segments[LastSegmentId]; }
            set { _segments[LastSegmentId] = value; }
        }

        public int EncryptedMisc
        {
            //  encrypted_dwMisc
            get {
                return _segments[MaxSegments - 1].StartLocation;
            }
            set {
                _segments[MaxSegments - 1].StartLocation = value;
            }
        }

        /// <summary>
        /// Any stored value other than exactly -2 reads as not encrypted.
        /// </summary>
        public bool Encrypted
        {
            get { return (_segments[MaxSegments - 1].RelativePosition == -2); }
            set
            {
                // mark if encrypted
                _segments[MaxSegments - 1].RelativePosition = value ? -2 : 0;
            }
        }

        public int EncryptionKey
        {
            get { return _segments[MaxSegments - 1].ByteLength; }
            set
            {
                _segments[MaxSegments - 1].ByteLength = value;
            }
        }

        /// <summary>
        /// Block and deletion properties pass straight through to the Header record, so FlushHeader
        /// saves them with no further bookkeeping.
        /// </summary>
        public int BlockStartSegment
        {
            get { return _audioHeader.BlockStartSegment; }
            set
            {
                _audioHeader.BlockStartSegment = value;
            }
        }

        public int BlockStartOffset
        {
            get { return _audioHeader.BlockStartOffset; }
            set { _audioHeader.BlockStartOffset = value; }
        }

        public int BlockEndSegment
        {
            get { return _audioHeader.BlockEndSegment; }
            set { _audioHeader.BlockEndSegment = value; }
        }

        public int BlockEndOffset
        {
            get { return _audioHeader.BlockEndOffset; }
            set { _audioHeader.BlockEndOffset = value; }
        }

        public int DeletedStartSegment
        {
            get { return _audioHeader.DeletedStartSegment; }
            set
            {
                _audioHeader.DeletedStartSegment = value;
            }
        }

        public int DeletedEndSegment
        {
            get { return _audioHeader.DeletedEndSegment; }
            set { _audioHeader.DeletedEndSegment = value; }
        }

        public int DeletedBytes
        {
            get { return _audioHeader.DeletedBytes; }
            set { _audioHeader.DeletedBytes = value; }
        }

        public int FirstSegmentId
        {
            set { _audioHeader.FirstSegmentId = value; }
            get { return _audioHeader.FirstSegmentId; }
        }

        public int LastSegmentId
        {
            set { _audioHeader.LastSegmentId = value; }
            get { return _audioHeader.LastSegmentId; }
        }

        /// <summary>
        /// Maps to the Header field named CurrentSegment; the CurrentSegment property above returns
        /// the segment entry at this index, not the index.
        /// </summary>
        public int CurrentSegmentId
        {
            set { _audioHeader.CurrentSegment = value; }
            get { return _audioHeader.CurrentSegment; }
        }

        /// <summary>
        /// FlushHeader recomputes this from the stream position, so a value set here can be
        /// replaced on the next flush.
        /// </summary>
        public int CurrentSegmentOffset
        {
            set { _audioHeader.CurrentSegmentOffset = value; }
            get { return _audioHeader.CurrentSegmentOffset; }
        }

        public int FirstFreeSegment
        {
            set { _audioHeader.FirstFreeSegment = value; }
            get { return _audioHeader.FirstFreeSegment; }
        }

        public int TotalAudioByteLength
        {
            set { _audioHeader.TotalAudioByteLength = value; }
            get { return _audioHeader.TotalAudioByteLength; }
        }

        public int TotalFileLength
        {
            set { _audioHeader.TotalFileLength = value; }
            get { return _audioHeader.TotalFileLength; }
        }

        public int FirstAudiomark
        {
            set { _audioHeader.FirstAudiomark = value; }
            get { return _audioHeader.FirstAudiomark; }
        }

        public int LastAudiomark
        {
            set { _audioHeader.LastAudiomark = value; }
            get { return _audioHeader.LastAudiomark; }
        }

        public int FirstFreeAudiomark
        {
            set { _audioHeader.FirstFreeAudiomark = value; }
            get { return _audioHeader.FirstFreeAudiomark; }
        }
        

        /// <summary>
        /// userField must be 0 to 9; other values throw IndexOutOfRangeException.
        /// </summary>
        public int VoiceUserfieldBytes(int userField)
        {
            return _userFields[userField].Length; // header_VoiceUserfieldBytes
        }

        /// <summary>
        /// currentUserfield and currentUserfieldPosition live only in memory and are not part of
        /// the saved block. The value -1 means no userfield is active, which lets FlushHeader
        /// update the segment offset.
        /// </summary>
        private int currentUserfield = -1;

        public int CurrentUserfieldId
        {
            get { return currentUserfield; }
            set { currentUserfield = value; }
        }

        /// <summary>
        /// Reads and writes the Length of the active userfield, so CurrentUserfieldId must be 0 to
        /// 9 first; the setter truncates the long to int.
        /// </summary>
        public long CurrentUserfieldLength
        {
            set { _userFields[CurrentUserfieldId].Length = (int)value; }
            get { return _userFields[CurrentUserfieldId].Length; }
        }

        private long currentUserfieldPosition;

        public long CurrentUserfieldPosition
        {
            get { return currentUserfieldPosition; }
            set { currentUserfieldPosition = value; }
        }

        public int Password
        {
            get { return _segments[MaxSegments - 1].NextSegment;  }
            set
            {
                // set data file encryption password
                _segments[MaxSegments - 1].NextSegment = value;
            }
        }

        /// <summary>
        /// Sums Length over all ten userfields; entries still unused since WriteHeader add 0.
        /// </summary>
        public int TotalVoiceUserfieldBytes
        {
            get
            {
                int totalBytes = 0;

                for (int i = 0; i < MaxUserfields; i++)
                {
                    totalBytes += _userFields[i].Length;
                }

                return totalBytes;

            }
        }

        /// <summary>
        /// Cursor position measured across segments: the current segment's RelativePosition plus
        /// the offset inside it, for example 8000 + 1200 = 9200. Returns 0 when there is no current
        /// segment.
        /// </summary>
        public int CurrentSegmentRelativePositionOffset
        {
            get
            {
                if (_audioHeader.CurrentSegment == NullSegmentEntry) {
                    return 0;
                }

                return _segments[_audioHeader.CurrentSegment].RelativePosition + CurrentSegmentOffset;
            }
        }
    }
}
