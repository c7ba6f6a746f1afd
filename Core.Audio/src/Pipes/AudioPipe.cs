using System;
using System.IO;
using Core.Audio.Extensibility;
using Core.Audio.Formats;
using Core.Audio.Streams;
using NAudio.Wave;
using WaveFormat = Core.Audio.Formats.WaveFormat;

namespace Core.Audio.Pipes
{
    public abstract class AudioPipe : Stream, IAudioStream
    {
        protected bool OwnSubStream;
        protected Stream SubStream;
        private bool _disposed;
        public abstract WaveFormat StreamFormat { get; }

        public abstract void PipeStreamTo(Stream subStream, WaveFormat sourceformat,
            WaveFormat targetformat);

        /// <summary>
        /// All seeking goes through Position, so each stage applies its own clamping and cache
        /// reset.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            if (origin == SeekOrigin.Begin)
                Position = offset;
            else if (origin == SeekOrigin.Current)
                Position = Position + offset;
            else
                Position = Length + offset;

            return Position;
        }

        public override void SetLength(long length)
        {
            throw new NotSupportedException("Can't set length of a WaveFormatString");
        }

        public void Skip(int seconds)
        {
            lock (this)
            {
                // Skips by whole seconds converted to bytes, clamped to the range 0 to Length.
                // This overload raises no StreamActivity event.
                var tmpPosition = Position + (StreamFormat.AverageBytesPerSecond * seconds);
                if (tmpPosition > Length)
                {
                    Position = Length;
                    return;
                }
                if (tmpPosition < 0)
                {
                    Position = 0;
                    return;
                }
                Position = tmpPosition;
            }
        }

        public void Skip(long ticks)
        {
            lock (this)
            {
                // Ticks are converted to bytes through seconds. For example, 5,000,000 ticks at
                // 32000 bytes/s gives 16000 bytes. The result is not aligned to a block.
                var tmpPosition = Position + (long)(StreamFormat.AverageBytesPerSecond * (ticks / (double)TimeSpan.TicksPerSecond));
                if (tmpPosition > Length)
                {
                    Position = Length;
                }
                else if (tmpPosition <= 0)
                {
                    Position = 0;
                }
                else
                {
                    Position = tmpPosition;
                }
                OnStreamActivity();
            }
        }

        public virtual TimeSpan AudioPosition
        {
            // Decimal keeps the byte-to-tick conversion exact for long streams.
            get { return new TimeSpan((long)(((decimal)Position / StreamFormat.AverageBytesPerSecond) * TimeSpan.TicksPerSecond)); }
            set
            {
                Position = (long)(StreamFormat.AverageBytesPerSecond * ((decimal)value.Ticks / TimeSpan.TicksPerSecond));
                Position = (long)(StreamFormat.AverageBytesPerSecond * ((decimal)value.Ticks / TimeSpan.TicksPerSecond));
                OnStreamActivity();
            }
        }

        public virtual TimeSpan AudioLength
        {
            get { return new TimeSpan((long)(((decimal)Length / StreamFormat.AverageBytesPerSecond) * TimeSpan.TicksPerSecond)); }
        }

        /// <summary>
        ///     Designed for use after Skip, returns true if there is 'count' ticks of audio ahead of us.
        ///     The default value of count is 0 which simply asks whether there is audio ahead of us, if there is not
        ///     data ahead of us then it is probably because there is nothing left to play a the 'end of our file'
        /// </summary>
        /// <param name="count">Number of (pcm) bytes to check ahead for data</param>
        /// <returns>True if there is data on or after count</returns>
        public virtual bool HasData(int count = 0)
        {
            // True only when Position + count lies inside the stream, from 0 up to but not
            // including Length.
            return ((Position + count) < Length) && ((Position + count) >= 0);
        }

        WaveFormat IAudioStream.WaveFormat
        {
            get { return StreamFormat; }
        }

        NAudio.Wave.WaveFormat IWaveProvider.WaveFormat
        {
            get { return StreamFormat; }
        }

        // Invoked when audio data is being activated
        public event EventHandler StreamActivity;

        protected void OnStreamActivity()
        {
            // Copies the delegate to a local so that a concurrent unsubscribe cannot null it
            // between the check and the call.
            var handler = StreamActivity;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Free other state (managed objects). 
                    if (OwnSubStream && SubStream != null)
                        SubStream.Dispose();
                    SubStream = null;
                }
                _disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
