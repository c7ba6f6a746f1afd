/*
 * Converts between 4-bit ADPCM (DrabetiaAdpcmVoxFormat) and 16-bit PCM for the buffered pipe base,
 * which calls Decode and Encode on blocks of bytes. Each ADPCM byte holds two samples, high nibble
 * first. Each sample is a sign bit plus three magnitude bits that give the change from the last
 * predicted value, scaled by a step that adapts after every sample. Decoder and encoder each carry
 * their own predictor in a 12-bit range, and values are scaled by 16 to and from PCM.
 */
using System;
using System.IO;
using System.IO.Audio;
using System.Linq;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    [DialogicAdpcmAudioPipe]
    sealed class DialogicAdpcmPipe : BufferedAudioPipe
    {
        /// <summary>
        /// Used to store the state of a codec conversion
        /// </summary>
        private struct AdpcmStatus
        {
            /// <summary>
            /// The last predicted sample, kept within -2048..2047.
            /// </summary>
            public short Last;
            /// <summary>
            /// The index into the step table, kept within 0..48.
            /// </summary>
            public short StepIndex;
        }

        /// <summary>
        /// Decoder and encoder keep separate state that carries across calls, so data must pass
        /// through each direction in stream order. Both start afresh at a new position
        /// (ResetCodecState), as they do at the stream's start: the format has no resync points.
        /// </summary>
        private AdpcmStatus _decoderState;
        private AdpcmStatus _encoderState;

        /// <summary>
        /// Holds 49 step sizes, indexed by StepIndex; the clamp to 48 keeps the index inside the
        /// table.
        /// </summary>
        private readonly short[] _stepSizeLookupTable = new short[]
                                                      { 16, 17, 19, 21, 23, 25,
                                                       28, 31, 34, 37, 41, 45,
                                                       50, 55, 60, 66, 73, 80,
                                                       88, 97, 107, 118, 130,
                                                       143, 157, 173, 190,
                                                       209, 230, 253, 279,
                                                       307, 337, 371, 408,
                                                       449, 494, 544, 598,
                                                       658, 724, 796, 876,
                                                       963, 1060, 1166,
                                                       1282, 1408, 1552 };

        /// <summary>
        /// Indexed by the three magnitude bits of a code: codes 0-3 lower the step index by one,
        /// and codes 4-7 raise it by 2, 4, 6 or 8.
        /// </summary>
        private readonly short[] _stepAdjustTable = new short[]
                                                  {
                                                      -1, -1, -1, -1, 2, 4, 6, 8
                                                  };

        private bool _disposed = false;


        /// <summary>
        /// Unlike the compressor and gain pipes, this codec starts enabled.
        /// </summary>
        static DialogicAdpcmPipe()
        {
            DialogicAdpcmPipe.IsEnabled = true;
        }

        public static bool IsEnabled { get; set; }

        public static bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            // Only the source's type is checked, not its fields; any PCM target is accepted,
            // whatever its depth.
            if (!(sourceformat is DrabetiaAdpcmVoxFormat)) return false;
            if (targetformat == null)
            {
                // Zero fields fall back to 16 bits, one channel and 16000 Hz. For example, an 8000
                // Hz source with zero bits and zero channels gives 8000 Hz, 16-bit mono.
                int bitspersample = sourceformat.BitsPerSample == 0 ? 16 : sourceformat.BitsPerSample;
                int channels = sourceformat.Channels == 0 ? 1 : sourceformat.Channels;
                int samplerate = sourceformat.SampleRate == 0 ? 16000 : sourceformat.SampleRate;
                targetformat = new WaveFormat(samplerate, bitspersample, channels);
            }
            if (targetformat.Encoding != WaveFormatEncoding.Pcm) return false;
            return true;
        }

        public DialogicAdpcmPipe()
        {
        }

        /// <summary>
        /// Create an IPA Converter using the NAudio Managment of Dialogic ADPCM 4Bit
        /// </summary>
        /// <param name="subStream">SubStream</param>
        /// <param name="sourceformat">Source Format</param>
        /// <param name="targetformat">Target Format</param>
        public DialogicAdpcmPipe(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            this.PipeStreamTo(subStream, sourceformat, targetformat);
        }

        protected override void InnerPipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            if (targetformat == null)
            {
                int bitspersample = sourceformat.BitsPerSample == 0 ? 16 : sourceformat.BitsPerSample;
                int channels = sourceformat.Channels == 0 ? 1 : sourceformat.Channels;
                int samplerate = sourceformat.SampleRate == 0 ? 16000 : sourceformat.SampleRate;
                targetformat = new WaveFormat(samplerate, bitspersample, channels);
            }
            if (!DialogicAdpcmPipe.SupportsFormat(sourceformat, targetformat)) throw new NotSupportedException(String.Format("This pipe does not support converting from the given source ({0}) to target ({1}) format", sourceformat.ToString(), targetformat.ToString()));

            this.SubStream = subStream;
            // The output is always 16-bit at the source's rate and channel count, whatever depth
            // the target asks for; this format, not targetformat, goes to the base.
            _streamFormat = new WaveFormat(sourceformat.SampleRate, 16, sourceformat.Channels);
            base.InnerPipeStreamTo(subStream, sourceformat, _streamFormat);
        }

        #region Read & Write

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
        /// Every 4 bytes (two 16-bit samples) become one ADPCM byte, so 8 PCM bytes give 2 output
        /// bytes. The whole input is reported as used.
        /// </summary>
        protected override byte[] Encode(byte[] data, int length, out int bytesUsedInEncoding, out int bytesOutputtedFromEncoding)
        {
            var originalbuffer = new WaveBuffer(data);
            var encoded = new byte[length / 4];
            int e = 0;
            for (int i = 0; i < (length / 4); i++)
            {

                // The first sample of each pair goes in the high nibble, matching the order Decode
                // reads. Each 16-bit sample is scaled to the predictor's 12 bits (Decode scales
                // back by 16).
                encoded[i] = (byte)(EncodeAdpcmSample((short)(originalbuffer.ShortBuffer[e++] / 16), ref _encoderState) << 4);
                if (e > length)
                {
                    encoded[i] |= (byte)EncodeAdpcmSample(0, ref _encoderState);
                }
                else
                {
                    encoded[i] |= (byte)EncodeAdpcmSample((short)(originalbuffer.ShortBuffer[e++] / 16), ref _encoderState);
                }
            }
            bytesUsedInEncoding = length;
            bytesOutputtedFromEncoding = length / 4;
            return encoded;
        }

        /// <summary>
        /// Each ADPCM byte becomes two 16-bit samples, or 4 bytes: 3 input bytes give 12 output
        /// bytes, and all input is reported as used.
        /// </summary>
        protected override byte[] Decode(byte[] adpcm, int length, out int bytesUsedInDecoding, out int bytesOutputtedFromDecoding)
        {
            byte[] pcmOut = new byte[length * 4];
            int t = 0;
            for (int i = 0; i < length; i++)
            {
                short high = (short)((adpcm[i] >> 4) & 0xF);
                // Multiplying by 16 maps the 12-bit range onto 16 bits: 2047 gives 32752 and -2048
                // gives -32768, so the cast cannot overflow.
                byte[] pcmSampleHigh = BitConverter.GetBytes((short)(this.DecodeAdpcmSample(high, ref _decoderState) * 16));
                Buffer.BlockCopy(pcmSampleHigh, 0, pcmOut, t, 2);

                t = t + 2;
                short low = (short)(adpcm[i] & 0xF);
                byte[] pcmSampleLow = BitConverter.GetBytes((short)(this.DecodeAdpcmSample(low, ref _decoderState) * 16));
                Buffer.BlockCopy(pcmSampleLow, 0, pcmOut, t, 2);
                t = t + 2;
            }
            bytesUsedInDecoding = length;
            bytesOutputtedFromDecoding = t;
            return pcmOut;

        }


        /// <summary>
        /// Decode a single ADPCM sample 
        /// </summary>
        /// <param name="code"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        private short DecodeAdpcmSample(short code, ref AdpcmStatus status)
        {
            // Rebuilds the change from the step and the code bits. With step index 0 (step 16) and
            // code 5, the parts are 2 + 4 + 16 = 22, so Last 0 becomes 22 and the index rises by
            // 4. Integer division rounds each part down.
            short delta;
            short step = _stepSizeLookupTable[status.StepIndex];
            short newSample;

            /* Find difference between current and previous samples */
            delta = (short)(step / 8);
            if ((code & 1) == 1) delta = (short)(delta + (step / 4));
            if ((code & 2) == 2) delta = (short)(delta + (step / 2));
            if ((code & 4) == 4) delta = (short)(delta + step);
            // Bit 8 is the sign; it flips the whole delta, including the step / 8 base part.
            if ((code & 8) == 8) delta = (short)-delta;

            /* Add difference to get prediction and clamp result */
            newSample = (short)(status.Last + delta);
            if (newSample > 2047) newSample = 2047;
            if (newSample < -2048) newSample = -2048;
            status.Last = newSample; /* Store for prediction */
            // The sign bit is masked off, so a positive and a negative code move the step the same
            // way.
            status.StepIndex += _stepAdjustTable[code & 7];
            if (status.StepIndex < 0) status.StepIndex = 0;
            if (status.StepIndex > 48) status.StepIndex = 48;
            return newSample;
        }

        /// <summary>
        /// Encode a single ADPCM sample 
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        private short EncodeAdpcmSample(short sample, ref AdpcmStatus status)
        {
            // Splits the absolute difference from the last prediction into step, half-step and
            // quarter-step parts. For sample 22 with Last 0 and step 16: 22 ≥ 16 sets 4 and leaves
            // 6, 6 < 8, and 6 ≥ 4 sets 1, giving code 5.
            byte code = 0;
            short delta;
            short step = _stepSizeLookupTable[status.StepIndex];

            /* Find difference between current and previous samples */
            delta = (short)(sample - status.Last);
            if (delta < 0) code |= 8;
            if (delta < 0) delta = (short)-delta;

            if (delta >= step)
            {
                code |= 4;
                delta -= step;
            }

            if (delta >= step / 2)
            {
                code |= 2;
                delta -= (short)(step / 2);
            }

            if (delta >= step / 4)
            {
                code |= 1;
            }
            // Runs the decoder on the chosen code, so the encoder's prediction and step index
            // follow exactly what a decoder will rebuild rather than the true sample.
            status.Last = this.DecodeAdpcmSample(code, ref status);
            return code;
        }

        /// <summary>
        /// Both predictors go back to Last 0 and step index 0, the state a stream starts in.
        /// </summary>
        protected override void ResetCodecState()
        {
            _decoderState = new AdpcmStatus();
            _encoderState = new AdpcmStatus();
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
