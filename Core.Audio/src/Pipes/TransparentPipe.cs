using System;
using System.IO;
using System.Linq;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// A transparent AudioPipe to inherit from which only does pass through read/write support
    /// </summary>
    public abstract class TransparentPipe : AudioPipe
    {
        /// <summary>
        /// Set only by InnerPipeStreamTo, to the target format.
        /// </summary>
        private WaveFormat _streamFormat;
        private bool _disposed = false;

        protected TransparentPipe() { }

        protected TransparentPipe(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            this.PipeStreamTo(subStream, sourceformat, targetformat);
        }

        public override WaveFormat StreamFormat { get { return _streamFormat; } }

        /// <summary>
        /// The playback length of the resulting data in bytes
        /// </summary>
        public override long Length
        {
            get { return this.SubStream.Length; }
        }

        /// <summary>
        /// Position in playback bytes
        /// </summary>
        public override long Position
        {
            get
            {
                return this.SubStream.Position;
            }
            set
            {
                this.SubStream.Position = value;
            }
        }

        /// <summary>
        /// Recomputed in PipeStreamTo from the stream format, e.g. 16-bit gives 2 and 8-bit gives
        /// 1.
        /// </summary>
        protected int sampleByteSize = 2;

        /// <summary>
        /// Defaults the target format to the source format, calls InnerPipeStreamTo and updates the sample byte size
        /// </summary>
        /// <param name="subStream">Sub Stream</param>
        /// <param name="sourceformat">Source Format</param>
        /// <param name="targetformat">Target Format or null</param>
        public sealed override void PipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            if (targetformat == null) targetformat = sourceformat;
            InnerPipeStreamTo(subStream, sourceformat, targetformat);
            // Overrides of InnerPipeStreamTo must call the base version, or _streamFormat is still
            // null here.
            sampleByteSize = _streamFormat.BitsPerSample / 8;
        }

        /// <summary>
        /// Sets the AudioPipe.SubStream and the stream format
        /// </summary>
        /// <param name="subStream">Sub Stream</param>
        /// <param name="sourceformat">Source Format</param>
        /// <param name="targetformat">Target Format or null</param>
        protected virtual void InnerPipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            SubStream = subStream;
            // The reported format is the target, so a subclass that passes a different target
            // changes what later stages see.
            _streamFormat = targetformat;
        }

        #region Read/Write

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

        public override void Flush()
        {
            SubStream.Flush();
        }

        /// <summary>
        /// The count is forwarded to Stream.Read as a byte count.
        /// </summary>
        public override int Read(byte[] destBuffer, int offset, int sampleCount)
        {
            return SubStream.Read(destBuffer, offset, sampleCount);
        }
        [Obsolete("Use Write instead")]
        public void WriteData(byte[] data, int offset, int count)
        {
            Write(data, offset, count);
        }

        public override void Write(byte[] data, int offset, int count)
        {
            SubStream.Write(data, offset, count);
        }
        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {

            if (!_disposed)
            {
                _disposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
