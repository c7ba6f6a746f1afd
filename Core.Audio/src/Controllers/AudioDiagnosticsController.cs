/*
 * Runs diagnostic acquisition over an output controller and an input controller: it tracks an
 * AudioState, switches between streaming out and streaming in, and keeps at most one diagnostic
 * extensibility interface enabled at a time. When the active interface reports completion, the
 * controller pauses and raises DiagnosticCompleted from a thread-pool thread. Either stream
 * stopping unexpectedly forces Pause, and functionality changes from either controller are
 * forwarded as SupportedFunctionalityChanged. The usual order is ActivateDiagnostic, then
 * StartOutputAcquisition or StartInputAcquisition, then PauseDiagnostics, with Uninitalize
 * detaching every handler.
 */
using System;
using Core.Audio.Data;
using Core.Audio.Errors;
using Core.Audio.Logging;
using Core.Audio.Extensibility;
using System.Windows.Forms;
using System.Threading;

namespace Core.Audio.Controllers
{
    public class AudioDiagnosticsController : IAudioDiagnosticsController, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetLogger();

        AudioState _state;
        IAudioOutController _audioOutController;
        IAudioInController _audioInController;
        IAudioExtensibilityController _audioExtensibilityController;
        /// <summary>
        /// The interface most recently enabled by ActivateDiagnostic; its DiagnosticCompleted event
        /// drives the automatic pause.
        /// </summary>
        IDiagnosticsExtensibilityInterface _currentActiveDiagnosticExtensibilityInterface;

        public AudioState AudioState
        {
            get
            {
                return _state;
            }
            // Ignores assignments of the current value, so AudioStateChanged fires only on real
            // transitions.
            set
            {
                if (value == _state)
                    return;
                _state = value;
                OnAudioStateChanged();
            }
        }

        internal AudioDiagnosticsController(IAudioOutController audioOutController, IAudioInController audioInController, IAudioExtensibilityController audioExtensibilityController)
        {
            Initalize(audioOutController, audioInController, audioExtensibilityController);
        }

        /// <summary>
        /// Attaches stream-stopped and functionality handlers to whichever controllers are
        /// non-null; Uninitalize removes the same set.
        /// </summary>
        internal void Initalize(IAudioOutController audioOutController, IAudioInController audioInController, IAudioExtensibilityController audioExtensibilityController)
        {
            _audioOutController = audioOutController;
            _audioInController = audioInController;
            _audioExtensibilityController = audioExtensibilityController;

            if (_audioOutController != null)
            {
                _audioOutController.StreamStoppedUnexpectedly += OutStreamStoppedUnexpectedly;
                _audioOutController.StreamingFunctionalityChanged += StreamingFunctionalityChanged;

            }
            if (_audioInController != null)
            {
                _audioInController.StreamStoppedUnexpectedly += InStreamStoppedUnexpectedly;
                _audioInController.StreamingFunctionalityChanged += StreamingFunctionalityChanged;
            }
        }

        public void Uninitalize()
        {
            if (_audioOutController != null)
            {
                _audioOutController.StreamStoppedUnexpectedly -= OutStreamStoppedUnexpectedly;
                _audioOutController.StreamingFunctionalityChanged -= StreamingFunctionalityChanged;
            }
            if (_audioInController != null)
            {
                _audioInController.StreamStoppedUnexpectedly -= InStreamStoppedUnexpectedly;
                _audioInController.StreamingFunctionalityChanged -= StreamingFunctionalityChanged;
            }

            // Pumps pending Windows messages on the calling thread after the handlers are
            // detached.
            Application.DoEvents();
        }

        public event EventHandler DiagnosticCompleted;

        private void ExtensibilityDiagnosticCompleted()
        {
            // Copies the delegate to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            EventHandler completedDiagnostic = DiagnosticCompleted;
            if (completedDiagnostic != null)
            {
                completedDiagnostic(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised to signify that the state of the audio controller has changed.
        /// </summary>
        public event AudioStateChangedHandler AudioStateChanged;

        public event EventHandler SupportedFunctionalityChanged;

        private void StreamingFunctionalityChanged(object sender, EventArgs e)
        {
            OnSupportedFunctionalityChanged();
        }

        private void OnSupportedFunctionalityChanged()
        {
            EventHandler supportedFunctionality = SupportedFunctionalityChanged;
            if (supportedFunctionality != null)
            {
                supportedFunctionality(this, EventArgs.Empty);
            }
        }

        private void OnAudioStateChanged()
        {
            if (AudioStateChanged != null)
            {
                AudioStateChanged(this, new AudioStateChangedEventArgs(_state));
            }
        }

        /// <summary>
        /// Goes through the property, so AudioStateChanged is raised only if the state was not
        /// already Pause.
        /// </summary>
        private void InStreamStoppedUnexpectedly(object sender, EventArgs e)
        {
            AudioState = AudioState.Pause;
        }

        private void OutStreamStoppedUnexpectedly(object sender, EventArgs e)
        {
            AudioState = AudioState.Pause;
        }

        /// <summary>
        /// Queued to the thread pool; PauseDiagnostics first detaches this handler and stops
        /// streaming, and only then is DiagnosticCompleted raised.
        /// </summary>
        private void ExtensibilityDiagnosticCompleted(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                PauseDiagnostics();
                ExtensibilityDiagnosticCompleted();
            });
        }

        /// <summary>
        /// Requires a non-null extensibility controller. Throws
        /// AudioExtensibilityInterfaceNotFoundException if the pipeline has no T; otherwise
        /// disables the previously active interface before enabling the new one, so only one is
        /// enabled.
        /// </summary>
        public T ActivateDiagnostic<T>()
            where T : class, IDiagnosticsExtensibilityInterface
        {

            T diagnosticInterface = _audioExtensibilityController.ResolveExtensibility<T>();
            if (diagnosticInterface == null)
                throw new AudioExtensibilityInterfaceNotFoundException(string.Format("Current pipeline does not contain a IExtensibilityInterface of type {0}", typeof(T)));

            if (_currentActiveDiagnosticExtensibilityInterface != null)
                _currentActiveDiagnosticExtensibilityInterface.ExtensibilityEnabled = false;

            diagnosticInterface.ExtensibilityEnabled = true;
            _currentActiveDiagnosticExtensibilityInterface = diagnosticInterface;
            return diagnosticInterface;
        }

        /// <summary>
        /// Does nothing when output is unsupported. With no diagnostic activated it goes straight
        /// to the completion path, which pauses and raises DiagnosticCompleted, instead of
        /// streaming.
        /// </summary>
        public void StartOutputAcquisition()
        {
            if (!SupportsOutputAcquisition)
                return;

            if (_currentActiveDiagnosticExtensibilityInterface == null)
            {
                // if there is no diagnostic interfaces, instantly raise the diagnostic completed event
                ExtensibilityDiagnosticCompleted(this, new EventArgs());
                return;
            }

            // Removing before adding leaves exactly one subscription, however many times
            // acquisition is started.
            _currentActiveDiagnosticExtensibilityInterface.DiagnosticCompleted -= ExtensibilityDiagnosticCompleted;
            _currentActiveDiagnosticExtensibilityInterface.DiagnosticCompleted += ExtensibilityDiagnosticCompleted;

            try
            {
                // Already playing returns early, after the completion subscription has been
                // refreshed.
                if (AudioState == AudioState.Play)
                    return;
                // Switching from Record stops and flushes the input before output starts.
                if (AudioState == AudioState.Record)
                {
                    _audioInController.StopStreaming();
                    _audioInController.Flush();
                }
                _audioOutController.StartStreaming();
                // The state changes only after StartStreaming succeeds; on an exception the state
                // is left as it was, and the error is logged rather than rethrown.
                AudioState = AudioState.Play;
            }
            catch (NoAudioDeviceException)
            {
                Logger.Warning("No Audio device was detected as present, unable to play audio.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "An unhandled exception has occurred while attempting to play from the output stream");
            }
        }


        /// <summary>
        /// Mirror of StartOutputAcquisition: when switching from Play it stops and flushes output
        /// before starting input, then sets Record.
        /// </summary>
        public void StartInputAcquisition()
        {
            if (!SupportsInputAcquisition)
                return;

            if (_currentActiveDiagnosticExtensibilityInterface == null)
            {
                // if there is no diagnostic interfaces, instantly raise the diagnostic completed event
                ExtensibilityDiagnosticCompleted(this, new EventArgs());
                return;
            }

            _currentActiveDiagnosticExtensibilityInterface.DiagnosticCompleted -= ExtensibilityDiagnosticCompleted;
            _currentActiveDiagnosticExtensibilityInterface.DiagnosticCompleted += ExtensibilityDiagnosticCompleted;

            try
            {
                if (AudioState == AudioState.Record)
                    return;
                if (AudioState == AudioState.Play)
                {
                    _audioOutController.StopStreaming();
                    _audioOutController.Flush();
                }
                _audioInController.StartStreaming();
                AudioState = AudioState.Record;
            }
            catch (NoAudioDeviceException)
            {
                Logger.Warning("No Audio device was detected as present, unable to record audio.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "An unhandled exception has occurred while attempting to Record from the input stream");
            }
        }

        public void PauseDiagnostics()
        {
            try
            {
                // Detached first, so a completion reported after pausing does not trigger another
                // pause and DiagnosticCompleted.
                if (_currentActiveDiagnosticExtensibilityInterface != null)
                    _currentActiveDiagnosticExtensibilityInterface.DiagnosticCompleted -= ExtensibilityDiagnosticCompleted;

                if (AudioState == AudioState.Pause)
                    return;
                if (AudioState == AudioState.Play)
                {
                    _audioOutController.StopStreaming();
                    AudioState = AudioState.Pause;
                }
                else if (AudioState == AudioState.Record)
                {
                    _audioInController.StopStreaming();
                    AudioState = AudioState.Pause;
                }
                else if (AudioState == AudioState.Rewind || AudioState == AudioState.Fastforward)
                {
                    AudioState = AudioState.Pause;
                }
            }
            catch (NoAudioDeviceException)
            {
                Logger.Warning("No Audio device was detected as present, unable to pause audio.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "An unhandled exception has occurred while attempting to stop the output stream");
            }
        }

        /// <summary>
        /// True only when an input controller exists and reports CanStreamIn.
        /// </summary>
        public bool SupportsInputAcquisition
        {
            get { return _audioInController != null && _audioInController.CanStreamIn; }
        }

        public bool SupportsOutputAcquisition
        {
            get { return _audioOutController != null && _audioOutController.CanStreamOut; }
        }

        #region Dispose Pattern

        // pattern from: http://msdn.microsoft.com/en-AU/library/b1yfkh5e(v=vs.100).aspx

        bool _disposed = false;

        // Public implementation of Dispose pattern callable by consumers.
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            // Uninitalize runs first, then the extensibility, output and input controllers are
            // disposed. Each field is nulled only if its disposal succeeded.
            if (_disposed)
                return;

            if (disposing)
            {
                Uninitalize();

                if (_audioExtensibilityController != null)
                {
                    try
                    {
                        if (_audioExtensibilityController is IDisposable)
                            (_audioExtensibilityController as IDisposable).Dispose();

                        _audioExtensibilityController = null;
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio Extensibility Controller failed to disposed, resources may not have been released");
                    }
                }
                if (_audioOutController != null)
                {
                    try
                    {
                        if (_audioOutController is IDisposable)
                            (_audioOutController as IDisposable).Dispose();

                        _audioOutController = null;
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio Out Controller failed to disposed, resources may not have been released");
                    }
                }
                if (_audioInController != null)
                {
                    try
                    {
                        if (_audioInController is IDisposable)
                            (_audioInController as IDisposable).Dispose();

                        _audioInController = null;
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio In Controller failed to disposed, resources may not have been released");
                    }
                }
            }
            _disposed = true;
        }

        // Use C# destructor syntax for finalization code.
        ~AudioDiagnosticsController()
        {
            // Logged because reaching the finalizer means Dispose was skipped; Dispose(false)
            // releases nothing.
            if (Logger != null)
                Logger.Warning("Audio Diagnostics Controller object was not disposed, device handles may not have been released");
            Dispose(false);
        }

        #endregion // Dispose Pattern
    }
}
