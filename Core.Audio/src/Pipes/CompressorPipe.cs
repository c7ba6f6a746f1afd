/*
 * Applies dynamic range compression to 8- or 16-bit PCM as it is read, using NAudio's
 * SimpleCompressor. PipeStreamTo in the base class calls InnerPipeStreamTo, which checks the
 * format and builds the compressor, and then sets sampleByteSize. The pipe must therefore be
 * plumbed before it is read or before its compressor properties are touched. Read pulls raw bytes
 * into a reused buffer, turns each frame into a left and right value between -1 and 1, runs them
 * through the compressor and writes them into the caller's buffer.
 */
using System;
using System.IO;
using Core.Audio.Extensibility;
using Core.Audio.Pipes;
using NAudio.Dsp;

namespace Core.Audio.Pipes
{
    [CompressorAudioPipeAttribute()]
    class CompressorPipe : TransparentPipe, IAudioCompressor, IExtensibilityInterface
    {
        public static bool IsEnabled { get; set; }

        /// <summary>
        /// A null target means the source format. Both must be PCM at 8 or 16 bits and of the same
        /// depth; channels and sample rate are not compared.
        /// </summary>
        public static bool SupportsFormat(Formats.WaveFormat sourceformat, Formats.WaveFormat targetformat)
        {
            if (targetformat == null) targetformat = sourceformat;
            if (sourceformat.Encoding != Formats.WaveFormatEncoding.Pcm || targetformat.Encoding != Formats.WaveFormatEncoding.Pcm) return false;
            if ((sourceformat.BitsPerSample != 16 && sourceformat.BitsPerSample != 8) || (targetformat.BitsPerSample != 16 && targetformat.BitsPerSample != 8)) return false;
            if (targetformat.BitsPerSample != sourceformat.BitsPerSample) return false;
            return true;
        }

        /// <summary>
        /// The pipe starts switched off for the pipeline; the per-instance enabled field is
        /// separate.
        /// </summary>
        static CompressorPipe()
        {
            CompressorPipe.IsEnabled = false;
        }

        private bool enabled = true; //IExtensibility Enabled is different from Pipe Enabled

        /// <summary>
        /// IExtensibility ExtensibilityEnabled - Different from pipe in use.
        /// </summary>
        public bool ExtensibilityEnabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Each setting forwards to the compressor, which exists only after InnerPipeStreamTo.
        /// Setters take the same lock as Read, so a change never lands halfway through a buffer.
        /// </summary>
        public double MakeUpGain
        {
            get { return this.simpleCompressor.MakeUpGain; }
            set
            {
                lock (this) this.simpleCompressor.MakeUpGain = value;
            }
        }

        public double Threshold
        {
            get { return this.simpleCompressor.Threshold; }
            set
            {
                lock (this) this.simpleCompressor.Threshold = value;
            }
        }

        public double Ratio
        {
            get { return this.simpleCompressor.Ratio; }
            set
            {
                lock (this) this.simpleCompressor.Ratio = value;
            }
        }

        public double Attack
        {
            get { return this.simpleCompressor.Attack; }
            set
            {
                lock (this) this.simpleCompressor.Attack = value;
            }
        }

        public double Release
        {
            get { return this.simpleCompressor.Release; }
            set
            {
                lock (this) this.simpleCompressor.Release = value;
            }
        }

        /// <summary>
        /// Enable / Disable Reading in this Pipe
        /// </summary>
        /// <remarks>This should be an extensibility property</remarks>
        public bool ReadEnabled { get; set; }

        /// <summary>
        /// Enable / Disable Writing in this Pipe
        /// </summary>
        /// <remarks>This should be an extensibility property</remarks>
        public bool WriteEnabled { get; set; }

        /// <summary>
        /// Created in InnerPipeStreamTo with 50 and 10 as its attack and release times and with the
        /// source sample rate.
        /// </summary>
        private SimpleCompressor simpleCompressor;

        /// <summary>
        /// Used as the source for reading but it will change during compression
        /// </summary>
        private byte[] sourceBuffer;

        /// <summary>
        /// The frame stride in Read counts every channel, but ReadSamples and WriteSamples touch
        /// only the first two samples of each frame.
        /// </summary>
        private int channels;
        private Formats.WaveFormat subStreamFormat;

        /// <summary>
        /// Needs to take a sub stream to buffer with a sample provider interface
        /// </summary>
        /// <param name="subStream"></param>
        /// <param name="sourceformat"></param>
        /// <param name="targetformat"></param>
        protected override void InnerPipeStreamTo(Stream subStream, Formats.WaveFormat sourceformat, Formats.WaveFormat targetformat)
        {
            if (targetformat == null) targetformat = sourceformat;
            if (sourceformat.Encoding != Formats.WaveFormatEncoding.Pcm) throw new NotSupportedException(String.Format("Encoding Format {0} is not supported, Volume Pipe only supports PCM streams", sourceformat.Encoding.ToString("g")));
            if (!CompressorPipe.SupportsFormat(sourceformat, targetformat)) throw new NotSupportedException(String.Format("This pipe does not support converting from the given source ({0}) to target ({1}) format", sourceformat.ToString(), targetformat.ToString()));

            this.channels = sourceformat.Channels;

            // Threshold 10, ratio 2 and make-up gain 10 are the starting settings; the properties
            // can change them only once this object exists.
            this.simpleCompressor = new SimpleCompressor(50, 10, sourceformat.SampleRate);
            this.simpleCompressor.Threshold = 10;
            this.simpleCompressor.Ratio = 2;
            this.simpleCompressor.MakeUpGain = 10;
            this.WriteEnabled = false;
            this.ReadEnabled = true;
            this.subStreamFormat = sourceformat;
            // The base stores the sub stream and the target format; sampleByteSize is set only
            // after this returns.
            base.InnerPipeStreamTo(subStream, sourceformat, targetformat);
        }

        #region Pipe Read/Write overrides

        public override void Write(byte[] data, int offset, int count)
        {
            // With either flag off the data goes to the sub stream untouched; since WriteEnabled
            // starts false, that is the default.
            if (!this.enabled || !this.WriteEnabled)
            {
                base.Write(data, offset, count);
                return;
            }

            throw new NotSupportedException("Compression is not supported when writing");
        }

        public override int Read(byte[] array, int offset, int count)
        {
            if (!this.enabled || !this.ReadEnabled)
            {
                return base.Read(array, offset, count);
            }
            // The lock serialises reads with property changes and guards the shared sourceBuffer.
            lock (this)
            {
                // The scratch buffer only grows, so repeated reads of the same size reuse it.
                if (this.sourceBuffer == null || this.sourceBuffer.Length < count)
                {
                    this.sourceBuffer = new byte[count];
                }

                int read = base.Read(this.sourceBuffer, 0, count);
                // Counts whole frames only: 16-bit stereo reading 4096 bytes gives 4096 / (2 × 2)
                // = 1024 frames.
                int samples = read / (this.sampleByteSize * this.channels);
                for (int i = 0; i < samples; i++)
                {
                    // Source and destination share the frame's byte position, with the destination
                    // shifted by offset.
                    int position = (i * this.sampleByteSize * this.channels);
                    double left, right;

                    ReadSamples(this.sourceBuffer, position, out left, out right);
                    // The compressor changes both values in place.
                    simpleCompressor.Process(ref left, ref right);
                    WriteSamples(array, offset + position, left, right);
                }

                // Returns the byte count read from the sub stream, which is 0 at its end.
                return read;
            }
        }

        /// <summary>
        /// Turns one frame into two values near -1..1. A mono frame copies left into right, so the
        /// compressor sees the same signal on both sides. The 4-byte branch reads 32-bit floats as
        /// they are.
        /// </summary>
        private void ReadSamples(byte[] buffer, int start, out double left, out double right)
        {
            if (this.sampleByteSize == 4)
            {
                left = BitConverter.ToSingle(buffer, start);
                if (this.channels > 1) right = BitConverter.ToSingle(buffer, start + this.sampleByteSize);
                else right = left;
            }
            else if (this.sampleByteSize == 2)
            {
                // Normalises 16-bit samples to -1..1, e.g. 16384 becomes 0.5. Sizes other than 1, 2
                // or 4 bytes throw.
                left = (double)BitConverter.ToInt16(buffer, start) / 32768d;
                if (this.channels > 1) right = (double)BitConverter.ToInt16(buffer, start + this.sampleByteSize) / 32768d;
                else right = left;
            }
            else if (this.sampleByteSize == 1)
            {
                // 8-bit samples are unsigned around 128: 0 becomes -1.0 and 255 becomes 0.9921875.
                left = (buffer[start] - 128) / 128d;
                if (this.channels > 1) right = (buffer[start + 1] - 128) / 128d;
                else right = left;
            }
            else throw new InvalidOperationException(String.Format("Unsupported bytes per sample: {0}", this.sampleByteSize));
        }

        /// <summary>
        /// The inverse of ReadSamples, with clamping: a 16-bit value of 1.0 gives 32768, which is
        /// clamped to 32767. Mono frames write only the left value.
        /// </summary>
        private void WriteSamples(byte[] buffer, int start, double left, double right)
        {
            if (this.sampleByteSize == 4)
            {
                Array.Copy(BitConverter.GetBytes((float)left), 0, buffer, start, this.sampleByteSize);
                if (this.channels > 1) Array.Copy(BitConverter.GetBytes((float)right), 0, buffer, start + this.sampleByteSize, this.sampleByteSize);
            }
            else if (this.sampleByteSize == 2)
            {
                Array.Copy(BitConverter.GetBytes((short)Math.Max(-32768d, Math.Min(32767d, left * 32768))), 0, buffer, start, this.sampleByteSize);
                if (this.channels > 1) Array.Copy(BitConverter.GetBytes((short)Math.Max(-32768d, Math.Min(32767d, right * 32768))), 0, buffer, start + this.sampleByteSize, this.sampleByteSize);
            }
            else if (this.sampleByteSize == 1)
            {
                // The cast truncates: 0.5 gives 192, and -1.0 gives 0.
                buffer[start] = (byte)(Math.Max(0d, Math.Min(255d, left * 128 + 128)));
                if (this.channels > 1) buffer[start + 1] = (byte)(Math.Max(0d, Math.Min(255d, right * 128 + 128)));
            }
        }
        #endregion

        /// <summary>
        /// Only forwards to TransparentPipe, which marks itself disposed and calls its own base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
