using SoundTouch.Utility;

namespace Core.Audio.Pipes
{
    using System;

    /// <summary>
    /// Specifies information about an AudioPipe
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    sealed class SoundTouchAudioPipeAttribute : AudioPipeAttribute
    {
        /// <inheritdoc />
        public override bool IsEnabled
        {
            get { return SoundTouchPipe.IsEnabled; }
            set { SoundTouchPipe.IsEnabled = value; }
        }

        /// <inheritdoc />
        public override AudioPipeType Type
        {
            get { return AudioPipeType.SignalProcessing; }
        }

        /// <inheritdoc />
        public override string Description
        {
            get { return "SoundTouch.Net 1.6.0 for Tone/Pitch/Speed Digital Signal Processing"; }
        }

        /// <inheritdoc />
        public override bool SupportsFormat(Formats.WaveFormat sourceformat, Formats.WaveFormat targetformat)
        {
            return SoundTouchPipe.SupportsFormat(sourceformat, targetformat);
        }

        /// <inheritdoc />
        public override AudioPipe PlumbAudioPipeInstance(System.IO.Stream subStream, Formats.WaveFormat sourceformat, Formats.WaveFormat targetformat)
        {
            var pipe = new SoundTouchPipe();
            pipe.PipeStreamTo(subStream, sourceformat, targetformat);
            return pipe;
        }
    }
}
namespace Core.Audio.Pipes
{
    using System;
    using System.IO;
    using System.IO.Audio;

    using Formats;

    /// <summary>
    /// Digital Signal Processing (DSP) pipe, which may be attached to an Audio input or output stream in order to
    /// Change, Speed, Tone or Balance the sound of it
    /// </summary>
    [SoundTouchAudioPipe]
    sealed class SoundTouchPipe : AudioPipe, Extensibility.IPlaybackSpeedAdjustable, Extensibility.IExtensibilityInterface
    {
        static SoundTouchPipe()
        {
            IsEnabled = true;
        }

        /// <inheritdoc />
        public static bool IsEnabled { get; set; }

        /// <inheritdoc />
        public static bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            if (targetformat == null)
                targetformat = sourceformat;
            if ((sourceformat.Encoding != WaveFormatEncoding.Pcm) || (targetformat.Encoding != WaveFormatEncoding.Pcm))
                return false;

            if ((sourceformat.BitsPerSample != 16) || (targetformat.BitsPerSample != 16))
                return false;

            //this pipe only supports the same input/output bitdepth
            if (targetformat.BitsPerSample != sourceformat.BitsPerSample)
                return false;
            return true;
        }

        /// <inheritdoc />
        public bool ExtensibilityEnabled { get; set; }

        /// <inheritdoc />
        public float PlaybackSpeed
        {
            get
            {
                return _playbackSpeed;
            }

            set
            {
                if (!value.Equals(_playbackSpeed))
                {
                    _soundTouch16.SetTempo(value);
                    _playbackSpeed = value;
                    _cacheBufferOffset = 0;
                    _cacheSize = 0;
                    ExtensibilityEnabled = !(1f.Equals(_playbackSpeed) && 1f.Equals(_playRate)) || !1f.Equals(_playPitch);
                }
            }
        }

        /// <inheritdoc />
        public float PlaybackRate
        {
            get
            {
                return _playRate;
            }

            set
            {
                if (!value.Equals(_playRate))
                {
                    _soundTouch16.SetRate(value);
                    _playRate = value;
                    _cacheBufferOffset = 0;
                    _cacheSize = 0;
                    ExtensibilityEnabled = !(1f.Equals(_playbackSpeed) && 1f.Equals(_playRate)) || !1f.Equals(_playPitch);
                }
            }
        }

        /// <inheritdoc />
        public float PlaybackPitch
        {
            get
            {
                return _playPitch;
            }

            set
            {
                if (!value.Equals(_playPitch))
                {
                    _soundTouch16.SetPitch(value);
                    _playPitch = value;
                    _cacheBufferOffset = 0;
                    _cacheSize = 0;
                    ExtensibilityEnabled = !(1f.Equals(_playbackSpeed) && 1f.Equals(_playRate)) || !1f.Equals(_playPitch);
                }
            }
        }

        /// <summary>
        /// Synchronises repositioning of the stream with reads from it
        /// </summary>
        private readonly object _repositionLock = new object();

        /// <inheritdoc />
        public override long Length
        {
            get { return SubStream.Length; }
        }

        /// <inheritdoc />
        public override long Position
        {
            get
            {
                return SubStream.Position;
            }

            set
            {
                lock (_repositionLock)
                {
                    SubStream.Position = value;
                    _cacheBufferOffset = 0;
                    _cacheSize = 0;
                }
            }
        }

        /// <inheritdoc />
        public override WaveFormat StreamFormat
        {
            get { return _streamFormat; }
        }

        /// <inheritdoc />
        public SoundTouchPipe()
        {
        }

        /// <inheritdoc />
        public SoundTouchPipe(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            PipeStreamTo(subStream, sourceformat, targetformat);
        }

        /// <inheritdoc />
        public override sealed void PipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            if (targetformat == null)
                targetformat = sourceformat;
            if (sourceformat.Encoding != WaveFormatEncoding.Pcm)
            {
                throw new NotSupportedException(string.Format("Encoding Format {0} is not supported, Volume Pipe only supports PCM streams", 
                                                              sourceformat.Encoding.ToString("g")));
            }

            if (!SupportsFormat(sourceformat, targetformat))
                throw
                    new NotSupportedException(
                        string.Format("This pipe does not support converting from the given source ({0}) to target ({1}) format",
                                      sourceformat,
                                      targetformat));

            SubStream = subStream;

            _streamFormat = targetformat;
            switch (_streamFormat.BitsPerSample)
            {
                case 8:
                    throw new NotImplementedException("8 bit support has not yet been implemented");
                case 16:
                    _soundTouch16 = new SoundTouch.SoundTouch<Int16, long>();
                    _soundTouch16.SetSampleRate(_streamFormat.SampleRate);
                    _soundTouch16.SetChannels(_streamFormat.Channels);
                    _soundTouch16.SetSetting(SoundTouch.SettingId.SequenceDurationMs, 40); // Unique identifier for using the SetSetting function.
                    _soundTouch16.SetSetting(SoundTouch.SettingId.SeekwindowDurationMs, 15); // Unique identifier for using the SetSetting function.
                    _soundTouch16.SetSetting(SoundTouch.SettingId.OverlapDurationMs, 8); // Unique identifier for using the SetSetting function.
                    break;
                case 32:
                    throw new NotImplementedException("32 bit support has not yet been implemented");
                default:
                    throw new
                        NotSupportedException("Only 16 bit playback is supported");
            }

            _sampleByteSize = (_streamFormat.BitsPerSample / 8) * _streamFormat.Channels;
        }
        
        /// <inheritdoc />
        public override int Read(byte[] outputBuffer, int offset, int numBytes)
        {
            // If we're not processing the audio stream - just pump it through the chain
            if (!ExtensibilityEnabled)
                return SubStream.Read(outputBuffer, offset, numBytes);

            int sourceByteSize = numBytes;
            int numBytesRead = 0;
            lock (_repositionLock)
            {

                // If we have cache bytes, push those in first

                if (_cacheSize != 0)
                {
                    var toCopy = Math.Min(_cacheSize, numBytes);
                    Array.Copy(_cacheBuffer, _cacheBufferOffset, outputBuffer, offset, toCopy);
                    _cacheSize -= toCopy;

                    if (_cacheSize == 0)
                    {
                        _cacheBufferOffset = 0;
                    }
                    else
                    {
                        _cacheBufferOffset += toCopy;
                    }

                    numBytesRead += toCopy;
                    offset += toCopy;
                }

                // Now read from the underlying stream again until we have all our bytes in
                // or we've read nothing extra from the stream


                var inputSampleCache = new WaveBuffer(sourceByteSize);
                while (numBytesRead < numBytes)
                {
                    int inputRead = SubStream.Read(inputSampleCache, 0, sourceByteSize);
                    if (inputRead == 0)
                        break;

                    _cacheBuffer = SoundTouchProcessing(inputSampleCache.ShortBuffer, (inputRead / _sampleByteSize));

                    // Copy retrieved data into output


                    var toCopy = Math.Min(_cacheBuffer.Length, numBytes - numBytesRead);
                    Array.Copy(_cacheBuffer, 0, outputBuffer, offset, toCopy);

                    // if we have any left over, store them away
                    if (toCopy < _cacheBuffer.Length)
                    {
                        _cacheBufferOffset = toCopy;
                        _cacheSize = _cacheBuffer.Length - toCopy;
                    }
                    else
                    {
                        _cacheBufferOffset = 0;
                        _cacheSize = 0;
                    }

                    // increment offset
                    offset += toCopy;

                    numBytesRead += toCopy;
                }
            }

            return numBytesRead;
        }

        /// <summary>
        /// Processes the specified number of 16bit data frames (a sample per channel) from within a buffer using SoundTouch
        /// </summary>
        public byte[] SoundTouchProcessing(short[] data, int length)
        {
            _soundTouch16.PutSamples(data, length);
            var outputBuffer = new WaveBuffer(_soundTouch16.AvailableSamples * _sampleByteSize);
            _soundTouch16.ReceiveSamples(outputBuffer.ShortBuffer, _soundTouch16.AvailableSamples * _sampleByteSize);

            return outputBuffer;
        }

        /// <summary>
        /// Writes a collection of data into the audio stream to be process
        /// </summary>
        /// <param name="data">An array containing the information to send to the underlying hardware system</param>
        /// <param name="offset">The starting position in the collection</param>
        /// <param name="count">The number of bytes from the array</param>
        [Obsolete("Use Write instead")]
        public void WriteData(byte[] data, int offset, int count)
        {
            Write(data, offset, count);
        }

        /// <inheritdoc />
        public override void Write(byte[] data, int offset, int count)
        {
            SubStream.Write(data, offset, count);
        }

        /// <inheritdoc />
        public override bool CanRead
        {
            get { return SubStream.CanRead; }
        }

        /// <inheritdoc />
        public override bool CanSeek
        {
            get { return SubStream.CanSeek; }
        }

        /// <inheritdoc />
        public override bool CanWrite
        {
            get { return SubStream.CanWrite; }
        }

        /// <inheritdoc />
        public override void Flush()
        {
            SubStream.Flush();
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _soundTouch16 = null;

                }

                _disposed = true;
            }
            base.Dispose(disposing);
        }

        private WaveFormat _streamFormat;
        private SoundTouch.SoundTouch<Int16, long> _soundTouch16;
        private Int32 _sampleByteSize = 2;

        private Single _playbackSpeed = 1;

        private Single _playRate = 1;

        private Single _playPitch = 1;

        private byte[] _cacheBuffer;
        private int _cacheBufferOffset;
        private int _cacheSize;

        private bool _disposed;
    }
}
namespace Core.Audio.Pipes
{
    using System;
    using System.IO;

    using Core.Audio.Formats;

    /// <summary>
    /// Specifies information about an AudioPipe
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    sealed class DrabetiaVoxEncryptionStandardAudioPipeAttribute : AudioPipeAttribute
    {
        /// <inheritdoc />
        public override bool IsEnabled
        {
            get { return DrabetiaVoxEncryptionStandardPipe.IsEnabled; }
            set { DrabetiaVoxEncryptionStandardPipe.IsEnabled = value; }
        }

        /// <inheritdoc />
        public override AudioPipeType Type
        {
            get { return AudioPipeType.Encryption; }
        }

        /// <inheritdoc />
        public override string Description
        {
            get { return "Drabetia Vox Encryption/Decryption Standard"; }
        }

        /// <inheritdoc />
        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            return DrabetiaVoxEncryptionStandardPipe.SupportsFormat(sourceformat, targetformat);
        }

        /// <inheritdoc />
        public override AudioPipe PlumbAudioPipeInstance(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            var pipe = new DrabetiaVoxEncryptionStandardPipe();
            pipe.PipeStreamTo(subStream, sourceformat, targetformat);
            return pipe;
        }
    }
}
namespace Core.Audio.Pipes
{
    using System;
    using System.IO;

    using Core.Audio.Errors;
    using Core.Audio.Formats;

    /// <summary>
    /// Provides Audio Input/Output pipe to encrypt and decrypt Drabetia Encrypted format streams into and from memory
    /// </summary>
    [DrabetiaVoxEncryptionStandardAudioPipe]
    sealed class DrabetiaVoxEncryptionStandardPipe : AudioPipe
    {

        /// <inheritdoc />
        public static bool IsEnabled { get; set; }

        /// <inheritdoc />
        static DrabetiaVoxEncryptionStandardPipe()
        {
            IsEnabled = true;
        }

        /// <inheritdoc />
        public static bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            var enType = sourceformat as IDrabetiaEncryptedFormat;
            if ((enType != null) && (enType.IsEncrypted) && (enType.EncryptionType == DrabetiaEncryptionType.DrabetiaVoxEncryptionStandard))
                return true;
            return false;
        }

        /// <inheritdoc />
        public override WaveFormat StreamFormat { get { return _streamFormat; } }

        /// <inheritdoc />
        public override long Length { get { return SubStream.Length; } }

        /// <inheritdoc />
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

        /// <inheritdoc />
        public override sealed void PipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            if (!(sourceformat is IDrabetiaEncryptedFormat))
                throw new NotSupportedException("Unable to use Drabetia Standard Encrypted stream on non Drabetia format");
            _encryptionFormat = sourceformat as IDrabetiaEncryptedFormat;
            _subStreamFormat = sourceformat;
            SubStream = subStream;

            // Make sure parts are valid, if we got here it should be a IDrabetiaFormat anyway due to the header read checks
            if (!_encryptionFormat.IsEncrypted)
                throw new NotSupportedException("Unable to use Drabetia Standard Encrypted stream as sub stream is not encrypted");
            if (_encryptionFormat.EncryptionType != DrabetiaEncryptionType.DrabetiaVoxEncryptionStandard)
                throw new NotSupportedException("Drabetia Standard Encrypted stream can only be used to decrypt the Drabetia Vox Encryption Standard");

            _cipherKey = CalculateCipher(Convert.ToInt32(_encryptionFormat.EncryptionKey));

            _streamFormat = _encryptionFormat.UnencryptedFormat;
        }

        /// <inheritdoc />
        public override bool CanRead { get { return SubStream.CanRead; } }

        /// <inheritdoc />
        public override bool CanSeek { get { return SubStream.CanSeek; } }

        /// <inheritdoc />
        public override bool CanWrite { get { return SubStream.CanWrite; } }

        /// <inheritdoc />
        public override void Flush()
        {
            SubStream.Flush();
        }

        /// <inheritdoc />
        public override int Read(byte[] destBuffer, int offset, int count)
        {
            var position = SubStream.Position;
            var cnt = SubStream.Read(destBuffer, offset, count);
            DecryptData(destBuffer, offset, cnt, position);
            return cnt;
        }

        /// <summary>
        /// Writes a collection of data into the audio stream to be process
        /// </summary>
        /// <param name="data">An array containing the information to send to the underlying hardware system</param>
        /// <param name="offset">The starting position in the collection</param>
        /// <param name="count">The number of bytes from the array</param>
        [Obsolete("Use Write instead")]
        public void WriteData(byte[] data, int offset, int count)
        {
            Write(data, offset, count);
        }

        /// <inheritdoc />
        public override void Write(byte[] data, int offset, int count)
        {
          EncryptData(data, offset, count, SubStream.Position);
            SubStream.Write(data,offset,count);
        }

        /// <summary>
        /// Decrypt the data pointed to by the buffer
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset">Where the data starts in the buffer</param>
        /// <param name="length"></param>
        /// <param name="position">The data's position in the stream, which sets the cipher's phase</param>
        private void DecryptData(byte[] buffer, int offset, int length, long position)
        {
            var cipher = _cipherKey;
            if (cipher == null || cipher.Length < 4) return;

            // Also the original code resets the position if more than 64 (512 bytes)
            // Right now we'll respect that via the buffer block align, which according to SpeechMike spec is around 2048 bytes

            int blockAlign = _subStreamFormat.BlockAlign; ;
            int bufferIndex = (int)((blockAlign > 64 ? position % blockAlign : position) % 4);

            for (int i = 0; i < length; i++)
            {
                if (blockAlign > 64)
                {
                    // we need to know how far into the stream we are, so we detect chopped or merged out buffers correctly
                    if ((position + i) % blockAlign == 0)
                        bufferIndex = 0;
                }

                int cleanInput = (buffer[offset + i] - bufferIndex * 53 - 7);
                if (cleanInput < 0)
                    cleanInput += 256;

                buffer[offset + i] = (byte)(cipher[bufferIndex] ^ cleanInput);
                bufferIndex++;
                if (bufferIndex > 3)
                    bufferIndex = 0;
            }

            return;
        }
        /// <summary>
        /// Encrypt the data pointed to by the buffer
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset">Where the data starts in the buffer</param>
        /// <param name="length"></param>
        /// <param name="position">The data's position in the stream, which sets the cipher's phase</param>
        public void EncryptData(byte[] buffer, int offset, int length, long position)
        {
            var cipher = _cipherKey;
            if (cipher == null || cipher.Length < 4) return;

            // Also the original code resets the position if more than 64 (512 bytes)
            // Right now we'll respect that via the buffer block align, which according to SpeechMike spec is around 2048 bytes

            int blockAlign = _subStreamFormat.BlockAlign; ;
            int bufferIndex = (int)((blockAlign > 64 ? position % blockAlign : position) % 4);

            for (int i = 0; i < length; i++)
            {
                if (blockAlign > 64)
                {
                    // we need to know how far into the stream we are, so we detect chopped or merged out buffers correctly
                    if ((position + i) % blockAlign == 0)
                        bufferIndex = 0;
                }


                var cleanInput = (Int32)(cipher[bufferIndex] ^ buffer[offset + i]);
                cleanInput = (cleanInput + bufferIndex * 53 + 7);
                if (cleanInput > 255)
                    cleanInput -= 256;
                buffer[offset + i] = (byte)cleanInput;

                bufferIndex++;
                if (bufferIndex > 3)
                    bufferIndex = 0;
            }
        }

        /// <summary>
        /// Calculates the cipher used for encrypting info
        /// </summary>
        /// <param name="key">The Key Seed</param>
        /// <returns></returns>
        private int[] CalculateCipher(int key)
        {
            int[] cipher = new int[4];
            int tempKey = key ^ 1294560259;
            cipher[1] = tempKey >> 24;
            tempKey -= cipher[1] << 24;
            cipher[3] = tempKey >> 16;
            tempKey -= cipher[3] << 16;
            cipher[2] = tempKey >> 8;
            cipher[0] = tempKey - (cipher[2] << 8);
            return cipher;
        }
        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
            }
            base.Dispose(disposing);
        }

        private WaveFormat _subStreamFormat;
        private WaveFormat _streamFormat;
        private IDrabetiaEncryptedFormat _encryptionFormat;
        private Int32[] _cipherKey;
        private bool _disposed = false;
    }
}
namespace Core.Audio.Hardware
{
    using System;

    using Logging;

    /// <summary>
    /// Defines a static abstract factory class that retrieves the correct Hardware interface for the host OS
    /// </summary>
    static class HardwareInterfaceFactory
    {
        private static IHardwareInterface _hardwareInterface;

        /// <summary>
        /// Gets an IHardwareInterface that may be used to perform audio output and and input
        /// </summary>
        public static IHardwareInterface Interface
        {
            get
            {
                if (_hardwareInterface == null)
                {
                    var log = LogManager.GetLogger();
                    log.Debug("Detected OS Major version as {0}", Environment.OSVersion.Version.Major);

                    // A setting may name the interface to use instead (assembly-qualified type
                    // name), e.g. a stand-in device where the host has no sound card.
                    var configured = Environment.GetEnvironmentVariable("CORE_AUDIO_HARDWARE_INTERFACE");
                    if (!string.IsNullOrEmpty(configured))
                    {
                        log.Debug("Using the configured audio hardware interface {0}", configured);
                        _hardwareInterface = (IHardwareInterface)Activator.CreateInstance(Type.GetType(configured, true));
                    }
                    else if (Environment.OSVersion.Version.Major < 6) // XP or older
                    {
                        log.Debug("Using WinMM audio API");
                        _hardwareInterface = new WindowsMultimediaHardwareInterface();
                    }
                    else // Windows Vista or newer
                    {
                        log.Debug("Using WinMM audio API");
                        _hardwareInterface = new WindowsMultimediaHardwareInterface();
                    }
                }
                return _hardwareInterface;
            }
        }
    }
}
namespace Core.Audio.Hardware
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Core.Audio.Errors;
    using Core.Audio.Formats;
    using Core.Audio.Logging;
    using NAudio;
    using NAudio.Wave;

    /// <summary>
    /// Provides a Microphone independent interface for providing and recording audio data via the windows multimedia (WinMM) APIs
    /// </summary>
    public class WindowsMultimediaAudioInputDevice : IAudioHardwareIn, IDisposable
    {
        private IntPtr _waveInHandle;

        /// <summary>
        /// Used to lock streaming access to the audio i/o system
        /// </summary>
        private readonly Object _stateLock = new Object();
        /// <summary>
        /// Used to lock MMR based functions as multi-threaded locks are not created with this library i.e. MMR Resets generally just fail instead of block over another lock
        /// </summary>
        private readonly Object _waveInLock = new Object();
        private static readonly ILogger Logger = LogManager.GetLogger();
        private readonly WaveInterop.WaveCallback callbackDel;
        private int _isStreaming;
        private WaveInBuffer[] _buffers;
        private WaveCallbackInfo _callbackInfo;
        private readonly SynchronizationContext _syncContext;
        private bool _hasValidHandle;

        /// <summary>
        /// Initializes the <see cref="WindowsMultimediaAudioInputDevice" /> class.
        /// </summary>
        public WindowsMultimediaAudioInputDevice()
        {
            _syncContext = SynchronizationContext.Current;
            if (_syncContext == null)
                throw new InvalidOperationException(
                    "Thread does not contain and Synchronization Context, instance may only be Initialized on a thread with a Synchronization Context such as a Ui thread");


            WaveFormat = new Core.Audio.Formats.WaveFormat(8000, 16, 1);
            BufferMilliseconds = 160;
            NumberOfBuffers = 3;

            _callbackInfo = WaveCallbackInfo.NewWindow();
            callbackDel = Callback;
            _callbackInfo.Connect(callbackDel);
        }

        /// <inheritdoc />
        public int BufferMilliseconds { get; set; }

        /// <inheritdoc />
        public int NumberOfBuffers { get; set; }

        /// <inheritdoc />
        public Core.Audio.Formats.WaveFormat WaveFormat { get; set; }
        /// <inheritdoc />
        public int DeviceNumber => CurrentDevice is WindowsMultimediaHardwareAudioDevice
            ? ((WindowsMultimediaHardwareAudioDevice)CurrentDevice).DeviceId
            : 0;

        /// <inheritdoc />
        public IHardwareAudioDevice CurrentDevice { get; protected set; }

        /// <inheritdoc />
        public void SetHardwareDevice(IHardwareAudioDevice device)
        {
            CurrentDevice = device;
        }

        /// <inheritdoc />
        public void StartStreaming()
        {
            lock (_stateLock)
            {
                if (Interlocked.CompareExchange(ref _isStreaming, 1, 1) == 1)
                    throw new AudioException("Unable to start in stream as streaming is already in progress ");

                OpenWaveInDevice();
                CreateBuffers();
                WaveInStart();

                Interlocked.Exchange(ref _isStreaming, 1);
            }
        }

        /// <inheritdoc />
        public void StopStreaming()
        {
            lock (_stateLock)
            {
                if (Interlocked.CompareExchange(ref _isStreaming, 0, 0) == 0)
                    throw new AudioException("Unable to stop in stream as streaming is not in progress ");
                Interlocked.Exchange(ref _isStreaming, 0);

                WaveInStop();
                CloseWaveInDevice();
            }
        }

        /// <inheritdoc />
        public event EventHandler<WaveInEventArgs> DataAvailable;

        /// <inheritdoc />
        public event StreamingStoppedHandler StreamingStopped;

        private void Callback(IntPtr waveInHandle, WaveInterop.WaveMessage message, IntPtr userData, WaveHeader waveHeader, IntPtr reserved)
        {
            try
            {
                lock (_stateLock)
                {
                    if (message == WaveInterop.WaveMessage.WaveInClose)
                    {
                        if (Interlocked.CompareExchange(ref _isStreaming, 0, 0) == 0)
                            RaiseStreamingStoppedEvent(StreamingStoppedReason.StopRequested);
                        if (_buffers != null)
                        {
                            for (var n = 0; n < _buffers.Length; n++)
                                _buffers[n].Dispose();

                            _buffers = null;
                        }
                    }
                    else if (message == WaveInterop.WaveMessage.WaveInData)
                    {
                        // Retrieve the user data returns the handle that was originally allocated to the buffer.
                        var hBuffer = (GCHandle)waveHeader.userData;
                        var buffer = (WaveInBuffer)hBuffer.Target;  // extract the buffer.
                        if (buffer == null) return;

                        if (DataAvailable != null)
                            DataAvailable(this, new WaveInEventArgs(buffer.Data, buffer.BytesRecorded));

                        // Reuse the buffer.
                        if (_hasValidHandle)
                            buffer.Reuse();
                    }
                }
            }
            catch (MmException ex)
            {
                Logger.Error(ex, "Exception was raise with in the context call back");
                if (ex.Result == MmResult.BadDeviceId ||
                    ex.Result == MmResult.NoDriver)
                {
                    RaiseStreamingStoppedEvent(StreamingStoppedReason.DeviceRemoved);
                }
                else
                {
                    RaiseStreamingStoppedEvent(StreamingStoppedReason.UnknownError);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Failed to read stream");
                RaiseStreamingStoppedEvent(StreamingStoppedReason.UnknownError);
            }
        }
        private void RaiseStreamingStoppedEvent(StreamingStoppedReason reason)
        {
            // Note : This call should be protected with lock calls, do not need to do this at it
            //        the caller for this method is in interlocked anyway
            try
            {
                if (Interlocked.CompareExchange(ref _isStreaming, 1, 1) == 1)
                    CloseWaveInDevice();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Failed to close wave in device");
            }

            var copy = StreamingStopped;
            _syncContext.Post(state =>
            {
                if (copy == null) return;
                copy(this, new StreamingStoppedEventArgs(reason));
                Interlocked.Exchange(ref _isStreaming, 0);
            }, null);
        }
        private void CreateBuffers()
        {
            try
            {
                var bufferSize = BufferMilliseconds * WaveFormat.AverageBytesPerSecond / 1000;
                _buffers = new WaveInBuffer[NumberOfBuffers];
                for (var index = 0; index < _buffers.Length; index++)
                {
                    _buffers[index] = new WaveInBuffer(_waveInHandle, bufferSize);
                }
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        private void OpenWaveInDevice()
        {
            try
            {
                MmResult mmr;
                lock (_waveInLock)
                {
                    mmr = _callbackInfo.WaveInOpen(out _waveInHandle, DeviceNumber, WaveFormat, Callback);
                }
                _hasValidHandle = (_waveInHandle != IntPtr.Zero);
                MmException.Try(mmr, "WaveInOpen");
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        private void CloseWaveInDevice()
        {
            // Some devices generate an error, they are written to support construct
            // and dispose and do not take in to account when an inheritor is in the
            // middle of streaming. They are just though away and the GC takes care
            // of reclaiming the handle, I would just not be in to many hurries to
            // re-create the object. Therefore ensure you always stop first!

            // Should really just wrap these in a notification to uses, or an event
            // they are errors of their own that should be managed by the calling
            // context.

            if (!_hasValidHandle)
                return;

            try
            {
                MmResult mmr;
                lock (_waveInLock)
                {
                    mmr = WaveInterop.WaveInReset(_waveInHandle);
                }
                MmException.Try(mmr, "WaveInReset");
                lock (_waveInLock)
                {
                    mmr = WaveInterop.WaveInClose(_waveInHandle);
                }
                MmException.Try(mmr, "WaveInClose");
                _hasValidHandle = false;
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        private void WaveInStart()
        {
            try
            {
                MmResult mmr;
                lock (_waveInLock)
                {
                    mmr = WaveInterop.WaveInStart(_waveInHandle);
                }
                MmException.Try(mmr, "WaveInStart");
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        private void WaveInStop()
        {
            try
            {
                MmResult mmr;
                lock (_waveInLock)
                {
                    mmr = WaveInterop.WaveInStop(_waveInHandle);
                }
                MmException.Try(mmr, "WaveInOpen");
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Translates a raised exception into an AudioException which allows a user a standard method for exception handling
        /// </summary>
        /// <param name="ex"></param>
        private void ProcessException(Exception ex)
        {
            if (ex is MmException)
            {
                var mmx = ex as MmException;
                if (mmx.Result == MmResult.BadDeviceId)
                    throw new InvalidAudioDeviceException(mmx.Result.ToString("g"), mmx) { Device = CurrentDevice };
                if (mmx.Result == MmResult.NoDriver)
                    throw new NoAudioDeviceException(mmx.Result.ToString("g"), mmx);
                throw new AudioException(mmx.Result.ToString("g"), mmx);
            }
            throw new AudioException(ex, "Unhandled Exception");
        }

        #region Dispose Implimentation

        /// <summary>
        ///  Unmanaged destructor
        /// </summary>
        ~WindowsMultimediaAudioInputDevice()
        {
            if (Logger != null)
                Logger.Warning("Input WinMM streaming object was not disposed, device handle may not have been released");
            Dispose(false);
        }

        /// <summary>
        /// Disposes of resources created by this instance
        /// </summary>
        /// <param name="disposing">True to dispose of disposable resources</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Attempt a clean shutdown
                try
                {
                    if (Interlocked.CompareExchange(ref _isStreaming, 1, 1) == 1)
                        StopStreaming();
                }
                catch (Exception ex)
                {
                    Logger.Warning(ex, "Attempt to stop WinMM Audio input streaming failed on object dispose");
                }
                if (_callbackInfo != null)
                {
                    _callbackInfo.Disconnect();
                    _callbackInfo = null;
                }
            }
        }

        /// <summary>
        /// Disposes of the Audio Output System, which will shut down the hardware interface if it is running
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }

}
namespace Core.Audio.Hardware {

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Core.Audio.Formats;
    using Core.Audio.Logging;

    using NAudio;
    using NAudio.CoreAudioApi;

    /// <summary>
    /// Provides and interface to Request information about audio hardware via the WASAPI APIs
    /// </summary>
    public class WasapiHardwareInterface : IHardwareInterface
    {
        private static readonly IList<string> FullDeviceNames = new List<string>();
        private static readonly ILogger _logger = LogManager.GetLogger();
        /// <inheritdoc />
        public WaveFormat ExpectedAudioFormat { get { return new WaveFormat(44000, 32, 2); } }

        /// <summary>
        /// Resolves a short device name into a full length device name
        /// </summary>
        /// <param name="shortDeviceName"></param>
        /// <returns></returns>
        internal static string ResolveFullDeviceName(string shortDeviceName)
        {
            // Non supported on XP
                if (Environment.OSVersion.Version.Major >= 6)
                {
                try
                {
                    // check cached names first
                    foreach (var fullName in FullDeviceNames)
                    {
                        if (fullName.StartsWith(shortDeviceName))
                            return fullName;
                    }

                    // Refresh cache and check again
                    using (var enumerator = new MMDeviceEnumerator())
                    {
                        foreach (var device in enumerator.EnumerateAudioEndPoints(DataFlow.All, DeviceState.Active))
                        { // Including Bluetooth and HD audio hands-free devices adds an extra string to the names.

                            if ((device.FriendlyName != device.DeviceFriendlyName)
                                && !string.IsNullOrWhiteSpace(device.DeviceFriendlyName))
                            {
                                if (device.FriendlyName != null) FullDeviceNames.Add(string.Format("{0} ({1})", device.FriendlyName, device.DeviceFriendlyName));
                            }
                            else
                            {
                                if (device.FriendlyName != null) FullDeviceNames.Add(string.Format("{0}", device.FriendlyName));
                            }
                        }
                    }
                    // Second check after refresh
                    foreach (var fullName in FullDeviceNames)
                    {
                        if (fullName.StartsWith(shortDeviceName))
                            return fullName;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Debug(ex, "Failed to access MMDeviceEnumerator");
                }
            }

            // We found nothing
            return shortDeviceName;
        }

        /// <inheritdoc />
        public IList<IHardwareAudioDevice> GetInputDevices()
        {
            var enumerator = new MMDeviceEnumerator();
            return enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active)
                .Select(device => new WasapiHardwareAudioDevice(device)).Cast<IHardwareAudioDevice>().ToList();
        }

        /// <inheritdoc />
        public IList<IHardwareAudioDevice> GetOutputDevices()
        {
            var enumerator = new MMDeviceEnumerator();
            return enumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active)
                .Select(device => new WasapiHardwareAudioDevice(device)).Cast<IHardwareAudioDevice>().ToList();
        }

        /// <inheritdoc />
        public IAudioHardwareIn GetAudioInInterface()
        {
            return new WasapiAudioInputDevice();
        }

        /// <inheritdoc />
        public IAudioHardwareOut GetAudioOutInterface()
        {
            return new WasapiAudioOutputDevice();
        }
    }
}
