/*
 * Stores audio in RIFF WAVE files. WavContainer keeps a WavHeader that is either parsed from the
 * sub-stream or freshly written to it, and maps Position and Length onto that header's data chunk.
 * Writes grow the data chunk length in memory only, and the header on disk is rewritten after
 * writes pause for a while, on Flush, or on Dispose, so the sizes on disk can lag between those
 * points. The header, the sub-stream cursor and the background flush are all guarded by
 * AudioCursorLock.
 */
using Core.Audio.Formats;

namespace Core.Audio.Containers
{
    using System;
    using System.IO;
    using System.Threading;
    using Extensibility;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    internal sealed class WavContainerAttribute : AudioContainerAttribute
    {
        public override string Extension
        {
            get
            {
                return "Wav";
            }
        }

        public override string Description
        {
            get
            {
                return "Wave Audio for Windows";                
            }
        }

        public override AudioContainer FactoryAudioContainerInstance()
        {
            return new WavContainer();
        }
    }

    [WavContainer]
    public class WavContainer : AudioContainer
    {
        private WavHeader _wavHeader;
        /// <summary>
        /// Quiet period in milliseconds that has to pass after the last write before the background
        /// thread rewrites the header.
        /// </summary>
        private const int IdleThreadHold = 500;
        /// <summary>
        /// Holds 1 while a background flush thread is pending, so that FlushHeaderOnIdle starts at
        /// most one such thread at a time.
        /// </summary>
        private int _waitingForIdle;
        private int _idlePendingTime;
        private Thread _waitForIdleThread;
        protected bool disposed;

        public override WaveFormat StreamFormat
        {
            get { return _wavHeader.HeaderFormat; }
        }

        public override long Length
        {
            get { return _wavHeader.DataChunkLength; }
        }

        public override long Position
        {
            get
            {
                return SubStream.Position - _wavHeader.DataChunkStartLocation;
            }
            set
            {
                lock (AudioCursorLock)
                {
                    // Clamps to the data length and then aligns down, so a seek past the end lands
                    // on the last whole block; adding the header's data start turns the result
                    // into a file offset.
                    value = Math.Min(value, Length);
                    value -= value % StreamFormat.BlockAlign;
                    SubStream.Position = value + _wavHeader.DataChunkStartLocation;
                }
            }
        }

        public override bool CanRead
        {
            get { return SubStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return SubStream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return SubStream.CanWrite; }
        }

        public WavContainer() { }

        public sealed override void PipeStreamTo(Stream subStream, WaveFormat streamFormat)
        {
            SubStream = subStream;
            // A null format means an existing file is opened and parsed; otherwise a new header is
            // written at the current stream position, over whatever bytes are there.
            _wavHeader = streamFormat == null ? WavHeader.ReadHeader(subStream) : WavHeader.WriteHeader(subStream, streamFormat);
            Position = 0;
        }

        public override void Flush()
        {
            ForceFlushHeader();
            SubStream.Flush();
        }

        public override int Read(byte[] array, int offset, int count)
        {
            count -= count % StreamFormat.BlockAlign;
            // Limits the read to what is left of the data chunk, so chunks stored after the audio
            // are never returned as samples.
            if (Position + count > _wavHeader.DataChunkLength)
                count = (int)Math.Max(0, _wavHeader.DataChunkLength - Position);
            return SubStream.Read(array, offset, count);
        }

        public override void Write(byte[] data, int offset, int count)
        {
            lock (AudioCursorLock)
            {
                // Only growth of the stream is added to the data length, so writing over existing
                // bytes leaves it unchanged. For example, writing 100 bytes that start 40 bytes
                // before the end adds 60.
                var before = SubStream.Length;
                SubStream.Write(data, offset, count);
                _wavHeader.DataChunkLength += (int)(SubStream.Length - before);
            }

            FlushHeaderOnIdle();
        }

        private void FlushHeaderOnIdle()
        {
            // Each call restarts the quiet period, and a thread that is already running keeps
            // sleeping as long as new writes keep refilling it.
            Interlocked.Exchange(ref _idlePendingTime, IdleThreadHold);
            if (Interlocked.Exchange(ref _waitingForIdle, 1) == 1) return;
            _waitForIdleThread = new Thread(() =>
                                                {
                                                    // The exchange sleeps for the pending time and
                                                    // resets it to zero in one step, so a write made
                                                    // during the sleep sets it back to 500 and causes
                                                    // another sleep; the header is flushed only after a
                                                    // full quiet interval.
                                                    while (_idlePendingTime > 0)
                                                    {
                                                        Thread.Sleep(Interlocked.Exchange(ref _idlePendingTime, 0));
                                                    }

                                                    lock (AudioCursorLock)
                                                    {
                                                        _wavHeader.FlushHeader();
                                                    }
                                                    // Clearing the flag last lets the next write start a
                                                    // fresh thread.
                                                    Interlocked.Exchange(ref _waitingForIdle, 0);
                                                });
            _waitForIdleThread.Start();
        }

        private void ForceFlushHeader()
        {
            // Refills the pending time, so a running background thread waits another full interval
            // instead of flushing again right after this call.
            Interlocked.Exchange(ref _idlePendingTime, IdleThreadHold);
            lock (AudioCursorLock)
            {
                _wavHeader.FlushHeader();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (SubStream != null)
                    {
                        // The background thread is stopped before the final header write and
                        // before the sub-stream is closed.
                        if (_waitForIdleThread != null)
                        {
                            _waitForIdleThread.Abort();
                            _waitForIdleThread = null;
                        }
                        // The header is rewritten only when the stream is writable, because the
                        // updated sizes cannot be stored in a read-only file.
                        if (CanWrite)
                            ForceFlushHeader();
                        if (OwnSubStream)
                        {
                            if (CanWrite)
                                SubStream.Flush();
                            SubStream.Close();
                            SubStream.Dispose();
                        }
                        SubStream = null;
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
