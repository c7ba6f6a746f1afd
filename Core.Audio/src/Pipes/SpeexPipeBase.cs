/*
 * Base for pipes that present a Speex-coded sub-stream as PCM: Read pulls coded bytes and returns
 * decoded PCM, and Write encodes PCM and writes the coded bytes through. PipeStreamTo must run
 * first. It fixes the output format, resolves a Speex quality, and initializes both encoder and
 * decoder through abstract hooks, which Dispose later tears down. Length and Position convert
 * between the two streams by the ratio of their byte rates. Read, Write and the Position setter
 * share one lock, and repositioning drops pending decoded bytes and resets both codec bit buffers.
 */
namespace Core.Audio.Pipes
{
    using System;
    using System.IO;
    using Formats;
    using Logging;

    public abstract class SpeexPipeBase : AudioPipe
    {
        #region Static Fields

        private static readonly ILogger Logger;

        #endregion

        #region Constructors

        static SpeexPipeBase()
        {
            Logger = LogManager.GetLogger();
            // Defaults for every Speex pipe are enhancement off and complexity 3. ManagedSpeexPipe
            // reads both when it initializes, so changes apply to pipes plumbed afterwards.
            PerceptualEnhancement = false;
            Complexity = 3;
        }

        #endregion

        #region Properties

        public static bool PerceptualEnhancement { get; set; }

        public static int Complexity { get; set; }
        #endregion

        #region Constructors

        protected SpeexPipeBase()
        { }

        /// <summary>
        /// Attaches immediately, whereas the parameterless constructor leaves attaching to a later
        /// PipeStreamTo call.
        /// </summary>
        protected SpeexPipeBase(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
            : this()
        {
            PipeStreamTo(subStream, sourceformat, targetformat);
        }

        #endregion

        #region Protected Fields

        protected WaveFormat _streamFormat;

        protected WaveFormat _subStreamFormat;

        /// <summary>
        /// Decoded bytes not yet returned: the array Decode last returned, the offset of its unread
        /// part, and that part's length.
        /// </summary>
        private byte[] _decompressDataCache;
        private int _decompressDataOffset;
        private int _decompressSize;

        /// <summary>
        /// Bytes per output sample; PipeStreamTo replaces the default 2 with bits per sample
        /// divided by 8.
        /// </summary>
        protected int _sampleByteSize = 2;
        private readonly object _repositionLock = new object();

        #endregion

        #region Methods

        public static bool SupportsFormat(WaveFormat sourceformat, Formats.WaveFormat targetformat)
        {
            // Accepts a DrabetiaSpeexVoxFormat source or any source with Extensible encoding.
            // PipeStreamTo additionally requires Extensible encoding, so a DrabetiaSpeexVoxFormat
            // with another encoding passes here but is rejected there.
            if (sourceformat as DrabetiaSpeexVoxFormat == null
                && sourceformat.Encoding != WaveFormatEncoding.Extensible)
            {
                return false;
            }


            if (targetformat == null)
            {
                // A null target is replaced by the format PipeStreamTo would build, with zero
                // fields filled as 16 bits, 1 channel and 16000 Hz, and it then goes through the
                // same encoding check.
                int bitsPerSample = sourceformat.BitsPerSample == 0 ? 16 : sourceformat.BitsPerSample;
                int channels = sourceformat.Channels == 0 ? 1 : sourceformat.Channels;
                int samplerate = sourceformat.SampleRate == 0 ? 16000 : sourceformat.SampleRate;
                targetformat = new WaveFormat(samplerate, bitsPerSample, channels);
            }

            if (targetformat.Encoding != WaveFormatEncoding.Pcm)
            {
                return false;
            }

            return true;
        }

        public override long Length
        {
            get
            {
                return (long)SpeexBytesToPcmBytes(SubStream.Length);
            }
        }

        public override long Position
        {
            get
            {
                return (long)SpeexBytesToPcmBytes(SubStream.Position);
            }
            set
            {
                lock (_repositionLock)
                {
                    value = Math.Min(value, Length);
                    // Clamps to Length and seeks the sub-stream to the matching coded offset. It
                    // then discards pending decoded bytes and any partial frames in both codecs,
                    // so decoding restarts from that offset.
                    SubStream.Position = PcmBytesToSpeexBytes(value);

                    _decompressSize = 0;
                    _decompressDataOffset = 0;
                    ResetSpeexEncoder();
                    ResetSpeexDecoder();
                }
            }
        }
        protected long SpeexBytesToPcmBytes(long speexBytes)
        {
            // Scales coded bytes to PCM bytes and rounds down to a whole output block. With 2000
            // B/s coded and 32000 B/s PCM the ratio is 16, so 100 bytes give 1600, and a product
            // such as 1601.5 drops to 1600 with BlockAlign 2.
            var ratio = (double)_streamFormat.AverageBytesPerSecond / _subStreamFormat.AverageBytesPerSecond;
            double size = ratio * speexBytes;
            //ensure size is divisible by sample byte size, otherwise, round it down.
            size -= size % _streamFormat.BlockAlign;

            return (long)size;
        }

        protected long PcmBytesToSpeexBytes(long pcmBytes)
        {
            // Uses the inverse ratio and rounds down to a whole block of the coded format.
            var ratio = (double)_subStreamFormat.AverageBytesPerSecond / _streamFormat.AverageBytesPerSecond;
            double size = ratio * pcmBytes;
            //ensure size is divisible by sample byte size, otherwise, round it down.
            size -= size % _subStreamFormat.BlockAlign;

            return (long)size;
        }

        public override Formats.WaveFormat StreamFormat
        {
            get
            {
                return _streamFormat;
            }
        }

        protected abstract void InitializeSpeexEncoder(int quality, int bitsPerSample, int channels);

        protected abstract void InitializeSpeexDecoder(int quality, int bitsPerSample, int channels);

        protected abstract void ResetSpeexEncoder();

        protected abstract void ResetSpeexDecoder();

        protected abstract void DeinitializeSpeexEncoder();

        protected abstract void DeinitializeSpeexDecoder();

        public sealed override void PipeStreamTo(Stream subStream, Formats.WaveFormat sourceformat, Formats.WaveFormat targetformat)
        {
            // Only Extensible-encoded sources are accepted here, and then the full SupportsFormat
            // check runs.
            if (sourceformat.Encoding != WaveFormatEncoding.Extensible)
            {
                throw new NotSupportedException("Only speex supported");
            }
            if (!SupportsFormat(sourceformat, targetformat))
            {
                throw new NotSupportedException(
                    string.Format("This pipe does not support converting from the given source ({0}) to target ({1}) format", sourceformat, targetformat));

            }

            SubStream = subStream;
            _subStreamFormat = sourceformat;
            // Zero fields in the source fall back to 16 bits, 1 channel and 16000 Hz, e.g. a
            // source giving only 8000 Hz becomes an 8000 Hz, 16-bit, mono stream format.
            int bitsPerSample = sourceformat.BitsPerSample == 0 ? 16 : sourceformat.BitsPerSample;
            int channels = sourceformat.Channels == 0 ? 1 : sourceformat.Channels;
            int samplerate = sourceformat.SampleRate == 0 ? 16000 : sourceformat.SampleRate;
            _streamFormat = new WaveFormat(samplerate, bitsPerSample, channels);
            _sampleByteSize = _streamFormat.BitsPerSample / 8;

            // The coded bit rate, together with the band mode taken from bits per sample, resolves
            // the quality.
            var bitRate = _subStreamFormat.AverageBytesPerSecond * 8;


            BandMode bandMode;
            switch (bitsPerSample)
            {
                case 8:
                    bandMode = BandMode.Narrow;
                    break;
                case 16:
                    bandMode = BandMode.Wide;
                    break;
                case 32:
                    bandMode = BandMode.UltraWide;
                    break;
                default:
                    throw new NotSupportedException("Only bit rates of 8, 16 and 32 are supported");
            }

            var quality = SpeexFormat.ResolveSpeexQuality(bitRate, bandMode);
            // A SpeexFormat source may state its own quality. Any value other than -1 takes
            // precedence over the inferred one, and a disagreement is only logged.
            if (_subStreamFormat as SpeexFormat != null)
            {
                var streamQuality = (_subStreamFormat as SpeexFormat).SpeexQuality;
                if (quality != -1 && streamQuality != quality)
                {
                    Logger.Debug("Speex format detected as a different quality factor then state its wave format");
                }
                if (streamQuality != -1)
                {
                    quality = streamQuality;
                }
            }
            // A -1 from both inference and the format means no quality could be found, and
            // attaching fails.
            if (quality == -1)
            {
                throw new ArgumentException(
                    string.Format("Unable to infer speex quality for {0} bit per second audio {1} audio ", bitRate, bandMode.ToString("g")));
            }
            // Both codecs are set up so that one pipe can serve both Read and Write.
            InitializeSpeexEncoder(quality, bitsPerSample, _subStreamFormat.Channels);
            InitializeSpeexDecoder(quality, bitsPerSample, _subStreamFormat.Channels);
        }

        public override int Read(byte[] destBuffer, int offset, int numBytes)
        {
            int returnBuffEnd = 0;
            lock (_repositionLock)
            {
                if (_decompressSize != 0)
                {

                    int returnbytes = Math.Min(_decompressSize, numBytes);

                    Array.Copy(_decompressDataCache, _decompressDataOffset, destBuffer, offset, returnbytes);
                    _decompressSize -= returnbytes;
                    if (_decompressSize == 0)
                    {
                        _decompressDataOffset = 0;
                    }
                    else
                    {
                        _decompressDataOffset += returnbytes;
                    }

                    returnBuffEnd = +returnbytes;
                    offset += returnbytes;
                }

                // Reads about as many coded bytes as the request needs plus one block, e.g. 3200
                // PCM bytes at ratio 1/16 ask for 200 bytes plus BlockAlign. The buffer is
                // allocated on every call.
                int bytesToRead = (int)PcmBytesToSpeexBytes(numBytes) + _subStreamFormat.BlockAlign;

                var data = new byte[bytesToRead];

                while (returnBuffEnd < numBytes)
                {
                    int bytesDecoded = 0;
                    int bytesRead = SubStream.Read(data, 0, bytesToRead);

                    // End of the sub-stream ends the read with whatever has been copied so far.
                    if (bytesRead == 0)
                    {
                        break;
                    }

                    // The returned array can be a buffer the decoder reuses, as ManagedSpeexPipe's
                    // is. Any surplus left pending in it is fully handed out before Read decodes
                    // again.
                    _decompressDataCache = Decode(data, 0, bytesRead, out bytesDecoded);

                    int bytesToCopy = Math.Min(bytesDecoded, numBytes - returnBuffEnd);

                    Array.Copy(_decompressDataCache, 0, destBuffer, offset, bytesToCopy);

                    // Decoded bytes beyond the request are kept as pending for the next Read.
                    if (bytesToCopy < bytesDecoded)
                    {
                        _decompressDataOffset = bytesToCopy;
                        _decompressSize = bytesDecoded - bytesToCopy;
                    }
                    else
                    {
                        _decompressDataOffset = 0;
                        _decompressSize = 0;
                    }
                    offset += bytesToCopy;
                    returnBuffEnd += bytesToCopy;
                }
            }
            return returnBuffEnd;
        }

        [Obsolete("Use Write instead")]
        public void WriteData(byte[] data, int offset, int count)
        {
            Write(data, offset, count);
        }

        public override void Write(byte[] data, int offset, int count)
        {
            lock (_repositionLock)
            {
                int returnSize;
                // Only returnSize bytes of the returned array are written, because the array can
                // be longer than the encoded data.
                var encodedBytes = Encode(data, offset, count, out returnSize);
                SubStream.Write(encodedBytes, 0, returnSize);
            }
        }

        /// <summary>
        /// Capabilities and Flush forward to the sub-stream.
        /// </summary>
        public override bool CanRead
        {
            get
            {
                return SubStream.CanRead;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return SubStream.CanSeek;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return SubStream.CanWrite;
            }
        }

        public override void Flush()
        {
            SubStream.Flush();
        }

        /// <summary>
        /// Decodes the contained Speex stream
        /// </summary>
        /// <param name="offset">The offset in the data array to begin decoding</param>
        /// <param name="length">The length in the data array to decode</param>
        /// <param name="inputData">The speex data to decode</param>
        /// <param name="bytesEncoded">Number of bytes decoded</param>
        /// <returns>PCM data</returns>
        protected abstract byte[] Decode(byte[] inputData, int offset, int length, out int bytesEncoded);

        /// <summary>
        /// Encodes the contained PCM stream using Speex at the provided quality settings
        /// </summary>
        /// <param name="data">Data to encode</param>
        /// <param name="offset">The offset in the data array to begin encoding</param>
        /// <param name="length">the length in the data array to encode</param>
        /// <param name="encodedByteCount">The number of encoded bytes</param>
        /// <returns>Speex data</returns>
        protected abstract byte[] Encode(byte[] data, int offset, int length, out int encodedByteCount);
        #endregion



        #region IDisposable Implementation

        private bool _disposed;

        /// <summary>
        /// Tears down both codecs once and only on explicit disposal; base.Dispose runs on every
        /// call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    DeinitializeSpeexEncoder();
                    DeinitializeSpeexDecoder();
                }
                _disposed = true;
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
