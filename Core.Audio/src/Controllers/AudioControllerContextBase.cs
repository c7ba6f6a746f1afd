/*
 * Builds an audio stream pipeline from a container, then creates a controller of type T through
 * the dispatcher in AudioContext and blocks the caller on _syncEvent until creation has finished.
 * Subclasses choose the pipeline stages by overriding ConfigurePipeline and build the controller
 * in CreateController, usually from the Create*Controller helpers, which all share the AudioStream
 * and DeviceController fields. Disposal runs in a fixed order: UninitalizeController, controller
 * disposal through the dispatcher, the dispatcher itself, the device controller, and finally
 * flushing and closing the stream if it is an AudioPipe.
 */
using System;
using System.Threading;

using Core.Audio.Logging;
using Core.Audio.Containers;
using Core.Audio.Streams;
using Core.Audio.Pipes;
using Core.Audio.Formats;
using System.Windows.Forms;



namespace Core.Audio.Controllers
{
    internal abstract class AudioControllerContextBase<T> : IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetLogger();

        /// <summary>
        /// Dispatcher on which the controller is both created and disposed; null after disposal.
        /// </summary>
        protected MessagePumpDispacter AudioContext;
        protected IAudioStream AudioStream;
        protected IAudioDeviceController DeviceController;

        public T Controller { get; private set; }

        /// <summary>
        /// Manual-reset handshake shared by the constructor and Dispose; each sets it in a finally
        /// block so the waiting thread is released even if the work throws.
        /// </summary>
        readonly ManualResetEvent _syncEvent = new ManualResetEvent(false);
        /// <summary>
        /// Lets a context be used wherever T is expected; after Dispose this yields default(T), and
        /// converting a null context throws NullReferenceException.
        /// </summary>
        public static implicit operator T(AudioControllerContextBase<T> controllerContext)
        {
            return controllerContext.Controller;
        }

        internal AudioControllerContextBase(AudioContainer audioContainer, IAudioDeviceController deviceController)
        {
            // ConfigurePipeline is virtual and called from the base constructor, so an override
            // runs before any derived constructor body and must not depend on derived fields.
            var pipeLine = new AudioStreamPipeline(audioContainer);
            this.AudioStream = ConfigurePipeline(pipeLine);
            // AudioStream and DeviceController are assigned before CreateController runs, because
            // the Create*Controller helpers read both fields.
            this.DeviceController = deviceController;
            this.AudioContext = new MessagePumpDispacter();

            AudioContext.Invoke(() =>
                                      {
                                          try
                                          {
                                              Controller = CreateController();
                                          }
                                          finally
                                          {
                                              _syncEvent.Set();
                                          }
                                      }
            );
            // Returns only after the dispatched lambda reaches its finally block, so Controller is
            // set, or creation failed, before the constructor completes.
            _syncEvent.WaitOne();
        }

        /// <summary>
        /// Default chain: encryption detection, encoding detection with a null argument, then
        /// resampling to AudioDevicesManager.ExpectedAudioFormat, applied in that order.
        /// </summary>
        protected virtual AudioStreamPipeline ConfigurePipeline(AudioStreamPipeline source)
        {
            var expectedFormat = AudioDevicesManager.ExpectedAudioFormat;
            var pipeLine = source.
                DetectEncryption().
                DetectEncoding(null).
                DetectResampling(expectedFormat);
            return pipeLine;
        }

        protected virtual IAudioInController CreateInController()
        {
            AudioInDevice audioInDevice = new AudioInDevice();
            return new AudioInController(audioInDevice, AudioStream, DeviceController);
        }

        protected virtual IAudioOutController CreateOutController()
        {
            AudioOutDevice audioOutDevice = new AudioOutDevice();
            return new AudioOutController(audioOutDevice, AudioStream, DeviceController);
        }

        protected virtual IAudioCursorController CreateCursorController()
        {
            return new AudioCursorController(this.AudioStream);
        }
    
        protected virtual IAudioExtensibilityController CreateExtensibilityController()
        {
            // Returns null when the stream does not expose extensibility, so controllers built
            // from this must handle a missing extensibility controller.
            if (this.AudioStream is IExtensiableAudioStream)
                return new AudioExtensibilityController(this.AudioStream as IExtensiableAudioStream);
            return null;
        }

        // pattern from: http://msdn.microsoft.com/en-AU/library/b1yfkh5e(v=vs.100).aspx

        private bool _disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases anything; the finalizer path just marks the object
        /// disposed. Each resource is released in its own try block so one failure is logged and
        /// does not stop the rest.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                if (AudioContext != null)
                {
                    // The constructor left the event signalled; without this reset the WaitOne
                    // below would return before the controller was disposed.
                    _syncEvent.Reset();
                    // Runs on the calling thread, before the controller is disposed, so subclasses
                    // can pause and detach while the controller is still alive.
                    UninitalizeController();
                    if (Controller is IDisposable )
                    {
                        AudioContext.Invoke(() =>
                        {
                            try
                            {
                                Application.DoEvents(); //ensure that all events complete before diposing.
                                (Controller as IDisposable).Dispose();
                            }
                            catch (Exception ex)
                            {
                                Logger.Warning(ex, "Audio Track Controller failed to disposed, resources may not have been released");
                            }
                            finally
                            {
                                _syncEvent.Set();
                            }
                        });
                        _syncEvent.WaitOne();
                    }
                }
                // Cleared even when no dispatcher existed, so the implicit conversion returns
                // default(T) from here on.
                Controller = default(T);
                if (AudioContext != null)
                {
                    AudioContext.Dispose();
                    AudioContext = null;
                }
                if (DeviceController is IDisposable)
                {
                    try
                    {
                        (DeviceController as IDisposable).Dispose();
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio Device Controller failed to disposed, resources may not have been released");
                    }
                }
                DeviceController = null;
                if (AudioStream != null)
                {
                    try
                    {
                        // Only an AudioPipe is flushed, closed and disposed; any other stream type
                        // just has its reference dropped.
                        if (AudioStream is AudioPipe)
                        {
                            var pipe = AudioStream as AudioPipe;
                            if (pipe.CanWrite)
                                pipe.Flush(); //ensure all data is written before dispose
                            pipe.Close();
                            pipe.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio pipeline failed to disposed, resources may not have been released and data maybe lost");
                    }
                    AudioStream = null;
                }
            }
            // Set on both paths, so a later Dispose call returns immediately.
            _disposed = true;
        }

        protected virtual void UninitalizeController()
        {

        }

        // Use C# destructor syntax for finalization code.
        ~AudioControllerContextBase()
        {
            // Reaching the finalizer means Dispose was never called; only a warning is logged
            // because Dispose(false) releases nothing.
            if (Logger != null)
                Logger.Warning("Audio Controller Context object was not disposed, device handles may not have been released and the process may not terminate.");
            Dispose(false);
        }


        /// <summary>
        /// Runs on the dispatcher during construction, with AudioStream and DeviceController
        /// already assigned.
        /// </summary>
        protected abstract T CreateController();
    }
}
