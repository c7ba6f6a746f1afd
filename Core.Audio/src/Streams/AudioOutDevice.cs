using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Forms;
using Core.Audio.Controllers;
using Core.Audio.Formats;
using Core.Audio.Hardware;
using Core.Audio.Logging;

namespace Core.Audio.Streams
{    
    #region Using Directives

    #endregion

    /// <summary>
    /// A unmanaged Audio Output streaming device, this class is a simple wrapper around the audio hardware output interface.
    /// 
    /// This device must be specified with a delegate to upstream provider of audio data which it will request data it needs from.
    /// It must then be told of its current audio format and on which device to play the data through. This class must be passed the current audio
    /// device contorller instance.
    /// 
    /// And the instance must be initialized on a thread with a message loop ie a ui thread. This is so the instance properly responds to the
    /// ondeviceChanged event. This instance must be disposed by the client. Failure to dispoe will cause the finalizer to log a warning.
    /// </summary>
    internal class AudioOutDevice : IAudioOutStream, IDisposable
    {
        #region Static Fields and Constants

        /// <summary>
        /// Named after this class, because GetLogger reads the static initializer's frame.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger();

        #endregion

        #region Fields

        private readonly object _stateLock = new object();

        private IAudioHardwareOut _audioOutpuDevice;

        /// <summary>
        /// An int rather than a bool so Interlocked can set it. 1 means streaming.
        /// </summary>
        private int _isStreaming = 0;
        private Thread _messgeThread;
        private readonly ManualResetEvent _streamingComplete = new ManualResetEvent(false);

        /// <summary>
        /// Milliseconds StopStream waits for the hardware's stopped event.
        /// </summary>
        private const int _streamingCompleteTimeOut = 200;
        private IAudioDeviceController _audioDeviceController;
        private bool _disposed;

        #endregion

        #region Constructors and Destructor

        public AudioOutDevice()
        {
        }

        #endregion

        #region Public Properties

        public virtual WaveFormat WaveFormat { get; private set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Must run on a message-loop thread. That thread is recorded so StopStream can refuse to
        /// run on it.
        /// </summary>
        public virtual void Initialize(ReadStream readStreamDelegate, WaveFormat format, IAudioDeviceController audioDeviceController)
        {
            if (!Application.MessageLoop)
            {
                throw new InvalidOperationException(
                    "Thread does not contain a message loop, instance may only be Initialized on a thread with a message loop such as a Ui thread");
            }

            _messgeThread = Thread.CurrentThread;

            WaveFormat = format;

            _audioDeviceController = audioDeviceController;

            // Unsubscribed in Dispose.
            _audioDeviceController.OutputDeviceChanged += OutputAudioDeviceChanged;

             _audioOutpuDevice = _audioDeviceController.GetAudioOutInterface();
            _audioOutpuDevice.StreamingStopped += PlaybackStopped;            
            _audioOutpuDevice.Initialise(new AudioWaveProvider(readStreamDelegate, format));
        }

        public virtual void StartStream()
        {
            if (_audioOutpuDevice == null)
            {
                throw new InvalidOperationException(
                    "Unable to start the current stream as this instance is not yet Initialized");
            }

            lock (_stateLock)
            {
                // Sets the flag and returns the old value. A second start while streaming does
                // nothing. The lock keeps the device switch and start from interleaving with
                // another start.
                if (Interlocked.Exchange(ref _isStreaming, 1) == 1)
                {
                    return;
                }

                // Rebinds the hardware only when the controller's output differs from the current
                // one.
                if (!Equals(_audioDeviceController.OutputDevice, _audioOutpuDevice.CurrentDevice))
                {
                    _audioOutpuDevice.SetHardwareDevice(_audioDeviceController.OutputDevice);
                }

                // Cleared before starting, so a signal from an earlier run cannot satisfy the next
                // StopStream wait.
                _streamingComplete.Reset();

                try
                {
                    _audioOutpuDevice.StartStream();
                }
                catch
                {
                    // force a state rest, this happens if audio format cannot be played upon the given hardware.
                    PlaybackStopped(this, new StreamingStoppedEventArgs(StreamingStoppedReason.UnknownError));

                    // Rethrown after state is reset, so the caller still sees the original
                    // failure.
                    throw;
                }
            }
        }

        public virtual void StopStream()
        {
            if (_audioOutpuDevice == null)
            {
                throw new InvalidOperationException(
                    "Unable to start the current stream as this instance is not yet Initialized");
            }

            // StopStream blocks waiting for the stopped event, so it is rejected on the recorded
            // message thread.
            if (_messgeThread == Thread.CurrentThread)
            {
                throw new InvalidOperationException(
                    "Thread Deadlock detected, unable to perform operation whilst on the thread that this instance was created on ");
            }

            // Not streaming means nothing to stop.
            if (_isStreaming == 0)
            {
                return;
            }

            // stop the stream
            _audioOutpuDevice.StopStream();

            // when the stream is stopped it should trigger a stopped event which will reset the Sync Object. However we need to 
            // make sure the output hardware is actaully finished playing by waiting a short while. if not after this the hareware fails to empty its buffer and so
            // begins playing this off the next time the stream is restarted.
            if (!_streamingComplete.WaitOne(_streamingCompleteTimeOut))
            {
                Logger.Warning("Hardware never replied with a complete event, hardware buffer will be dumped.");
            }
            
            // Cleared whether or not the event arrived within the timeout.
            Interlocked.Exchange(ref _isStreaming, 0);            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Playback stopped callback is from another thread so make sure to signal the waiting stop
        /// </summary>        
        private void PlaybackStopped(object sender, StreamingStoppedEventArgs e)
        {
            // Always signalled, which releases a waiting StopStream.
            _streamingComplete.Set();

            // Only a reason other than StopRequested clears the flag and raises
            // StreamStoppedUnexpectedly.
            if (e.Reason != StreamingStoppedReason.StopRequested)
            {
                Interlocked.Exchange(ref _isStreaming, 0);

                OnSteamStoppedUnexptectedly();
            }
        }

        public event EventHandler StreamStoppedUnexpectedly;

        private void OnSteamStoppedUnexptectedly()
        {
            // The local copy keeps a handler removed after the check from being nulled before the
            // call.
            var handler = StreamStoppedUnexpectedly;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        

        /// <summary>
        /// Stops playback when the controller's output device changes, then reports it as an
        /// unexpected stop.
        /// </summary>
        private void OutputAudioDeviceChanged(object sender, EventArgs e)
        {

            // Compares 0 with 0, which changes nothing and serves as an atomic read.
            if (Interlocked.CompareExchange(ref _isStreaming, 0, 0) == 0)
            {
                return;
            }

            try
            {
                Logger.Debug("current audio output device has changed, stopping audio streaming");                

                StopStream();

                OnSteamStoppedUnexptectedly();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so they do not reach the code raising
                // the event.
                Logger.Warning(ex, "Failed to stop audio device after the current audio changed");
            }
        }

        #endregion

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                if (_audioDeviceController != null)
                {
                    // Unsubscribing keeps the controller from calling into this instance after
                    // disposal.
                    _audioDeviceController.OutputDeviceChanged -= OutputAudioDeviceChanged;
                    _audioDeviceController = null;
                }

                if (_audioOutpuDevice != null)
                {
                    // Disposed only when the hardware object implements IDisposable. A failure is
                    // logged, and the reference is cleared anyway.
                    if (_audioOutpuDevice is IDisposable)
                    {
                        try
                        {
                            (_audioOutpuDevice as IDisposable).Dispose();
                        }
                        catch (Exception)
                        {
                            Logger.Warning(
                                "Audio hardware output stream object failed to disposed, device handles may not have been released");
                        }
                    }

                    _audioOutpuDevice = null;
                }

                // Set only on the disposing path.
                _disposed = true;
            }
        }

        ~AudioOutDevice()
        {
            if (Logger != null)
            {
                Logger.Warning("Audio out stream object was not disposed, device handles may not have been released");
            }

            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Adapts the ReadStream delegate to NAudio's pull model. The output hardware calls Read
        /// for data.
        /// </summary>
        protected class AudioWaveProvider : NAudio.Wave.IWaveProvider
        {
            private static readonly ILogger Logger = LogManager.GetLogger();

            private readonly ReadStream _readStreamDelegate;

            private readonly WaveFormat _format;

            public AudioWaveProvider(ReadStream readStreamDelegate, WaveFormat format)
            {
                _readStreamDelegate = readStreamDelegate;
                _format = format;
            }

            public NAudio.Wave.WaveFormat WaveFormat
            {
                get
                {
                    return _format;
                }
            }

            /// <summary>
            /// Returns the delegate's byte count. Exceptions are logged and then rethrown to the
            /// NAudio caller.
            /// </summary>
            public int Read(byte[] buffer, int offset, int count)
            {
                try
                {
                    return _readStreamDelegate(buffer, offset, count);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Failed to read from audio stream.");

                    throw;
                }
            }
        }
    }
}
