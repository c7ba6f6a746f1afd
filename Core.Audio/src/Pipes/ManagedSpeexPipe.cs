/*
 * Implements SpeexPipeBase with the managed NSpeex codec. SpeexPipeBase.PipeStreamTo calls both
 * Initialize methods, which choose a narrowband codec or one of two wideband variants by bits per
 * sample. Read then feeds sub-stream bytes to Decode, and Write passes PCM to Encode. Decode
 * reuses its buffers between calls, while Encode holds PCM that does not fill a frame until the
 * next Write. Codec failures are logged and handled by resetting the bit buffer instead of being
 * thrown.
 */
namespace Core.Audio.Pipes
{
    using System;
    using System.IO.Audio;
    using Logging;
    using NSpeex;

    [ManagedSpeexAudioPipe]
    public sealed class ManagedSpeexPipe : SpeexPipeBase
    {
        #region Static Fields

        private static readonly ILogger Logger;

        #endregion

        #region Constructors

        static ManagedSpeexPipe()
        {
            Logger = LogManager.GetLogger();
            // Pipes of this type start enabled; the flag is static and shared by all instances.
            IsEnabled = true;
        }

        #endregion

        #region Properties

        public static bool IsEnabled { get; set; }

        #endregion

        #region Constructors

        public ManagedSpeexPipe()
        {
        }

        public ManagedSpeexPipe(System.IO.Stream subStream, Formats.WaveFormat sourceformat, Formats.WaveFormat targetformat)
            : base(subStream,sourceformat,targetformat)
        {
            
        }
        

        #endregion

        #region Private Fields

        private IDecoder _speexDecoder;
        private Bits _decoderBitBuffer;

        private float[] _decodedFrameBuffer;
        private int _decoderFrameSize;
        private WaveBuffer _decodedOutputBuffer;

        private IEncoder _speexEncoder;
      

        private WaveBuffer _pcmEncodingCache;
        private Bits _encoderBitBuffer;
        private int _encoderFrameSize;
        private byte[] _encodingOutputBuffer;
        private float[] _encoderFrameBuffer;

        #endregion

        #region Methods

        protected override void InitializeSpeexDecoder(int quality, int bitsPerSample, int channels)
        {
            // Bits per sample chooses the mode: 8 gives narrowband, and 16 and 32 give the two
            // wideband variants, matching the band modes SpeexPipeBase uses to resolve quality.
            // Quality and channels are not used for decoding.
            switch (bitsPerSample)
            {
                case 8:
                    _speexDecoder = new NbDecoder();
                    break;
                case 16:
                    _speexDecoder = new SbDecoder(false);
                    break;
                case 32:
                    _speexDecoder = new SbDecoder(true);
                    break;
                default:
                    throw new NotSupportedException("Only bit rates of 8, 16 and 32 are supported");
            }

            _decoderBitBuffer = new Bits();
            // Reads the static PerceptualEnhancement at this point, so changing it later does not
            // affect a pipe that is already initialized.
            _speexDecoder.PerceptualEnhancement = PerceptualEnhancement;
            _decoderFrameSize = _speexDecoder.FrameSize;
        }

        protected override byte[] Decode(byte[] inputData, int offset, int length, out int bytesDecoded)
        {
            // Caps the output at what the byte-rate ratio predicts for this much input, e.g. 40
            // input bytes with ratio 16 allow 640 PCM bytes, which is 320 samples at 2 bytes each.
            int preDecodedSize = (int)SpeexBytesToPcmBytes(length);
            int maxShortSamples = preDecodedSize / _sampleByteSize;


            int bufferIndex = 0;


            // The float frame buffer is sized generously from the input length, holds at least one
            // decoder frame, and only ever grows.
            if (_decodedFrameBuffer == null || _decodedFrameBuffer.Length < Math.Max(length*2, _decoderFrameSize))
            {
                _decodedFrameBuffer = new float[Math.Max(length*2, _decoderFrameSize)];
            }
            if (_decodedOutputBuffer == null || _decodedOutputBuffer.Length() < preDecodedSize)
            {
                _decodedOutputBuffer = new WaveBuffer(preDecodedSize);
            }
            if (offset != 0)
            {
                _decoderBitBuffer.ReadFrom(inputData, offset, length);
            }
            else
            {
                _decoderBitBuffer.AssignBuffer(inputData, length);
            }

            try
            {
                // Each successful pass yields one frame of _decoderFrameSize floats, which is
                // appended as shorts after the previous frame.
                while (_speexDecoder.Decode(_decoderBitBuffer, _decodedFrameBuffer) == 0)
                {
                    for (var j = 0; j < _decoderFrameSize; j++)
                    {

                        // More samples than the byte-rate estimate allows means the input did not
                        // decode as expected, so the bit buffer is reset and the capped byte count
                        // is returned.
                        if (bufferIndex > maxShortSamples)
                        {
                            Logger.Debug(
                                "Speex Stream returned more samples then expected, speex frame was likely corrupt, dumping bit buffer.");
                            ResetSpeexDecoder();
                            bytesDecoded = maxShortSamples*_sampleByteSize;
                            return _decodedOutputBuffer;
                        }
                        _decodedOutputBuffer.ShortBuffer[bufferIndex] = ConvertToShort(_decodedFrameBuffer[j]);
                        bufferIndex++;
                    }
                }
            }
            catch (Exception e)
            {
                // On a decoder exception the bits are discarded, and the samples decoded before
                // the failure are still returned.
                Logger.Error(e, "Failed To Decode Speex Frame, dumping buffer and attempting to recover.");
                ResetSpeexDecoder();
            }

            bytesDecoded = bufferIndex * _sampleByteSize;
            return _decodedOutputBuffer;
        }

        /// <summary>
        /// Clamps to the short range and rounds to nearest, with ties going to even, e.g. 40000.0
        /// gives 32767 and -12.5 gives -12.
        /// </summary>
        private static short ConvertToShort(float value)
        {
            if (value > short.MaxValue) return short.MaxValue;
            if (value < short.MinValue) return short.MinValue;
            return (short)Math.Round(value);
        }

        protected override void DeinitializeSpeexDecoder()
        {
            _speexDecoder = null;
            _decoderBitBuffer = null;
        }

        /// <summary>
        /// Does nothing once DeinitializeSpeexDecoder has cleared the bit buffer; otherwise it logs
        /// any unconsumed position and then clears it.
        /// </summary>
        protected override void ResetSpeexDecoder()
        {
            if (_decoderBitBuffer == null) return;
            if (_decoderBitBuffer.BytePointer != 0 || _decoderBitBuffer.BitPointer != 0)
            {
                Logger.Debug("Discarding {0} bytes and {1} bits from Speex Decoder bit buffer", _decoderBitBuffer.BytePointer, _decoderBitBuffer.BitPointer);
            }
            _decoderBitBuffer.Reset();

        }

        protected override void InitializeSpeexEncoder(int quality, int bitsPerSample, int channels)
        {
            switch (bitsPerSample)
            {
                case 8:
                    _speexEncoder = new NbEncoder();
                    break;
                case 16:
                    _speexEncoder = new SbEncoder(false);
                    break;
                case 32:
                    _speexEncoder = new SbEncoder(true);
                    break;
                default:
                    throw new NotSupportedException("Only bit rates of 8, 16 and 32 are supported");
            }
            // The PCM cache holds four seconds of output-format audio; _streamFormat is already
            // set here because PipeStreamTo assigns it before initializing.
            _pcmEncodingCache = new WaveBuffer(_streamFormat.AverageBytesPerSecond * 4);
            _encoderBitBuffer = new Bits();

            _encoderFrameSize = _speexEncoder.FrameSize;
            _encoderFrameBuffer = new float[_encoderFrameSize];

            _speexEncoder.Quality = quality;
            _speexEncoder.Complexity = Complexity;
        }

        protected override byte[] Encode(byte[] data, int offset, int length, out int encodedByteCount)
        {
            encodedByteCount = 0;

            // New PCM is appended behind any samples left from earlier calls. sampleLength is in
            // the same short units that Discard removes below.
            _pcmEncodingCache.Append(data, offset, length);
            int sampleLength = _pcmEncodingCache.Length(2);

            // The output buffer only grows and is at least as long as this call's input, which
            // bounds how many encoded bytes one call can write.
            if (_encodingOutputBuffer == null || _encodingOutputBuffer.Length < length)
            {
                _encodingOutputBuffer = new byte[length];
            }

            // Only whole frames are encoded, e.g. 700 samples with a 320-sample mono frame give 2
            // frames and leave 60.
            int encodingFrameCount = sampleLength / (_encoderFrameSize * _streamFormat.Channels);

            try
            {
                for (var i = 0; encodingFrameCount > i; i++)
                {
                    for (var j = 0; j < _encoderFrameSize; j++)
                    {
                        _encoderFrameBuffer[j] = _pcmEncodingCache.ShortBuffer[j + i * _encoderFrameSize];
                    }
                    // A return other than 1 is treated as failure, and the partly written bits are
                    // dropped.
                    if (_speexEncoder.Encode(_encoderBitBuffer, _encoderFrameBuffer) != 1)
                    {
                        Logger.Error("Speex _speexEncoder.Encode failed, so resetting the _encoderBitBuffer.");
                        _encoderBitBuffer.Reset();
                    }
                    // Bits are copied out only when the buffer ends on a byte boundary; otherwise
                    // they stay in the buffer and later frames are appended to them.
                    if (_encoderBitBuffer.BitPointer == 0)
                    {
                        encodedByteCount += _encoderBitBuffer.Write(_encodingOutputBuffer, encodedByteCount, length);
                        _encoderBitBuffer.Reset();
                    }
                }
            }

            catch (Exception e)
            {
                Logger.Error(e, "Failed To Encode Speex Frame, dumping buffer and attempting to recover.");
                ResetSpeexEncoder();
            }
            // Removes only the samples consumed by whole frames, e.g. 640 of 700, so the remainder
            // starts the next call's data; this also runs after an exception.
            _pcmEncodingCache.Discard<short>(Math.Max(0, sampleLength - sampleLength % (_encoderFrameSize * _streamFormat.Channels)));
            return _encodingOutputBuffer;
        }

        protected override void ResetSpeexEncoder()
        {
            if (_encoderBitBuffer == null) return;
            if (_encoderBitBuffer.BytePointer != 0 || _encoderBitBuffer.BitPointer != 0)
            {
                Logger.Debug("Discarding {0} bytes and {1} bits from Speex Encoder bit buffer", _encoderBitBuffer.BytePointer, _encoderBitBuffer.BitPointer);
            }
            _encoderBitBuffer.Reset();
        }

        protected override void DeinitializeSpeexEncoder()
        {
            _speexEncoder = null;
            _encoderBitBuffer = null;
        }
        #endregion
    }
}
