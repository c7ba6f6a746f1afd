/*
 * Records from the selected input device and buffers the bytes until a reader takes them.
 * Initialize wires the controller's device-change event and the hardware's data and stop events.
 * StartStream and StopStream toggle an atomic flag, keep the hardware on the controller's current
 * device, and wait briefly for the hardware to confirm a stop. Each hardware data event appends to
 * a shared buffer under a lock and raises DataAvailable, and Read drains that buffer from the
 * front. A stop the client did not ask for raises StreamStoppedUnexpectedly, whether the hardware
 * reported it or a change of input device caused it.
 */
using System;
using System.Threading;
using Core.Audio.Controllers;
using Core.Audio.Formats;
using Core.Audio.Hardware;
using Core.Audio.Logging;

namespace Core.Audio.Streams
{
    /// <summary>
    /// The recording counterpart of AudioOutDevice: a wrapper around the audio hardware input
    /// interface of the device controller. What the hardware records is kept until Read takes it;
    /// DataAvailable says there is some. Must be disposed by the client.
    /// </summary>
    internal class AudioInDevice : IAudioInStream, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetLogger();

        private readonly object _bufferLock = new object();
        private readonly System.IO.Audio.WaveBuffer _recorded = new System.IO.Audio.WaveBuffer(0);
        private readonly ManualResetEvent _streamingComplete = new ManualResetEvent(false);
        /// <summary>
        /// Milliseconds that StopStream waits for the hardware's stopped event before giving up.
        /// </summary>
        private const int StreamingCompleteTimeOut = 200;
        private IAudioHardwareIn _audioInputDevice;
        private IAudioDeviceController _audioDeviceController;
        /// <summary>
        /// 1 while streaming, 0 otherwise; it is an int so that Interlocked can set and read it
        /// atomically from both the caller's thread and the hardware's.
        /// </summary>
        private int _isStreaming;
        private bool _disposed;

        public virtual WaveFormat WaveFormat { get; private set; }

        /// <summary>
        /// Must run before StartStream or StopStream, which otherwise throw
        /// InvalidOperationException; the format is set on the hardware before the data handler is
        /// attached.
        /// </summary>
        public virtual void Initialize(WaveFormat format, IAudioDeviceController audioDeviceController)
        {
            WaveFormat = format;
            _audioDeviceController = audioDeviceController;
            _audioDeviceController.InputDeviceChanged += InputAudioDeviceChanged;

            _audioInputDevice = _audioDeviceController.GetAudioInInterface();
            _audioInputDevice.WaveFormat = format;
            _audioInputDevice.DataAvailable += HardwareDataAvailable;
            _audioInputDevice.StreamingStopped += RecordingStopped;
        }

        public virtual void StartStream()
        {
            if (_audioInputDevice == null)
                throw new InvalidOperationException("Unable to start the current stream as this instance is not yet Initialized");

            // Only the caller that changes 0 to 1 goes on, so a second start while streaming
            // returns at once.
            if (Interlocked.Exchange(ref _isStreaming, 1) == 1)
                return;

            // Picks up a device chosen on the controller since the last start.
            if (!Equals(_audioDeviceController.InputDevice, _audioInputDevice.CurrentDevice))
                _audioInputDevice.SetHardwareDevice(_audioDeviceController.InputDevice);

            // Reset before starting, so that the wait in StopStream is released only by this run's
            // stop.
            _streamingComplete.Reset();
            try
            {
                _audioInputDevice.StartStreaming();
            }
            catch
            {
                // Clearing the flag lets a later StartStream try again after a failed start.
                Interlocked.Exchange(ref _isStreaming, 0);
                throw;
            }
        }

        public virtual void StopStream()
        {
            if (_audioInputDevice == null)
                throw new InvalidOperationException("Unable to stop the current stream as this instance is not yet Initialized");

            if (Interlocked.Exchange(ref _isStreaming, 0) == 0)
                return;

            _audioInputDevice.StopStreaming();
            // A timeout is only logged; the flag is already 0, so the instance can start again
            // either way.
            if (!_streamingComplete.WaitOne(StreamingCompleteTimeOut))
                Logger.Debug("Input hardware never replied with a stopped event.");
        }

        /// <summary>
        /// Takes up to count recorded bytes; 0 when nothing is waiting.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (_bufferLock)
            {
                // Never copies more than is buffered, and what is taken leaves the buffer, so each
                // byte is read only once.
                count = Math.Min(count, _recorded.Length());
                Buffer.BlockCopy(_recorded.ByteBuffer, 0, buffer, offset, count);
                _recorded.Discard(count);
                return count;
            }
        }

        public event EventHandler DataAvailable;

        public event EventHandler StreamStoppedUnexpectedly;

        private void HardwareDataAvailable(object sender, NAudio.Wave.WaveInEventArgs e)
        {
            lock (_bufferLock)
                _recorded.Append(e.Buffer, 0, e.BytesRecorded);

            // Raised after the lock is released, so a slow handler does not keep Read waiting on
            // other threads.
            var handler = DataAvailable;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void RecordingStopped(object sender, StreamingStoppedEventArgs e)
        {
            // Set for every stop so that a waiting StopStream returns; after a requested stop the
            // flag is already 0 and nothing more is raised.
            _streamingComplete.Set();
            if (e.Reason == StreamingStoppedReason.StopRequested)
                return;

            Interlocked.Exchange(ref _isStreaming, 0);
            var handler = StreamStoppedUnexpectedly;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void InputAudioDeviceChanged(object sender, EventArgs e)
        {
            // CompareExchange with 0 and 0 only reads the flag atomically; nothing is done when
            // not streaming.
            if (Interlocked.CompareExchange(ref _isStreaming, 0, 0) == 0)
                return;

            try
            {
                // The stream is not restarted here; a client that starts again gets the new device
                // through StartStream's device check.
                StopStream();
                var handler = StreamStoppedUnexpectedly;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the controller's event raising continues.
                Logger.Warning(ex, "Failed to stop audio device after the current audio input changed");
            }
        }

        public void Dispose()
        {
            // A second call returns at once. Dispose does not stop streaming; afterwards the
            // hardware reference is null, so StartStream and StopStream throw
            // InvalidOperationException.
            if (_disposed)
                return;

            if (_audioDeviceController != null)
            {
                _audioDeviceController.InputDeviceChanged -= InputAudioDeviceChanged;
                _audioDeviceController = null;
            }

            if (_audioInputDevice != null)
            {
                _audioInputDevice.DataAvailable -= HardwareDataAvailable;
                if (_audioInputDevice is IDisposable)
                    (_audioInputDevice as IDisposable).Dispose();
                _audioInputDevice = null;
            }

            _disposed = true;
        }
    }
}
