using Core.Audio.Data;
using Core.Audio.Extensibility;

namespace Core.Audio.Containers
{
    using System;

    internal abstract class SegmentableAudioContainer : AudioContainer, IRecordModeEnabled
    {
        private int lastOverwriteSegmentCount;

        protected abstract long CurrentSegmentLength { get; }

        protected abstract long CurrentSegmentPosition { get; }

        protected abstract void InsertNewSegment();

        protected abstract void GotoNextSegment();

        protected abstract void IncrementAudioBytes(int count);

        protected abstract bool HasSegments();

        protected abstract bool IsCursorEndOfSegment();

        protected abstract int UpdateCurrentUserfieldSegment(bool setStartLocation);

        protected abstract void UpdateCurrentSegmentOffset(int offset);

        protected abstract int CurrentUserfieldStartLocation();

        public abstract int CurrentUserfieldId { get; set; }

        public abstract long CurrentUserfieldLength { get; set; }

        public abstract long CurrentUserfieldPosition { get; set; }

        protected abstract void SetStreamPosition();

        protected abstract bool IsEndOfAudio();

        protected abstract bool IsCursorEndOfStream();

        protected abstract int InnerRead(byte[] buffer, int offset, int count);

        protected abstract void InnerWrite(byte[] buffer, int offset, int count);

        /// <summary>
        /// Reads a sequence of bytes from the current stream
        /// </summary>
        /// <param name="buffer">destination</param>
        /// <param name="offset">Number of bytes to offset from origin</param>
        /// <param name="count">Number of bytes to copy</param>
        /// <seealso cref="System.IO.Stream.Read" />
        /// <returns>bytes read</returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            lock (AudioCursorLock)
            {
                // A non-negative userfield id routes all reads to the userfield rather than the
                // audio segments.
                if (CurrentUserfieldId >= 0)
                {
                    return ReadUserfield(buffer, offset, count);
                }

                SetStreamPosition();

                var totalReadCount = 0;    //how many bytes have been read?
                var bufferAvailableCount = count;    //how many bytes are available?
                var currentSegmentRead = 0;    //how many bytes have been read on the current segment?
                // Reads span segments; each pass reads at most the rest of the current segment and
                // stops when the end of audio is reached.
                while (totalReadCount < count)
                {
                    if (IsCursorEndOfSegment())
                    {
                        if (IsEndOfAudio())
                            break;
                        GotoNextSegment();
                        currentSegmentRead = 0;
                    }

                    // Remaining bytes in the current segment, e.g. length 1000 and position 600
                    // gives 400.
                    var currentposition = (int) (CurrentSegmentLength - CurrentSegmentPosition);
                    var byterecived = InnerRead(buffer, offset + totalReadCount,
                                                Math.Min(currentposition, bufferAvailableCount));
                    currentSegmentRead += byterecived;
                    totalReadCount += byterecived;
                    bufferAvailableCount -= byterecived;
                }

                // Only the count read in the last segment visited is applied, because moving to
                // the next segment resets it to zero.
                UpdateCurrentSegmentOffset(currentSegmentRead);
                SetStreamPosition();

                return totalReadCount;
            }
        }

        public int ReadUserfield(byte[] buffer, int offset, int count)
        {
            lock (AudioCursorLock)
            {
                var avalableBytes = (int) (CurrentUserfieldLength - CurrentUserfieldPosition);

                // The first read of a userfield seeks to its start; later reads continue from the
                // current stream position.
                if (CurrentUserfieldPosition == 0)
                    SubStream.Position = CurrentUserfieldStartLocation();

                var actualbytesRead = InnerRead(buffer, offset, Math.Min(avalableBytes, count));
                CurrentUserfieldPosition += actualbytesRead;
                return actualbytesRead;
            }
        }

        public void WriteUserfield(byte[] data, int offset, int count)
        {
            lock (AudioCursorLock)
            {
                // A zero length means this is the first write, so the segment start location is
                // recorded and the stream is moved to it.
                var userfieldStart = (CurrentUserfieldLength == 0);

                CurrentUserfieldLength += count;

                var userFieldStartLocation = UpdateCurrentUserfieldSegment(userfieldStart);

                if (userfieldStart)
                {
                    //seek to windows appropriate start location
                    SubStream.Position = userFieldStartLocation;
                }

                // Must run after the seek above so the first chunk lands at the userfield start.
                InnerWrite(data, offset, count);

                //update the amount of bytes recorded so far to the file
                IncrementAudioBytes(count);
            }
        }

        [Obsolete("Use Write instead")]
        public void WriteData(byte[] data, int offset, int count)
        {
            Write(data, offset, count);
        }

        public override void Write(byte[] data, int offset, int count)
        {
            lock (AudioCursorLock)
            {
                if (CurrentUserfieldId >= 0)
                {
                    WriteUserfield(data, offset, count);
                    return;
                }

                SetStreamPosition();

                // The first write into empty audio creates a segment so segment bookkeeping has a
                // target.
                if (!HasSegments())
                    InsertNewSegment();

                var segmentCount = count;
                if (RecordMode == InsertOverwriteMode.Overwrite)
                {
                    OverWrite(data, offset, count);
                    segmentCount = lastOverwriteSegmentCount;
                }
                else if (RecordMode == InsertOverwriteMode.Insert)
                {
                    InsertWrite(data, offset, count);
                }

                // Applied after either mode so the segment offset reflects the bytes written in the current segment.
                UpdateCurrentSegmentOffset(segmentCount);
                SetStreamPosition();
            }
        }

        /// <summary>
        /// Inserts new data after the current sound file cursor
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">byte to offset from the start</param>
        /// <param name="count">size of the data to be inserted in bytes</param>
        public void InsertWrite(byte[] data, int offset, int count)
        {
            lock (AudioCursorLock)
            {
                // Inserted data is always appended at the stream end; a new segment is expected to
                // move the cursor there, otherwise the write is refused.
                if (!IsCursorEndOfStream())
                {
                    InsertNewSegment();
                    if (!IsCursorEndOfStream())
                        throw new InvalidOperationException(
                            "Unable to append to the end of the stream, Inserting a New Segment did not result in the cursor being placed at the end of the stream");
                }

                InnerWrite(data, offset, count);

                //update the amount of bytes recorded so far to the file
                IncrementAudioBytes(count);
            }
        }

        /// <summary>
        /// Inserts new data after the current sound file cursor... assuming the inserted data length is the same as old data
        /// </summary>
        /// <param name="data">data to be written into the stream</param>
        /// <param name="offset">byte to offset from the start</param>
        /// <param name="count">size of the data to be written in bytes</param>
        public void OverWrite(byte[] data, int offset, int count)
        {
            lock (AudioCursorLock)
            {
                var bytestowrite = count;
                lastOverwriteSegmentCount = 0;

                // Writes across existing segments until the data is used up; past the last segment
                // the remainder is appended in one write.
                while (bytestowrite != 0)
                {
                    if (IsCursorEndOfSegment())
                    {
                        if (!IsEndOfAudio())
                        {
                            GotoNextSegment();
                            lastOverwriteSegmentCount = 0;
                        }
                        else
                        {
                            if (!IsCursorEndOfStream())
                            {
                                InsertNewSegment();
                                lastOverwriteSegmentCount = 0;
                                if (!IsCursorEndOfStream())
                                    throw new InvalidOperationException(
                                        "Unable to append to the end of the stream, Inserting a New Segment did not result in the cursor being placed at the end of the stream");
                            }
                        }
                    }

                    if (IsEndOfAudio())
                    {
                        // Appended bytes extend the audio, so they are counted; bytes overwritten
                        // inside segments are not.
                        InnerWrite(data, offset, bytestowrite);
                        IncrementAudioBytes(bytestowrite);
                        lastOverwriteSegmentCount += bytestowrite;
                        bytestowrite -= bytestowrite;
                    }
                    else
                    {
                        // Limits each pass to what is left of the current segment, e.g. 400 left
                        // and 1000 to write gives 400.
                        var currentbytes = (int) (CurrentSegmentLength - CurrentSegmentPosition);
                        var theseBytesToWite = Math.Min(currentbytes, bytestowrite);
                        InnerWrite(data, offset, theseBytesToWite);
                        offset += theseBytesToWite;
                        lastOverwriteSegmentCount += theseBytesToWite;
                        bytestowrite -= theseBytesToWite;
                    }
                }
            }
        }

        #region IRecordModeEnabled Members

        /// <summary>Specifies wether to insert or overwrite audio</summary>
        public InsertOverwriteMode RecordMode { get; set; }

        /// <summary>
        /// If Extensibility is enabled
        /// </summary>
        public bool ExtensibilityEnabled
        {
            get { return true; }
            set { }
        }

        #endregion
    }
}
