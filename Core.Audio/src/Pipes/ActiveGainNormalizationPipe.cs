using System;
using System.IO;
using Core.Audio.Extensibility;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// Recorded Audio Gain Normalization attempts to normalize the gain of a given audio stream while reading from the stream
    /// </summary>
    [ActiveGainNormalizationAudioPipe]
    sealed class ActiveGainNormalizationPipe : AudioPipe, IActiveGainNormalization, IExtensibilityInterface
    {
        private WaveFormat _streamFormat;
        private int _sampleByteSize = 2;

        private double _gainNoiseFloor;
        private float _gainRoof;

        private bool _disposed = false;

        static ActiveGainNormalizationPipe()
        {
            // Off by default, so pipeline detection skips this stage until it is enabled.
            ActiveGainNormalizationPipe.IsEnabled = false;
        }

        public static bool IsEnabled { get; set; }

        /// <summary>
        /// Same rules as the compressor: 8- or 16-bit PCM, equal bit depth, null target means
        /// source.
        /// </summary>
        public static bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            if (targetformat == null) targetformat = sourceformat;
            if (sourceformat.Encoding != Formats.WaveFormatEncoding.Pcm || targetformat.Encoding != Formats.WaveFormatEncoding.Pcm) return false;
            if ((sourceformat.BitsPerSample != 16 && sourceformat.BitsPerSample != 8) || (targetformat.BitsPerSample != 16 && targetformat.BitsPerSample != 8)) return false;
            if (targetformat.BitsPerSample != sourceformat.BitsPerSample) return false;
            return true;
        }

        public override WaveFormat StreamFormat { get { return _streamFormat; } }

        public double GainNoiseFloor
        {
            get { return _gainNoiseFloor; }
            set { _gainNoiseFloor = value; }
        }

        public float GainRoof
        {
            get { return _gainRoof; }
            set { _gainRoof = value; }
        }

        /// <summary>
        /// Same as Sub Stream
        /// </summary>
        public override long Length
        {
            get { return SubStream.Length; }
        }

        /// <summary>
        /// Same as Sub Stream
        /// </summary>
        public override long Position
        {
            get
            {
                return SubStream.Position;
            }
            set
            {
                SubStream.Position = value;
            }
        }

        /// <summary>
        /// When false, Read passes data through unchanged.
        /// </summary>
        public bool ExtensibilityEnabled { get; set; }

        /// <summary>
        /// Pass through read/write pipe - AudioStreamPipeline compatible with another pipe
        /// </summary>
        public ActiveGainNormalizationPipe()
        {
            ExtensibilityEnabled = true;
            GainNoiseFloor = 8;
        }

        /// <summary>
        /// Pass through read/write pipe - AudioStreamPipeline
        /// </summary>
        /// <param name="subStream"></param>
        /// <param name="sourceformat"></param>
        /// <param name="targetformat"></param>
        public ActiveGainNormalizationPipe(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat) : this()
        {
            PipeStreamTo(subStream, sourceformat, targetformat);
        }

        public sealed override void PipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            if (targetformat == null) targetformat = sourceformat;
            if (sourceformat.Encoding != Formats.WaveFormatEncoding.Pcm) throw new NotSupportedException(String.Format("Encoding Format {0} is not supported, Volume Pipe only supports PCM streams", sourceformat.Encoding.ToString("g")));
            if (!ActiveGainNormalizationPipe.SupportsFormat(sourceformat, targetformat)) throw new NotSupportedException(String.Format("This pipe does not support converting from the given source ({0}) to target ({1}) format", sourceformat.ToString(), targetformat.ToString()));

            SubStream = subStream;

            // The output format is the source format. The target is only validated.
            _streamFormat = sourceformat;
            _sampleByteSize = _streamFormat.BitsPerSample / 8;
        }

        #region Byte Stream Read/Write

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

        /// <summary>
        /// Same as Sub Stream
        /// </summary>
        public override void Flush()
        {
            SubStream.Flush();
        }

        /// <summary>
        /// Same as Sub Stream but adjusts the gain of the data read
        /// </summary>
        /// <param name="destBuffer"></param>
        /// <param name="offset"></param>
        /// <param name="sampleCount"></param>
        /// <returns></returns>
        public override int Read(byte[] destBuffer, int offset, int sampleCount)
        {
            // The count is passed to SubStream.Read as a byte count.
            if (!ExtensibilityEnabled) return SubStream.Read(destBuffer, offset, sampleCount);
            int i = SubStream.Read(destBuffer, offset, sampleCount);
            byte[] readData = new byte[i];
            Array.Copy(destBuffer, offset, readData, 0, i);
            // The peak factor is computed over the bytes just read, and the Math.Max keeps it at
            // least 1.
            double gain = Math.Max(this.MaxGainDisplacment(readData), 1);
            double adjustment = 0;
            // Half the factor brings the peak to half scale: factor 2 leaves the audio as it is,
            // factor 4 doubles it.
            adjustment = gain / 2;
            AdjustGain(destBuffer, offset, i, adjustment);
            return i;
        }

        [Obsolete("Use Write instead")]
        public void WriteData(byte[] data, int offset, int count)
        {
            this.Write(data, offset, count);
        }

        public override void Write(byte[] data, int offset, int count)
        {
            SubStream.Write(data, offset, count);
        }


        private void AdjustGain(byte[] data, int offset, int length, double gain)
        {
            // Empty arrays are left untouched.
            if (data.Length == 0) return;
            if (StreamFormat.BitsPerSample == 8)
            {
                // 8-bit samples are unsigned with a midpoint of 128. They are scaled around it
                // and clipped to the byte range.
                for (int i = 0; i < length; i++) data[offset + i] = (byte)Math.Max(0, Math.Min(255, 128 + (data[offset + i] - 128) * gain));
            }
            else if (StreamFormat.BitsPerSample == 16)
            {
                // Steps through little-endian 16-bit samples, writing each scaled value back in
                // place.
                for (int i = 0; i < length; i += 2)
                {
                    byte[] b = BitConverter.GetBytes((Int16)Math.Max(Int16.MinValue, Math.Min(Int16.MaxValue, BitConverter.ToInt16(data, offset + i) * gain)));
                    data[offset + i] = b[0]; data[offset + i + 1] = b[1];
                }
            }
            else throw new NotSupportedException(String.Format("Unsupported bits per sample: {0}", StreamFormat.BitsPerSample));
        }

        /// <summary>
        /// Returns 1 / peak, where the peak is the largest positive normalised sample, e.g. a peak
        /// of 16384 gives 0.5 and so 2. Negative samples never raise the peak. An empty array
        /// returns 1.
        /// </summary>
        private double MaxGainDisplacment(byte[] data)
        {
            if (data.Length == 0) return 1;
            double m = 0;
            if (StreamFormat.BitsPerSample == 8)
            {
                // 8-bit values are centred at 128 and divided by 128, e.g. 200 becomes 0.5625.
                for (int i = 0; i < data.Length; i++) m = Math.Max(m, (data[i] - 128) / 128d);
            }
            else if (StreamFormat.BitsPerSample == 16)
            {
                for (int i = 0; i < data.Length; i += 2) m = Math.Max(m, (double)BitConverter.ToInt16(data, i) / 32768d);
            }
            else throw new NotSupportedException(String.Format("Unsupported bits per sample: {0}", StreamFormat.BitsPerSample));

            return m > 0 ? 1 / m : 1;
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
