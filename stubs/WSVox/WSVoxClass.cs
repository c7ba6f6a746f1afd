// Stand-in for the MelteMex WSVox COM audio player (CLSID F160333F-297B-4B44-BB9E-0DF832371892).
// There is no sound card here: the player produces no sound. It opens a job's .vox, takes the
// sound's length from the header, keeps the position at the requested speed while playing, winds
// and repositions, keeps the header's bookmarks and raises Notify(203) at the end of play from its
// event thread, as the client expects. The sound data is taken as 4000 bytes a second (Dialogic
// ADPCM at 8 kHz), so one data byte is one position unit (4 per millisecond).
namespace MelteMex
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;

    [ComVisible(true)]
    [Guid("F160333F-297B-4B44-BB9E-0DF832371892")]
    [ProgId("MelteMex.WSVox")]
    [ClassInterface(ClassInterfaceType.None)]
    public class WSVoxClass : WSVox
    {
        // Open's results: 0 is success (the client's VOXErrors.E_NONE).
        private const int ErrorNone = 0;
        private const int ErrorCannotOpenFile = 1;
        private const int ErrorNotAVoxFile = 2;

        // Notify numbers: 203 is the end of play.
        private const int NotifyEndOfPlay = 203;

        // Mode numbers, as the client's AudioStates counts them.
        private const int ModeStopped = 1;
        private const int ModePlaying = 2;
        private const int ModeClosed = 4;

        // Layout of the 10,748-byte header: 17 ints, 500 segments of 5 ints, 50 bookmarks of
        // 3 ints, 10 user fields of 2 ints.
        private const int HeaderLength = 10748;
        private const int TotVoiceLenOffset = 48;
        private const int FirstBookMarkOffset = 56;
        private const int SegmentsOffset = 68;
        private const int SegmentSize = 20;
        private const int MaxSegments = 500;
        private const int BookmarksOffset = SegmentsOffset + MaxSegments * SegmentSize;
        private const int MaxBookmarks = 50;
        private const int BytesPerSecond = 4000;

        private readonly object sync = new object();
        private readonly Stopwatch clock = new Stopwatch();
        private string fileName;
        private byte[] header;
        private int length;
        private int mode = ModeClosed;
        private int playStartPosition;
        private int speedPercent = 100;
        private int blockStart = -1;
        private int blockEnd = -1;
        private int cutLength;
        private bool userFieldsOpen;
        private bool bookmarksChanged;
        private Thread eventThread;

        public event _IWSVoxEvents_NotifyEventHandler Notify;

        public event _IWSVoxEvents_PositionChangedEventHandler PositionChanged;

        public AuthorOrTypist AuthorOrTypist { get; set; }

        public int EnableNotify { get; set; }

        public int Volume { get; set; }

        public int AverageBytesPerSec
        {
            get { return BytesPerSecond; }
        }

        public int Length
        {
            get { lock (sync) return length; }
        }

        public int Mode
        {
            get { lock (sync) { UpdatePlay(); return mode; } }
        }

        public int Position
        {
            get { lock (sync) return UpdatePlay(); }
        }

        public void StartEventThread()
        {
            if (eventThread != null) return;
            eventThread = new Thread(EventLoop) { IsBackground = true, Name = "WSVox events" };
            eventThread.Start();
        }

        public int Open(string fileName, int mode, int options)
        {
            byte[] read;
            try
            {
                using (var stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    read = new byte[HeaderLength];
                    if (stream.Read(read, 0, HeaderLength) < HeaderLength) return ErrorNotAVoxFile;
                }
            }
            catch (IOException)
            {
                return ErrorCannotOpenFile;
            }
            catch (UnauthorizedAccessException)
            {
                return ErrorCannotOpenFile;
            }
            lock (sync)
            {
                this.fileName = fileName;
                header = read;
                length = Math.Max(0, ReadInt(TotVoiceLenOffset));
                playStartPosition = 0;
                clock.Reset();
                blockStart = blockEnd = -1;
                cutLength = 0;
                this.mode = ModeStopped;
            }
            return ErrorNone;
        }

        public void Close(CloseFlag closeFlag)
        {
            lock (sync)
            {
                if (header == null) return;
                // The typist's player closes with wsCancel (no recording to keep); bookmarks it set
                // or cleared are written back all the same.
                if (closeFlag == CloseFlag.wsUpdate || bookmarksChanged)
                {
                    // Only the header's bookmark chain is the player's to write back.
                    using (var stream = File.Open(fileName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                    {
                        stream.Seek(FirstBookMarkOffset, SeekOrigin.Begin);
                        stream.Write(header, FirstBookMarkOffset, 12);
                        stream.Seek(BookmarksOffset, SeekOrigin.Begin);
                        stream.Write(header, BookmarksOffset, MaxBookmarks * 12);
                    }
                }
                bookmarksChanged = false;
                clock.Reset();
                header = null;
                fileName = null;
                length = 0;
                playStartPosition = 0;
                mode = ModeClosed;
            }
        }

        public void Play(short speedPercent)
        {
            lock (sync)
            {
                if (mode != ModeStopped) return;
                this.speedPercent = speedPercent > 0 ? speedPercent : 100;
                clock.Restart();
                mode = ModePlaying;
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                if (mode != ModePlaying) return;
                playStartPosition = UpdatePlay();
                clock.Reset();
                mode = ModeStopped;
            }
        }

        public void Reposition(int position)
        {
            lock (sync)
            {
                if (header == null) return;
                playStartPosition = Math.Max(0, Math.Min(position, length));
                if (mode == ModePlaying) clock.Restart();
            }
        }

        public void PlayUserField(short field)
        {
            // -1 opens all user fields and -2 closes them.
            if (field == -1) userFieldsOpen = true;
            if (field == -2) userFieldsOpen = false;
        }

        public int BookMarkFirst
        {
            get { lock (sync) return header == null ? -1 : ReadInt(FirstBookMarkOffset); }
        }

        public int this[int bookmark]
        {
            get
            {
                lock (sync)
                {
                    if (header == null || bookmark < 0 || bookmark >= MaxBookmarks) return -1;
                    return ReadInt(BookmarkField(bookmark, 0));
                }
            }
        }

        public int get_BookMarkNext(int bookmark)
        {
            lock (sync)
            {
                if (header == null || bookmark < 0 || bookmark >= MaxBookmarks) return -1;
                return ReadInt(BookmarkField(bookmark, 2));
            }
        }

        public int get_BookMarkRelPos(int segment)
        {
            lock (sync)
            {
                if (header == null || segment < 0 || segment >= MaxSegments) return 0;
                return ReadInt(SegmentField(segment, 2));
            }
        }

        public int get_BookMarkOffset(int bookmark)
        {
            lock (sync)
            {
                if (header == null || bookmark < 0 || bookmark >= MaxBookmarks) return -1;
                return ReadInt(BookmarkField(bookmark, 1));
            }
        }

        /// <summary>
        /// Puts a bookmark at the current position: the first free slot is taken and linked at
        /// the end of the bookmark chain.
        /// </summary>
        public void BookMarkSet()
        {
            lock (sync)
            {
                if (header == null) return;
                int free = ReadInt(FirstBookMarkOffset + 8);
                if (free < 0 || free >= MaxBookmarks) return;
                int position = UpdatePlay();

                // The segment that holds the position: the last one starting at or before it.
                int segment = ReadInt(28), found = segment, guard = 0;
                while (segment >= 0 && segment < MaxSegments && guard++ < MaxSegments)
                {
                    if (ReadInt(SegmentField(segment, 2)) <= position) found = segment;
                    if (segment == ReadInt(32)) break;
                    segment = ReadInt(SegmentField(segment, 3));
                }
                int offset = found >= 0 && found < MaxSegments ? position - ReadInt(SegmentField(found, 2)) : position;

                WriteInt(FirstBookMarkOffset + 8, ReadInt(BookmarkField(free, 2)));
                WriteInt(BookmarkField(free, 0), found);
                WriteInt(BookmarkField(free, 1), offset);
                WriteInt(BookmarkField(free, 2), -1);
                int last = ReadInt(FirstBookMarkOffset + 4);
                if (last >= 0 && last < MaxBookmarks) WriteInt(BookmarkField(last, 2), free);
                else WriteInt(FirstBookMarkOffset, free);
                WriteInt(FirstBookMarkOffset + 4, free);
                bookmarksChanged = true;
            }
        }

        public void BookMarksClear()
        {
            lock (sync)
            {
                if (header == null) return;
                for (int i = 0; i < MaxBookmarks; i++)
                {
                    WriteInt(BookmarkField(i, 0), -1);
                    WriteInt(BookmarkField(i, 1), 0);
                    WriteInt(BookmarkField(i, 2), i < MaxBookmarks - 1 ? i + 1 : -1);
                }
                WriteInt(FirstBookMarkOffset, -1);
                WriteInt(FirstBookMarkOffset + 4, -1);
                WriteInt(FirstBookMarkOffset + 8, 0);
                bookmarksChanged = true;
            }
        }

        public void BlockMark(BlockMarkFlag flag)
        {
            lock (sync)
            {
                if (flag == BlockMarkFlag.wsBlockStart) blockStart = UpdatePlay();
                else blockEnd = UpdatePlay();
            }
        }

        /// <summary>Cuts the marked block: the sound gets shorter by its length.</summary>
        public void BlockDelete()
        {
            lock (sync)
            {
                if (blockStart < 0 || blockEnd <= blockStart) return;
                cutLength = Math.Min(blockEnd, length) - blockStart;
                length -= cutLength;
                playStartPosition = blockStart;
                if (mode == ModePlaying) clock.Restart();
                blockStart = blockEnd = -1;
            }
        }

        /// <summary>Pastes the last cut block at the position: the sound gets longer by its length.</summary>
        public void BlockInsert()
        {
            lock (sync)
            {
                if (header == null) return;
                length += cutLength;
            }
        }

        public void BlockClear()
        {
            lock (sync)
            {
                blockStart = blockEnd = -1;
            }
        }

        /// <summary>
        /// The position now; a play that has reached the end stops there. Called under the lock.
        /// </summary>
        private int UpdatePlay()
        {
            if (mode != ModePlaying) return playStartPosition;
            long played = clock.ElapsedMilliseconds * 4L * speedPercent / 100;
            long position = playStartPosition + played;
            if (position < length) return (int)position;
            playStartPosition = length;
            clock.Reset();
            mode = ModeStopped;
            return length;
        }

        private void EventLoop()
        {
            bool wasPlaying = false;
            while (true)
            {
                Thread.Sleep(50);
                bool playing;
                lock (sync)
                {
                    UpdatePlay();
                    playing = mode == ModePlaying;
                }
                if (playing)
                {
                    var positionChanged = PositionChanged;
                    if (positionChanged != null) positionChanged(0); // no sound, so no peak
                }
                else if (wasPlaying && Position >= Length && Length > 0)
                {
                    var notify = Notify;
                    if (notify != null && EnableNotify != 0) notify(NotifyEndOfPlay);
                }
                wasPlaying = playing;
            }
        }

        private static int SegmentField(int segment, int field)
        {
            return SegmentsOffset + segment * SegmentSize + field * 4;
        }

        private static int BookmarkField(int bookmark, int field)
        {
            return BookmarksOffset + bookmark * 12 + field * 4;
        }

        private int ReadInt(int offset)
        {
            return BitConverter.ToInt32(header, offset);
        }

        private void WriteInt(int offset, int value)
        {
            Array.Copy(BitConverter.GetBytes(value), 0, header, offset, 4);
        }
    }
}
