/*
 * Converts audio between a source wave format and a target format through Windows ACM codecs, as a
 * buffered pipe around another stream. SuggestFormat checks that the conversion works in both
 * directions, filling in a PCM target from the source's fields when none is given.
 * InnerPipeStreamTo runs that check and rejects unsupported pairs before it creates one AcmStream
 * for decoding (source to target) and one for encoding (target to source). The read and write
 * caches are those streams' SourceBuffers, so Decode and Encode convert whatever bytes already sit
 * there and return the matching DestBuffer. Dispose releases both streams.
 */
using System;
using System.IO;
using NAudio.Wave.Compression;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    [AcmResamplingDriverAudioPipe]
    [AcmEncodingDriverAudioPipe]
    internal sealed class AcmDriverPipe : BufferedAudioPipe {

        static AcmDriverPipe()
        {
            // The pipe starts enabled, and the static setter changes this for every instance at
            // once.
            IsEnabled = true;
        }

        public static bool IsEnabled { get; set; }


        /// <summary>
        /// Returns true only when both ACM checks in SuggestFormat succeed. A null target is filled
        /// in only on this method's own copy of the parameter, so the caller never sees the
        /// default.
        /// </summary>
        public static bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            var ret = SuggestFormat(sourceformat, ref targetformat);

            if (ret != NAudio.MmResult.NoError)
                return false;

            return true;
        }

        /// <summary>
        /// When suggestedFormat is null, it is replaced through the ref with PCM built from
        /// compressedFormat. Zero fields fall back to 16 bits, 1 channel and 16000 Hz, so a source
        /// of 0 bits, 2 channels and 8000 Hz gives 16-bit stereo at 8000 Hz. Returns the first ACM
        /// error, or NoError.
        /// </summary>
        internal static NAudio.MmResult SuggestFormat(WaveFormat compressedFormat, ref WaveFormat suggestedFormat )
        {
            NAudio.MmResult ret;
            //If they have not supplied a suggested format then force pcm
            if (suggestedFormat == null)
            {
                int bits = compressedFormat.BitsPerSample == 0 ? 16 : compressedFormat.BitsPerSample;
                int channels = compressedFormat.Channels == 0 ? 1 : compressedFormat.Channels;
                int sampleRate = compressedFormat.SampleRate == 0 ? 16000 : compressedFormat.SampleRate;

                suggestedFormat = new WaveFormat(sampleRate, bits, channels);
            }

            
            //Is it possible to go from the source format to the suggested format
            ret = NAudio.Wave.Compression.AcmInterop.acmFormatSuggest(IntPtr.Zero, compressedFormat, suggestedFormat, System.Runtime.InteropServices.Marshal.SizeOf(suggestedFormat), AcmFormatSuggestFlags.FormatTag);
            
            // The forward query keeps the suggested format's tag fixed, and the reverse query
            // below keeps the sample rate fixed. A failure here returns at once, so the reverse
            // query never runs.
            if (ret != NAudio.MmResult.NoError)
                return ret;

            //Is it possible to go back from the suggested format to the source format
            ret = NAudio.Wave.Compression.AcmInterop.acmFormatSuggest(IntPtr.Zero, suggestedFormat, compressedFormat, System.Runtime.InteropServices.Marshal.SizeOf(compressedFormat), AcmFormatSuggestFlags.SamplesPerSecond);

            if (ret != NAudio.MmResult.NoError)
                return ret;

            //Alright its all good then...
            return NAudio.MmResult.NoError;
        }

        //Decoding conversion stream
        AcmStream _readConversionStream;

        //Encoding conversion stream
        AcmStream _writeConversionStream;

        #region CTOR
        /// <summary>
        /// Leaves the sub stream and both conversion streams unset until PipeStreamTo is called.
        /// </summary>
        public AcmDriverPipe()
            : base()
        {
        }

        public AcmDriverPipe(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            PipeStreamTo(subStream, sourceformat, targetformat);
        }
        #endregion

        /// <summary>
        /// The null target is defaulted here exactly as in SuggestFormat, so SuggestFormat always
        /// receives a non-null target from this path. If the check fails, the exception is thrown
        /// before SubStream or either conversion stream is assigned.
        /// </summary>
        protected override void InnerPipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        { 
            //Default the target format to PCM signed 
            if (targetformat == null)
            {
                int bits = sourceformat.BitsPerSample == 0 ? 16 : sourceformat.BitsPerSample;
                int channels = sourceformat.Channels == 0 ? 1 : sourceformat.Channels;
                int sampleRate = sourceformat.SampleRate == 0 ? 16000 : sourceformat.SampleRate;

                targetformat = new WaveFormat(sampleRate, bits, channels);
            }

            //Check if we can convert these...
            if (SuggestFormat(sourceformat, ref targetformat) != NAudio.MmResult.NoError)
                throw new System.NotSupportedException(string.Format("This pipe does not support converting from the given source ({0}) to target ({1}) format", sourceformat.ToString(), targetformat.ToString()));

            SubStream = subStream;

            //Create our conversion streams
            _readConversionStream = new AcmStream(sourceformat, targetformat);
            // This stream runs in the reverse direction, so data in the target format is converted
            // back into the source format.
            _writeConversionStream = new AcmStream(targetformat, sourceformat);
           
            base.InnerPipeStreamTo(subStream, sourceformat, targetformat);
        }

        #region Overrides
        public override bool CanRead
        {
            get
            {
                // Reading needs the decode stream, which is null after Dispose, so this then
                // reports false.
                return SubStream.CanRead && _readConversionStream != null;  
            }
        }
        public override bool CanSeek
        {
            get { return SubStream.CanSeek; }
        }
        public override bool CanWrite
        {
            get
            {
                return SubStream.CanWrite && _writeConversionStream != null;  
            }
        }

        public override void Flush()
        {
            SubStream.Flush();
        }
        #endregion

        #region Encoding/Decoding
        protected override byte[] WriteCache
        {
            get 
            {
                // Bytes placed in this cache are exactly the bytes that Encode's Convert call
                // consumes.
                return _writeConversionStream.SourceBuffer;
            }
        }

        protected override byte[] ReadCache
        {
            get 
            { 
                return _readConversionStream.SourceBuffer;
            }
        }

        protected override byte[] Encode(byte[] data, int length, out int bytesUsedInEncoding, out int bytesOutputtedFromEncoding)
        {
            // Convert reads up to length bytes from the encoder's SourceBuffer and reports through
            // bytesUsedInEncoding how many it consumed. The data argument is not read.
            bytesOutputtedFromEncoding = _writeConversionStream.Convert(length, out bytesUsedInEncoding);

            // This buffer is reused on every call, and only the first bytesOutputtedFromEncoding
            // bytes hold the current result.
            return _writeConversionStream.DestBuffer;
        }

        protected override byte[] Decode(byte[] data, int length, out int bytesUsedInDecoding, out int bytesOutputtedFromDecoding)
        {
            // Mirrors Encode on the decode stream, turning source-format bytes in ReadCache into
            // target-format bytes.
            bytesOutputtedFromDecoding = _readConversionStream.Convert(length, out bytesUsedInDecoding);
            
            return _readConversionStream.DestBuffer;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Flag: Has Dispose already been called?
        /// </summary>
        private bool _disposed = false;
        /// <summary>
        /// The flag makes sure the streams are released only once, while base.Dispose still runs on
        /// every call. Nulling the fields also turns CanRead and CanWrite false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    if (_readConversionStream != null)
                    {
                        _readConversionStream.Dispose();
                        _readConversionStream = null;
                    }

                    if (_writeConversionStream != null)
                    {
                        _writeConversionStream.Dispose();
                        _writeConversionStream = null;
                    }
                }
                _disposed = true;
            }
            base.Dispose(disposing);

        }
        #endregion
    }
}
