/*
 * Plays an IWaveProvider through the WinMM waveOut API using a fixed set of rotating buffers. The
 * expected order is SetHardwareDevice, then Initialise to size the buffers, then StartStream,
 * which opens the device, creates the buffers and queues as many as the provider can fill.
 * Callback receives each finished buffer, refills it while streaming, and raises StreamingStopped
 * once no buffer is left queued. StopStream resets and closes the device. The _isStreaming flag
 * and _queuedBufferIndex are shared between callers and Callback, and the event is posted to the
 * synchronization context captured at construction.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Core.Audio.Errors;
using Core.Audio.Logging;
using NAudio;
using NAudio.Wave;

namespace Core.Audio.Hardware
{
    /// <summary>
    /// Represents a WIN32 audio output device
    /// </summary>
    public class WindowsMultimediaAudioOutputDevice : IAudioHardwareOut, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetLogger();
        /// <summary>
        /// Zero means no open device; WaveOutClose resets it to zero, so reset and close do nothing
        /// until the next open.
        /// </summary>
        private IntPtr _waveOutHandle = IntPtr.Zero;
        /// <summary>
        /// Captured at construction so StreamingStopped handlers run on the creating thread's
        /// context rather than inside the driver callback.
        /// </summary>
        private readonly SynchronizationContext _syncContext;
        /// <summary>
        /// Serialises waveOut calls: it guards open, reset and close here and is also passed to
        /// each WaveOutBuffer, so refilling a buffer does not overlap a reset or close.
        /// </summary>
        private readonly object _waveOutLock = new object();
        private readonly object _streamStateLock = new object();
        private IWaveProvider _waveStream;
        /// <summary>
        /// 1 while streaming, 0 otherwise; it is read and written through Interlocked because
        /// Callback and the posted stop handler touch it too.
        /// </summary>
        private int _isStreaming = 0;

        private int _bufferSize;
        /// <summary>
        /// Counts buffers currently handed to the driver: it is incremented each time a buffer is
        /// filled and queued, and decremented when the driver returns one.
        /// </summary>
        private int _queuedBufferIndex = 0;
        private WaveOutBuffer[] _buffers;
        /// <summary>
        /// Held in a field so the delegate passed to native code stays reachable and is not garbage
        /// collected while the device can still call it.
        /// </summary>
        private readonly WaveInterop.WaveCallback _wavOutCallback;
        private readonly WaveCallbackInfo _callbackInfo;

        public WindowsMultimediaAudioOutputDevice()
        {
            // Throws on a thread without a synchronization context, since StreamingStopped is
            // posted to that context.
            var syncContext = System.Threading.SynchronizationContext.Current;
            if (syncContext == null)
            {
                string msg = "Thread does not contain and Synchronization Context, instance may only be Initialized on a thread with a Synchronization Context such as a Ui thread";
                throw new InvalidOperationException(msg);
            }

            DesiredLatency = 200;
            NumberOfBuffers = 3;
            this._syncContext = syncContext;

            _wavOutCallback = new WaveInterop.WaveCallback(Callback);
            // The window callback delivers driver notifications as window messages on this thread,
            // which therefore needs a message loop such as a UI thread has.
            _callbackInfo = WaveCallbackInfo.NewWindow();
            _callbackInfo.Connect(_wavOutCallback);
        }

        /// <summary>
        /// Gets or sets the desired latency in milliseconds
        /// Should be set before Play is called
        /// </summary>
        public int DesiredLatency { get; set; }

        /// <summary>
        /// Gets or Sets the number of buffers to use
        /// Should be set before Play is called
        /// </summary>
        public int NumberOfBuffers { get; set; }

        /// <summary>
        /// Gets the Win32 Device number
        /// </summary>
        public int DeviceNumber
        {
            get
            {
                // Any other device type, or no device set yet, gives 0, which opens WinMM device
                // number 0.
                if (this.CurrentDevice is WindowsMultimediaHardwareAudioDevice)
                {
                    return (this.CurrentDevice as WindowsMultimediaHardwareAudioDevice).DeviceId;
                }

                return 0;
            }
        }


        public IHardwareAudioDevice CurrentDevice { get; protected set; }

        /// <summary>
        /// Sets the Win32 device to stream to
        /// </summary>
        public void SetHardwareDevice(IHardwareAudioDevice device)
        {
            this.CurrentDevice = device;
        }

        /// <summary>
        /// Sets the wave provider and sizes the buffers
        /// </summary>
        public void Initialise(IWaveProvider waveProvider)
        {
            _waveStream = waveProvider;

            // Ceiling division spreads the latency across the buffers: 200 ms over 3 buffers gives
            // (200 + 3 - 1) / 3 = 67 ms each, converted to a byte count for the provider's format.
            // This must run before StartStream, because CreateBuffers fills the array made here.
            _bufferSize = this._waveStream.WaveFormat.ConvertLatencyToByteSize((this.DesiredLatency + this.NumberOfBuffers - 1) / this.NumberOfBuffers);
            _buffers = new WaveOutBuffer[this.NumberOfBuffers];
        }

        /// <summary>
        /// Start playing the audio from the WaveStream
        /// </summary>
        public void StartStream()
        {
            lock (_streamStateLock)
            {
                // CompareExchange with equal compare and replacement values is an atomic read that
                // never changes the flag.
                if (Interlocked.CompareExchange(ref _isStreaming, 1, 1) == 1)
                {
                    throw new AudioException("Unable to start out stream as streaming is already in progress ");
                }

                // Buffers are created against the handle the open just produced, and queuing needs
                // those buffers, so the three calls must run in this order.
                WaveOutOpen();
                CreateBuffers();
                EnqueueBuffers();
                Interlocked.Exchange(ref _isStreaming, 1);
            }
        }

        /// <summary>
        /// Stop and reset the WaveOut device
        /// </summary>
        public void StopStream()
        {
            lock (_streamStateLock)
            {
                if (Interlocked.CompareExchange(ref _isStreaming, 0, 0) == 0)
                {
                    throw new AudioException("Unable to stop out stream as streaming is not in progress ");
                }

                // Clearing the flag before the reset stops Callback from refilling the buffers the
                // reset hands back.
                Interlocked.Exchange(ref _isStreaming, 0);
                WaveOutReset();
                WaveOutClose();
            }
        }

        public event StreamingStoppedHandler StreamingStopped;

        private void Callback(IntPtr hWaveOut, WaveInterop.WaveMessage message, IntPtr dwInstance, WaveHeader wavhdr, IntPtr dwReserved)
        {
            // Only buffer-done messages get past this check; every other message returns here.
            if (message != WaveInterop.WaveMessage.WaveOutDone)
            {
                return;
            }

            try
            {
                switch (message)
                {
                    case WaveInterop.WaveMessage.WaveOutClose:
                        RaiseStreamingStoppedEvent(StreamingStoppedReason.StopRequested);
                        break;

                    case WaveInterop.WaveMessage.WaveOutDone:
                        // Each buffer's header carries a GCHandle to its WaveOutBuffer in
                        // userData, which recovers the managed buffer the driver finished.
                        GCHandle hBuffer = (GCHandle)wavhdr.userData;
                        var buffer = (WaveOutBuffer)hBuffer.Target;

                        // note that this implementation calls a separate callback for the buffer completing
                        // when you hit dispose while playing, you don't actually get any buffers here saying they are all complete (CalBack DONE)
                        Interlocked.Decrement(ref _queuedBufferIndex);
                        // Example with three buffers: while streaming, the count drops from 3 to 2
                        // and the refill brings it back to 3. Once the provider returns no data
                        // the refills fail, and when the last buffer comes back the count reaches
                        // 0 and EndOfStream is raised.
                        if (Interlocked.CompareExchange(ref _isStreaming, 1, 1) == 1)
                        {
                            RefillBuffer(buffer);

                            if (_queuedBufferIndex == 0)
                            {
                                RaiseStreamingStoppedEvent(StreamingStoppedReason.EndOfStream);
                            }
                        }
                        else if (_queuedBufferIndex == 0)
                        {
                            // After StopStream no buffer is refilled, so the last one the reset
                            // returns signals StopRequested.
                            RaiseStreamingStoppedEvent(StreamingStoppedReason.StopRequested);
                        }

                        break;
                }
            }
            catch (MmException ex)
            {
                // A bad device ID or missing driver is reported as DeviceRemoved, and any other
                // driver error as UnknownError.
                switch (ex.Result)
                {
                    case MmResult.BadDeviceId:
                    case MmResult.NoDriver:
                        Logger.Debug("Streaming output hardware removed, Raising Streaming Stopped Event");
                        RaiseStreamingStoppedEvent(StreamingStoppedReason.DeviceRemoved);
                        break;
                    default:
                        Logger.Error("Streaming output failed with a {0} message, Raising Streaming Stopped Event", ex.Result.ToString("g"));
                        RaiseStreamingStoppedEvent(StreamingStoppedReason.UnknownError);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Streaming output failed with an exception, Raising Streaming Stopped Event");
                RaiseStreamingStoppedEvent(StreamingStoppedReason.UnknownError);
            }
        }

        /// <summary>
        /// Closes the device while the flag still says streaming, logging rather than rethrowing a
        /// close failure, then posts the handler call to the captured context. The flag is cleared
        /// only inside the posted callback, after handlers have run.
        /// </summary>
        private void RaiseStreamingStoppedEvent(StreamingStoppedReason reasion)
        {
            try
            {
                if (Interlocked.CompareExchange(ref _isStreaming, 1, 1) == 1)
                {
                    WaveOutClose();
                }
            }
            catch (MmException ex)
            {
                Logger.Error("Closing the audio output device on streaming stopped event failed message {0}", ex.Result.ToString("g"));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Closing the audio output device on streaming stopped event failed with an exception");
            }

            // Copying the handler first means subscribers added or removed after this point do not
            // affect this notification.
            StreamingStoppedHandler handler = StreamingStopped;
            this._syncContext.Post(state =>
            {
                if (handler != null)
                {
                    handler(this, new StreamingStoppedEventArgs(reasion));
                }

                Interlocked.Exchange(ref _isStreaming, 0);
            }, null);
        }

        private void RefillBuffer(WaveOutBuffer buffer)
        {
            lock (_waveOutLock)
            {
                // OnDone returns true when it requeued the buffer with new data from the provider;
                // otherwise the buffer stays out of the queue and the count is not restored.
                if (buffer.OnDone())
                {
                    Interlocked.Increment(ref _queuedBufferIndex);
                }
            }
        }

        private void EnqueueBuffers()
        {
            // Stops at the first buffer the provider cannot fill, so a short source may queue
            // fewer than NumberOfBuffers; the counter records how many did go in.
            for (int n = 0; n < this.NumberOfBuffers; n++)
            {
                if (!_buffers[n].InQueue)
                {
                    if (!_buffers[n].OnDone())
                    {
                        break;
                    }

                    Interlocked.Increment(ref _queuedBufferIndex);
                }
            }
        }

        private void CreateBuffers()
        {
            try
            {
                for (int n = 0; n < this.NumberOfBuffers; n++)
                {
                    // Buffers from an earlier stream are disposed before being replaced with ones
                    // bound to the new handle.
                    if (_buffers[n] != null)
                    {
                        _buffers[n].Dispose();
                    }

                    _buffers[n] = new WaveOutBuffer(_waveOutHandle, _bufferSize, _waveStream, _waveOutLock);
                }
            }
            catch (Exception ex)
            {
                // ProcessException always throws, so a failure here ends StartStream with an
                // AudioException or one of its subtypes.
                ProcessException(ex);
            }
        }

        private void WaveOutReset()
        {
            try
            {
                if (this._waveOutHandle == IntPtr.Zero)
                {
                    return;
                }

                MmResult result;

                lock (_waveOutLock)
                {
                    result = WaveInterop.WaveOutReset(_waveOutHandle);
                }

                // MmException.Try throws for any result other than success, and ProcessException
                // then converts that exception.
                MmException.Try(result, "WaveOutReset");
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        private void WaveOutClose()
        {
            try
            {
                if (this._waveOutHandle == IntPtr.Zero)
                {
                    return;
                }

                MmResult result;
                lock (_waveOutLock)
                {
                    result = WaveInterop.WaveOutClose(_waveOutHandle);
                }

                MmException.Try(result, "WaveOutClose");
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
            finally
            {
                // Cleared even when closing failed, so a failed handle is not closed a second
                // time.
                _waveOutHandle = IntPtr.Zero;
            }
        }

        private void WaveOutOpen()
        {
            try
            {
                MmResult result;
                lock (_waveOutLock)
                {
                    result = _callbackInfo.WaveOutOpen(out this._waveOutHandle, DeviceNumber, _waveStream.WaveFormat, _wavOutCallback);
                }

                MmException.Try(result, "WaveOutOpen");
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Always throws: a bad device ID becomes InvalidAudioDeviceException carrying
        /// CurrentDevice, a missing driver becomes NoAudioDeviceException, and any other error is
        /// wrapped in AudioException.
        /// </summary>
        private void ProcessException(Exception ex)
        {
            if (ex is MmException)
            {
                MmException mmex = ex as MmException;
                if (mmex.Result == MmResult.BadDeviceId)
                {
                    throw new InvalidAudioDeviceException(mmex.Result.ToString("g"), mmex) { Device = this.CurrentDevice };
                }
                else if (mmex.Result == MmResult.NoDriver)
                {
                    throw new NoAudioDeviceException(mmex.Result.ToString("g"), mmex);
                }

                throw new AudioException(mmex.Result.ToString("g"), mmex);
            }

            throw new AudioException("Unhandled Exception", ex);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag is cleared first so Callback does not refill buffers, and the reset
                // then returns every queued buffer before the buffers are disposed below.
                if (Interlocked.CompareExchange(ref _isStreaming, 1, 1) == 1)
                {
                    Interlocked.Exchange(ref _isStreaming, 0);

                    try
                    {
                        // To ensure that all the buffers are emptied in the WinMM.  as they have conuuming callbacks to the main WaveStream
                        WaveOutReset();
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Attempt to empty WinMM buffers failed on object dispose");
                    }
                }

                if (_buffers != null)
                {
                    for (int n = 0; n < _buffers.Length; n++)
                    {
                        if (_buffers[n] != null)
                        {
                            _buffers[n].Dispose();
                        }
                    }

                    _buffers = null;
                }

                try
                {
                    WaveOutClose();
                }
                catch (Exception ex)
                {
                    Logger.Warning(ex, "Attempt to close WinMM out device failed on object dispose");
                }

                // Detaches Callback from the callback window once the device is closed.
                _callbackInfo.Disconnect();
            }
        }

        /// <summary>
        /// Finalizes an instance of the output device.
        /// </summary>
        ~WindowsMultimediaAudioOutputDevice()
        {
            if (Logger != null)
            {
                Logger.Warning("Output WinMM streaming object was not disposed, device handle may not have been released");
            }

            // All cleanup in Dispose(bool) sits under disposing, so this call releases nothing
            // beyond the warning above.
            Dispose(false);
        }
    }
}
