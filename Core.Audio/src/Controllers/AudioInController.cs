/*
 * Moves recorded data from an input producer into an audio stream. The producer's DataAvailable
 * event starts at most one pool worker, gated by _processingBuffer. That worker reads fixed-size
 * chunks until the producer returns 0 and writes them to the stream. It then signals
 * _streamingComplete, sleeps for an adaptive delay and repeats while _isStreaming is 1.
 * StartStreaming and StopStreaming switch the producer and the flag under _stateLock, and
 * StopStreaming waits briefly on the event so the last drain can finish. Device changes and
 * unexpected stops are raised again as this class's own events.
 */
using System;
using System.Threading;
using Core.Audio.Logging;
using Core.Audio.Streams;

namespace Core.Audio.Controllers
{
    /// <summary>
    ///     Provides a controller for managing microphone, input devices.
    /// </summary>
    internal class AudioInController : IAudioInController, IDisposable
    {
        #region Fields

        /// <summary>
        /// Destination of every chunk the worker reads; it also supplies the format handed to the
        /// producer.
        /// </summary>
        private readonly IAudioStream _stream;
        private IAudioInStream _producer;
        private IAudioDeviceController _audioDeviceController;
        /// <summary>
        /// Byte count of each producer read, fixed at construction.
        /// </summary>
        private readonly int _readSize;


        /// <summary>
        ///     Eliminates race conditions around reading data from the stream
        /// </summary>
        private int _processingBuffer;

        /// <summary>
        ///     Flags whether the stream is streaming, or not.
        /// </summary>
        private int _isStreaming;

        /// <summary>
        /// Used twice: as the value handed to ConvertLatencyToByteSize for the read size, and as
        /// the millisecond timeout StopStreaming waits for the worker's drain signal.
        /// </summary>
        private const int StreamingCompleteTimeOut = 200;
        private bool _disposed;
        private static readonly ILogger Logger = LogManager.GetLogger();

        /// <summary>
        /// Serializes StartStreaming, StopStreaming and the worker's end-of-pass read of
        /// _isStreaming.
        /// </summary>
        private readonly object _stateLock = new object();
        /// <summary>
        /// Reset at the start of each worker pass and in StartStreaming, set after each full drain;
        /// StopStreaming waits on it.
        /// </summary>
        private ManualResetEvent _streamingComplete = new ManualResetEvent(false);

        #endregion

        #region Properties

        public bool CanStreamIn
        {
            get { return _audioDeviceController.SystemSupportsInput; }
        }

        #endregion

        #region Constructor

        internal AudioInController(IAudioInStream producer, IAudioStream stream,
            IAudioDeviceController audioDeviceController)
        {
            _stream = stream;
            _producer = producer;
            _audioDeviceController = audioDeviceController;


            //Subscribe to events
            _producer.Initialize(stream.WaveFormat, _audioDeviceController);
            _producer.DataAvailable += DataAvailable;
            _producer.StreamStoppedUnexpectedly += StoppedUnexpectedly;

            // Read after Initialize, from the producer's own WaveFormat rather than the stream's.
            _readSize = producer.WaveFormat.ConvertLatencyToByteSize(StreamingCompleteTimeOut);

            // Device changes are passed on as StreamingFunctionalityChanged; Dispose removes this
            // handler.
            audioDeviceController.InputDeviceChanged += InputDeviceChanged;
        }

        #endregion

        #region Methods

        public void StartStreaming()
        {
            lock (_stateLock)
            {
                // CompareExchange(ref x, 1, 1) is an atomic read: it writes 1 only where 1 already
                // is and returns the current value. If StartStream throws, the flag stays 0, so a
                // later call can retry.
                if (Interlocked.CompareExchange(ref _isStreaming, 1, 1) == 1)
                    return;

                // Reset before starting, so a signal left from an earlier run cannot satisfy the
                // next StopStreaming wait.
                _streamingComplete.Reset();

                _producer.StartStream();
                Interlocked.Exchange(ref _isStreaming, 1);
            }
        }

        public void StopStreaming()
        {
            lock (_stateLock)
            {
                // Same atomic-read idiom with 0; if streaming is already off there is nothing to
                // do.
                if (Interlocked.CompareExchange(ref _isStreaming, 0, 0) == 0)
                    return;

                _producer.StopStream();

                // The flag is still 1 during this wait, so a running worker keeps draining what
                // the producer buffered; if no pass completes within 200 ms, only a warning is
                // logged.
                if (!_streamingComplete.WaitOne(StreamingCompleteTimeOut))
                    Logger.Warning("Input stream never replied with a complete event, stream buffer will be dumped.");

                // Clearing the flag ends the worker at its next check, either inside the read loop
                // or after its sleep.
                Interlocked.Exchange(ref _isStreaming, 0);
            }
        }

        public void Flush()
        {
            _stream.Flush();
        }

        #endregion

        #region ProducerConsumer


        /// <summary>
        ///     Queues threads up for data buffering, stops loads of threads from asking for processing
        /// </summary>
        private void DataAvailable(object sender, EventArgs e)
        {
            // Exchange returns the old value: 0 means this call won the gate and starts the single
            // worker, 1 means a worker is already running and will pick up the new data on its
            // next pass.
            if (Interlocked.Exchange(ref _processingBuffer, 1) == 1) return; // already processing

            // process it on a background thread, so it's non blocking
            ThreadPool.QueueUserWorkItem(ProcessAudio);
        }

        private void ProcessAudio(object o)
        {
            var readBuffer = new byte[_readSize];
            int state;
            // Adaptive sleep: each written chunk lowers it by 1 (not below -1), and each pass
            // raises it by 1 up to 151. Example: at 0 with two chunks written, the first chunk
            // takes it to -1, the second leaves it there, and the pass end brings it back to 0, so
            // Sleep(0).
            var readSleepDelay = 0;
            do
            {
                _streamingComplete.Reset();
                int read = 0;
                do
                {
                    try
                    {
                        // A 0 here means the flag was cleared while this drain was still running;
                        // the loop quits with what it has already written.
                        if (_isStreaming == 0)
                        {
                            Logger.Warning(
                                "Processing of input steam was forcibly halted as its took to long to empty the buffer");

                            read = 0;
                            break;
                        }
                        read = _producer.Read(readBuffer, 0, _readSize);

                        // continue in a do-while jumps to the condition, so a zero read ends the
                        // drain.
                        if (read == 0) continue;
                        _stream.Write(readBuffer, 0, read);
                        if (readSleepDelay < 0) continue;
                        readSleepDelay--;
                    }
                    catch (Exception exception)
                    {
                        // After an exception, read keeps its previous value: 0 on a pass's first
                        // read, which ends the drain, otherwise nonzero, which retries.
                        Logger.Debug(exception, "Unable to write to stream");
                    }
                } while (read != 0);

                if (readSleepDelay <= 150)
                    readSleepDelay += 1;

                // Tells a waiting StopStreaming that a full drain has finished.
                _streamingComplete.Set();

                Thread.Sleep(readSleepDelay);
                lock (_stateLock)
                {
                    state = _isStreaming;
                }
            } while (state == 1);

            // Opens the gate again so the next DataAvailable starts a fresh worker.
            Interlocked.Exchange(ref _processingBuffer, 0);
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
        /// Only clears the flag, without calling StopStream; the worker exits after its current
        /// pass.
        /// </summary>
        private void StoppedUnexpectedly(object sender, EventArgs e)
        {
            Interlocked.Exchange(ref _isStreaming, 0);
            OnStreamStoppedUnexpectedly();
        }

        #endregion

        #region Events

        private void InputDeviceChanged(object sender, EventArgs e)
        {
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
                // Clearing the flag ends the worker's loop; the stop below uses the earlier value.
                var wasStreaming = Interlocked.Exchange(ref _isStreaming, 0);

                //Unsubscribe from Events 

                if (_audioDeviceController != null)
                {
                    _audioDeviceController.InputDeviceChanged -= InputDeviceChanged;
                    _audioDeviceController = null;
                }

                if (_streamingComplete != null)
                {
                    // Takes the single-worker gate once the worker has left, so none uses the event after this.
                    while (Interlocked.CompareExchange(ref _processingBuffer, 1, 0) == 1)
                        Thread.Sleep(1);

                    // After the spin loop _processingBuffer stays at 1, so DataAvailable raised
                    // later never queues another worker.
                    _streamingComplete.Dispose();
                    _streamingComplete = null;
                }

                if (_producer != null)
                {
                    _producer.DataAvailable -= DataAvailable;

                    try
                    {
                        // Uses the value read before clearing, so StopStream is called only if
                        // streaming was on.
                        if (wasStreaming == 1)
                            _producer.StopStream();
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio output stream object failed to stop streaming");
                    }

                    try
                    {
                        if (_producer is IDisposable)
                            (_producer as IDisposable).Dispose();
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex,
                            "Audio input stream object failed to disposed, resources may not have been released");
                    }


                    _producer = null;
                }
            }

            _disposed = true;
        }

        ~AudioInController()
        {
            // The finalizer path only warns; Dispose(false) leaves the producer, its subscriptions
            // and the wait event as they are.
            if (Logger != null)
                Logger.Warning(
                    "Audio In Controller object was not disposed, device handles may not have been released");

            Dispose(false);
        }

        #endregion
    }
}
