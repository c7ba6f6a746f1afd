using Core.Audio.Formats;
using Core.Audio.Pipes;

namespace Core.Audio.Containers
{
    using System;
    using System.IO;

    /// <summary>
    /// Sound data container for storing data on disk or memory
    /// </summary>
    /// <seealso cref="Core.Audio.Pipes.AudioPipe" />
    public abstract class AudioContainer : AudioPipe
    {
        /// <summary>
        /// Shared by position changes, reads and writes so the cursor is not moved between a seek
        /// and the transfer that depends on it.
        /// </summary>
        protected readonly object AudioCursorLock = new object();

        /// <summary>
        /// Connects to a source stream and initiallizes with the specified streamformat
        /// </summary>
        /// <param name="subStream">Sucbstream is source data of the stream</param>
        /// <param name="sourceformat">Streamformat ot use as audio data</param>
        public abstract void PipeStreamTo(Stream subStream, WaveFormat sourceformat);


        public virtual void Initialize(string fileName, WaveFormat streamFormat = null)
        {            
            Stream subStream;
            // With no format the file is expected to exist; a read-only file is opened for reading
            // only, any other for read and write.
            if (streamFormat == null)
            {
                var info = new FileInfo(fileName);

                subStream = info.IsReadOnly
                                ? new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)
                                : new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite,
                                                 FileShare.ReadWrite);
            }
            else
            {
                subStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            }

            // OwnSubStream is set after the inner Initialize, which resets it to false, so only
            // file streams opened here are owned.
            Initialize(subStream, streamFormat);

            OwnSubStream = true;
        }

        public virtual void Initialize(Stream subStream, WaveFormat streamFormat = null)
        {
            OwnSubStream = false;
            PipeStreamTo(subStream, streamFormat);
        }

        /// <summary>
        /// Connect two streams that differ in audioformat
        /// </summary>
        /// <param name="subStream">The source stream to link to</param>
        /// <param name="sourceformat">The stream's audioformat to convert from</param>
        /// <param name="targetformat">The format to convert to</param>
        public override void PipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            // The target format is ignored; the container stores data in the source format only.
            PipeStreamTo(subStream, sourceformat);
        }

        /// <summary>
        /// Sets the position of the cursor
        /// </summary>
        /// <param name="offset">Number of bytes to offset from origin</param>
        /// <param name="origin">Position from where to begin searching</param>
        /// <returns>the resulting position</returns>
        public override long Seek(long offset, SeekOrigin origin)
        {
            // Position setters take the same lock again, which a Monitor allows on the same
            // thread.
            lock (AudioCursorLock)
            {
                switch (origin)
                {
                    case SeekOrigin.Begin:
                        Position = offset;
                        break;
                    case SeekOrigin.Current:
                        Position = Position + offset;
                        break;
                    default: //seek from end
                        // Negative offsets from the end move back; the Position setter clamps
                        // values past the end.
                        Position = Length + offset;
                        break;
                }

                return Position;
            }
        }

        /// <summary>
        /// Sets the length of the audio stream
        /// </summary>
        /// <param name="length">Length to set</param>
        /// <exception cref="System.NotSupportedException"></exception>
        public override void SetLength(long length)
        {
            throw new NotSupportedException("Can't set length of a WaveFormatString");
        }
    }
}
