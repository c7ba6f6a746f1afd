/*
 * Drives an output consumer that pulls samples itself through the stream's Read method, which is
 * handed to it at construction. StartStreaming and StopStreaming switch the consumer and
 * _isStreaming under one lock. Device changes and unexpected stops are raised again as this
 * class's own events. Dispose detaches from the device controller, stops the consumer if it is
 * streaming and disposes it.
 */
using System;
using System.Threading;
using Core.Audio.Logging;
using Core.Audio.Streams;

namespace Core.Audio.Controllers
{
    /// <summary>
    ///     Provides a controller for managing audio output devices, speakers, etc.
    /// </summary>
    internal class AudioOutController : IAudioOutController, IDisposable
    {
        #region Fields

        private IAudioOutStream _consumer;
        private IAudioDeviceController _audioDeviceController;

        /// <summary>
        ///     Flags whether the stream is streaming, or not.
        /// </summary>
        private int _isStreaming;

        private bool _disposed;

        private static readonly ILogger Logger = LogManager.GetLogger();

        #endregion

        #region Properties

        /// <summary>
        /// Serializes StartStreaming and StopStreaming.
        /// </summary>
        private readonly object _stateLock = new object();
        public bool CanStreamOut { get { return _audioDeviceController.SystemSupportsOutput; } }

        #endregion

        #region Constructor

        internal AudioOutController(IAudioOutStream consumer, IAudioStream stream,
            IAudioDeviceController audioDeviceController)
        {
            _consumer = consumer;
            _audioDeviceController = audioDeviceController;
            // Subscribed before Initialize; device changes are raised again as
            // StreamingFunctionalityChanged.
            _audioDeviceController.OutputDeviceChanged += OutputAudioDeviceChanged;
            // The consumer gets stream.Read as a delegate and pulls samples through it, so this
            // class never moves audio data itself.
            _consumer.Initialize(stream.Read, stream.WaveFormat, _audioDeviceController);

            //Subscribe to events
            consumer.StreamStoppedUnexpectedly += StoppedUnexpectedly;
        }

        #endregion

        #region Methods

        public void StartStreaming()
        {
            lock (_stateLock)
            {
                // CompareExchange(ref x, 1, 1) only reads: it writes 1 where 1 already is and
                // returns the current value. The flag is set after StartStream, so a start that
                // throws leaves it 0.
                if (Interlocked.CompareExchange(ref _isStreaming, 1, 1) == 1)
                    return;
                _consumer.StartStream();
                Interlocked.Exchange(ref _isStreaming, 1);
            }
		}

        public void StopStreaming()
        {
            lock (_stateLock)
            {
                if (Interlocked.CompareExchange(ref _isStreaming, 0, 0) == 0)
                    return;
                // If StopStream throws, the flag stays 1 and a later call tries the stop again.
                _consumer.StopStream();
                Interlocked.Exchange(ref _isStreaming, 0);
            }
        }

        public void Flush()
        {

        }

        #endregion

        #region Events

        public event EventHandler StreamStoppedUnexpectedly;
        public event EventHandler StreamingFunctionalityChanged;

        private void OnStreamingFunctionalityChanged()
        {
            var handler = StreamingFunctionalityChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void OnStreamStoppedUnexpectedly()
        {
            var handler = StreamStoppedUnexpectedly;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clears the flag without calling StopStream, then raises the notification again.
        /// </summary>
        private void StoppedUnexpectedly(object sender, EventArgs e)
        {
            Interlocked.Exchange(ref _isStreaming, 0);
            OnStreamStoppedUnexpectedly();
        }

        /// <summary>
        ///     The main audio device manager is notifying use that output audio device has changed
        /// </summary>
        private void OutputAudioDeviceChanged(object sender, EventArgs e)
        {
            //Check whether we can stream out
            OnStreamingFunctionalityChanged();
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            if (disposing)
            {
                // Device events are detached first, so no StreamingFunctionalityChanged comes from
                // a device change during teardown.
                if (_audioDeviceController != null)
                {
                    _audioDeviceController.OutputDeviceChanged -= OutputAudioDeviceChanged;
                    _audioDeviceController = null;
                }
                if (_consumer != null)
                {
                    try
                    {
                        // The flag is read directly here, not under _stateLock; StopStream is
                        // tried only while it is 1.
                        if (_isStreaming == 1)
                            _consumer.StopStream();
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio input stream object failed to stop streaming");
                    }

                    try
                    {
                        if (_consumer is IDisposable)
                            (_consumer as IDisposable).Dispose();
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex,
                            "Audio input stream object failed to disposed, resources may not have been released");
                    }

                    // The flag is cleared only when a consumer existed; each failure above is
                    // logged and does not stop the later steps.
                    _consumer = null;
                    Interlocked.Exchange(ref _isStreaming, 0);
                }
            }

            _disposed = true;
        }

        ~AudioOutController()
        {
            // The finalizer only warns; Dispose(false) leaves the consumer and its subscriptions
            // as they are.
            if (Logger != null)
                Logger.Warning(
                    "Audio Out Controller object was not disposed, device handles may not have been released");

            Dispose(false);
        }

        #endregion
    }
}
