/*
 * Treats a sub-stream as headerless audio. RawAudioContainer takes the sub-stream's bytes from its
 * position at PipeStreamTo time onward as samples in the supplied format, and its attribute
 * registers it with an empty extension and a factory. Length and Position are measured relative to
 * that starting offset, and seeks and reads are trimmed to whole blocks of the format's
 * BlockAlign. PipeStreamTo has to run before any other member, because it supplies the format, the
 * sub-stream and the offset that everything else uses.
 */
using Core.Audio.Formats;

namespace Core.Audio.Containers
{
    using System;
    using System.IO;
    using Extensibility;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    internal sealed class RawAudioContainerAttribute : AudioContainerAttribute
    {
        public override string Extension 
        { 
            get
            {
                return "";                
            }
        }

        public override string Description
        {
            get
            {
                return "Raw Audio Envelope";                
            }
        }

        public override AudioContainer FactoryAudioContainerInstance()
        {
            return new RawAudioContainer();
        }
    }

    /// <summary>
    /// RawFormatContainer is a Sound data container for storing data on disk or memory. also known as 'in place' audio.
    /// </summary>
    [RawAudioContainer]
    public class RawAudioContainer : AudioContainer
    {
        /// <summary>
        /// Format handed to PipeStreamTo; nothing is parsed from the stream to obtain it.
        /// </summary>
        WaveFormat _streamFormat;
        /// <summary>
        /// Sub-stream position at the time of piping. Every offset this container reports or
        /// accepts is shifted by it, so any bytes before it stay hidden from callers.
        /// </summary>
        long _initialPosition;
        protected bool disposed;

        public override WaveFormat StreamFormat 
        {
            get { return _streamFormat; }
        }

        public override long Length
        {
            get { return SubStream.Length - _initialPosition; }
        }

        public override long Position
        {
            get 
            {
                return SubStream.Position - _initialPosition;
            }
            set 
            {
                lock(AudioCursorLock)
                {
                    // Rounds down to a block boundary, then adds the starting offset and clamps to
                    // the sub-stream end. With BlockAlign 4 and a starting offset of 100, a value
                    // of 10 becomes 8, which gives sub-stream position 108.
                    value -= value % StreamFormat.BlockAlign;
                    value = Math.Min(value + _initialPosition, SubStream.Length);
                    SubStream.Position = value;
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

        public RawAudioContainer() { }

        public sealed override void PipeStreamTo(Stream subStream, WaveFormat streamFormat)
        {
            _streamFormat = streamFormat;
            SubStream = subStream;
            _initialPosition = subStream.Position;
        }

        public override void Flush()
        {
            SubStream.Flush();
        }

        public override int Read(byte[] array, int offset, int count)
        {
            // Asks the sub-stream only for whole blocks: with BlockAlign 4 a count of 10 becomes
            // 8, and a count below one block becomes 0.
            count -= count % StreamFormat.BlockAlign;
            return SubStream.Read(array, offset, count);
        }

        public override void Write(byte[] data, int offset, int count)
        {
            SubStream.Write(data, offset, count);
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (SubStream != null)
                    {
                        // The sub-stream is closed only when this container opened it itself
                        // through the file-name Initialize; a stream passed in by a caller is just
                        // released.
                        if (OwnSubStream) 
                        {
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
