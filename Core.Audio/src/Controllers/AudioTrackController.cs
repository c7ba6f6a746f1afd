/*
 * Drives one audio track through play, record, pause and wind states by coordinating separate
 * output, input, cursor and extensibility controllers, and turns their events into its own
 * AudioStateChanged, AudioCursorChanged and SupportedFunctionalityChanged events. The transport
 * calls share a busyLock taken with Interlocked.Exchange. A call that arrives while another holds
 * the lock only stores itself in lastRequestedState, and the running call replays that request
 * from its finally block after releasing the lock, so only the newest pending request survives.
 * Rewind and Fastforward start WindLoop on a new thread, which steps the cursor until something
 * changes the state, then resumes play or pauses. Header, bookmark, block and userfield members
 * forward to the IHeaderXmlExportable resolved in Initalize.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Core.Audio.Data;
using Core.Audio.Errors;
using Core.Audio.Extensibility;
using Core.Audio.Logging;

namespace Core.Audio.Controllers
{
    public class AudioTrackController : IAudioTrackController, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetLogger();

        /// <summary>
        /// Backing value for AudioState; it starts as Unknown, so the first assignment of any other
        /// state raises AudioStateChanged.
        /// </summary>
        private AudioState _state = AudioState.Unknown;

        /// <summary>
        /// Any of these controllers may be null; the Supports* properties and the null checks in
        /// Initalize, Uninitalize, Flush and Dispose treat a null as the feature being absent.
        /// </summary>
        private IAudioCursorController _audioCursorController;
        private IAudioOutController _audioOutController;
        private IAudioInController _audioInController;
        private IAudioExtensibilityController _audioExtensibilityController;

        private AudioDspController _signalProcessing;

        /// <summary>
        /// Resolved from the extensibility controller in Initalize; each stays null when that
        /// controller is null at the first Initalize, which makes the matching Supports* property
        /// false.
        /// </summary>
        private IRecordModeEnabled _recordModeExtensibility;
        private IHeaderXmlExportable _exportHeader;
        private IAudioEditEnabled _audioEditExtensibility;

        public IAudioDspController SignalProcessing
        {
            get { return _signalProcessing; }
        }

        /// <summary>
        /// Falls back to Overwrite both when no record-mode extension was resolved and when the
        /// extension reports itself disabled.
        /// </summary>
        public InsertOverwriteMode RecordMode
        {
            get
            {
                if (SupportsRecordModes && _recordModeExtensibility.ExtensibilityEnabled)
                {
                    return _recordModeExtensibility.RecordMode;
                }

                return InsertOverwriteMode.Overwrite;
            }
        }

        /// <summary>
        /// Raises AudioStateChanged only on a real change, on whichever thread assigns it, which
        /// includes the WindLoop thread and stream-stop callbacks.
        /// </summary>
        public AudioState AudioState
        {
            get
            {
                return _state;
            }
            set
            {
                if (value != _state)
                {
                    _state = value;
                    OnAudioStateChanged();
                }
            }
        }

        public TimeSpan Position
        {
            get { return _audioCursorController.AudioPosition; }
        }

        public TimeSpan Length
        {
            get { return _audioCursorController.AudioLength; }
        }

        /// <summary>
        /// The DSP controller is created before Initalize because Initalize passes the
        /// extensibility controller to it.
        /// </summary>
        internal AudioTrackController(IAudioOutController audioOutController, IAudioInController audioInController, IAudioCursorController audioPositionController, IAudioExtensibilityController audioExtensibilityController)
        {
            _signalProcessing = new AudioDspController();
            Initalize(audioOutController, audioInController, audioPositionController, audioExtensibilityController);

        }

        /// <summary>
        /// Calling this again without Uninitalize first subscribes the same handlers a second time,
        /// so each event from those controllers is then forwarded twice.
        /// </summary>
        internal void Initalize(IAudioOutController audioOutController, IAudioInController audioInController, IAudioCursorController audioPositionController, IAudioExtensibilityController audioExtensibilityController)
        {
            _audioOutController = audioOutController;
            _audioInController = audioInController;
            _audioExtensibilityController = audioExtensibilityController;
            _audioCursorController = audioPositionController;
            _signalProcessing.Initalize(audioExtensibilityController);

            if (_audioCursorController != null)
            {
                _audioCursorController.AudioCursorChanged += AudioCursorStreamChanged;
            }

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

            // When the extensibility controller is null the three extension fields are left as
            // they were, not cleared.
            if (_audioExtensibilityController != null)
            {
                _recordModeExtensibility = _audioExtensibilityController.ResolveExtensibility<IRecordModeEnabled>();
                _exportHeader = _audioExtensibilityController.ResolveExtensibility<IHeaderXmlExportable>();
                _audioEditExtensibility = _audioExtensibilityController.ResolveExtensibility<IAudioEditEnabled>();
            }
        }

        /// <summary>
        /// Detaches the handlers Initalize attached but keeps the controller references; Dispose
        /// calls it before disposing those controllers.
        /// </summary>
        public void Uninitalize()
        {
            if (_audioCursorController != null)
            {
                _audioCursorController.AudioCursorChanged -= AudioCursorStreamChanged;
            }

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

            // Processes queued Windows Forms messages before returning, so it expects to run on a
            // thread where that is allowed.
            Application.DoEvents();
        }





        public event EventHandler RecordingModeChanged;

        public event AudioStateChangedHandler AudioStateChanged;
        public event EventHandler SupportedFunctionalityChanged;

        /// <summary>
        /// Output and input capability changes share this handler, so subscribers get one
        /// SupportedFunctionalityChanged without knowing which stream changed.
        /// </summary>
        private void StreamingFunctionalityChanged(object sender, EventArgs e)
        {
            OnSupportedFunctionalityChanged();
        }

        private void OnSupportedFunctionalityChanged()
        {
            EventHandler handler = SupportedFunctionalityChanged;

            handler?.Invoke(this, EventArgs.Empty);
        }

        public event AudioCursorChangedHandler AudioCursorChanged;

        private void AudioCursorStreamChanged(object sender, AudioCursorChangedEventArgs cursorEventArgs)
        {
            OnAudioCursorChanged(cursorEventArgs);
        }

        private void OnAudioCursorChanged(AudioCursorChangedEventArgs args)
        {
            if (AudioCursorChanged != null)
            {
                AudioCursorChanged(this, args);
            }
        }

        private void OnAudioStateChanged()
        {
            if (AudioStateChanged != null)
            {
                AudioStateChanged(this, new AudioStateChangedEventArgs(_state));
            }
        }

        private void OnRecordingModeChanged()
        {
            if (RecordingModeChanged != null)
            {
                RecordingModeChanged(this, new AudioStateChangedEventArgs(_state));
            }
        }

        /// <summary>
        /// An unexpected stop only moves the state to Pause; the stream itself is not stopped or
        /// flushed here.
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
        /// Flushes both streams no matter what the current state is.
        /// </summary>
        public void Flush()
        {
            if (_audioOutController != null)
            {
                _audioOutController.Flush();
            }

            if (_audioInController != null)
            {
                _audioInController.Flush();
            }
        }

        /// <summary>
        /// The state WindLoop resumes from when winding ends; Play overwrites it with Play when
        /// called during a wind.
        /// </summary>
        private AudioState _originalState = AudioState.Unknown;
        /// <summary>
        /// 0 means free and 1 means a transport call is running; only Interlocked.Exchange on it
        /// decides who gets to run.
        /// </summary>
        private int busyLock;
        /// <summary>
        /// The newest transport request that arrived while busyLock was held; later requests
        /// overwrite earlier ones.
        /// </summary>
        private AudioState lastRequestedState = AudioState.Unknown;
        /// <summary>
        /// The userfield for a pending userfield request, with -1 while none is pending.
        /// </summary>
        private int lastRequestedUserfield = -1;

        /// <summary>
        /// Called from every transport method's finally, so a request queued while that method ran
        /// is carried out right after it.
        /// </summary>
        private void InvokeLastRequestedState()
        {
            // The pending state is read before the lock is freed, because the replayed call clears
            // lastRequestedState as soon as it takes the lock.
            var state = lastRequestedState;

            // The lock must be freed first or the replayed call would find it taken and only queue
            // itself again. Example: during Play a Pause and then a Record arrive; only Record is
            // stored, and here it runs.
            Interlocked.Exchange(ref busyLock, 0);

            switch (state)
            {
                case AudioState.Pause:
                    Pause();
                    break;
                case AudioState.Play:
                    Play();
                    break;
                case AudioState.Record:
                    Record();
                    break;
                case AudioState.Rewind:
                    Rewind();
                    break;
                case AudioState.Fastforward:
                    Fastforward();
                    break;
                case AudioState.RecordUserfield:
                    Record(lastRequestedUserfield);
                    break;
                case AudioState.PlayUserfield:
                    Play(lastRequestedUserfield);
                    break;
                case AudioState.PauseUserfield:
                    Pause(lastRequestedUserfield);
                    break;
                case AudioState.Unknown:
                    break;
            }
        }

        /// <summary>
        /// Starts output streaming from the main track; refused calls return before the lock, so
        /// they are neither queued nor replayed.
        /// </summary>
        public void Play()
        {
            if (!SupportsAudioPlayback)
            {
                return;
            }

            // With a cursor controller present, Play does nothing when the cursor reports no data
            // for argument 0.
            if (_audioCursorController != null && !_audioCursorController.HasData(0))
            {
                return;
            }

            if (Interlocked.Exchange(ref busyLock, 1) == 1)
            {
                lastRequestedState = AudioState.Play;
                return;
            }

            lastRequestedState = AudioState.Unknown;

            try
            {

                // Returning inside the try still runs the finally, so a request queued meanwhile
                // is still replayed.
                if (AudioState == AudioState.Play)
                {
                    return;
                }

                // During a wind, Play only pauses and records Play as the state to resume; the
                // WindLoop thread sees the state leave its wind state, leaves its loop and then
                // calls Play itself.
                if (AudioState == AudioState.Rewind || AudioState == AudioState.Fastforward)
                {
                    _originalState = AudioState.Play;
                    AudioState = AudioState.Pause;
                    return;
                }

                // Input is stopped and flushed before output starts, so recording and playback
                // never run together.
                if (AudioState == AudioState.Record)
                {
                    _audioInController.StopStreaming();
                    _audioInController.Flush();
                }

                // Uses -1, the id every non-userfield path stores, rather than a userfield number
                // from 0 to 9; this setter is skipped when header export is unsupported.
                CurrentUserfieldId = -1;

                _audioOutController.StartStreaming();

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
            finally
            {
                InvokeLastRequestedState();
            }
        }

        /// <summary>
        /// Plays one voice userfield from its start; the slot's byte count comes from the header
        /// extension.
        /// </summary>
        public void Play(int userfield)
        {
            if (!SupportsAudioPlayback)
            {
                return;
            }

            // With a cursor controller present, an empty slot or an id outside 0 to 9 (which
            // VoiceUserfieldBytes reports as 0) makes this return before taking the lock.
            if (_audioCursorController != null && VoiceUserfieldBytes(userfield) == 0)
            {
                return;
            }

            if (Interlocked.Exchange(ref busyLock, 1) == 1)
            {
                lastRequestedUserfield = userfield;
                lastRequestedState = AudioState.PlayUserfield;
                return;
            }

            lastRequestedState = AudioState.Unknown;
            lastRequestedUserfield = -1;

            try
            {
                if (AudioState == AudioState.PlayUserfield)
                {
                    return;
                }

                if (AudioState == AudioState.RecordUserfield)
                {
                    _audioInController.StopStreaming();
                    _audioInController.Flush();
                }

                // The userfield id, its byte length and a zero position are written to the header
                // before output starts.
                CurrentUserfieldId = userfield;
                CurrentUserfieldLength = VoiceUserfieldBytes(userfield);
                CurrentUserfieldPosition = 0;

                _audioOutController.StartStreaming();

                AudioState = AudioState.PlayUserfield;
            }
            catch (NoAudioDeviceException)
            {
                Logger.Warning("No Audio device was detected as present, unable to play audio.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "An unhandled exception has occurred while attempting to play from the output stream");
            }
            finally
            {
                InvokeLastRequestedState();
            }
        }

        /// <summary>
        /// Records into one voice userfield, replacing what the slot held.
        /// </summary>
        public void Record(int userfield)
        {
            if (!SupportsAudioRecord)
            {
                return;
            }

            if (Interlocked.Exchange(ref busyLock, 1) == 1)
            {
                lastRequestedUserfield = userfield;
                lastRequestedState = AudioState.RecordUserfield;
                return;
            }

            lastRequestedState = AudioState.Unknown;
            lastRequestedUserfield = -1;

            try
            {
                if (AudioState == AudioState.RecordUserfield)
                {
                    return;
                }

                // A slot in PlayUserfield or PauseUserfield releases the output stream here, so
                // the device is never playing and recording at once.
                if (AudioState == AudioState.PlayUserfield || AudioState == AudioState.PauseUserfield)
                {
                    _audioOutController.StopStreaming();
                    _audioOutController.Flush();
                }

                CurrentUserfieldId = userfield;

                // Takes the slot's old length out of the total before zeroing it, as reported by
                // the header after the new id is set. Example: total 10000 and slot length 2000
                // give 8000, and the new recording starts from length 0. The long length is cast
                // to int for the subtraction.
                TotalAudioByteLength = TotalAudioByteLength - (int)CurrentUserfieldLength;
                CurrentUserfieldLength = 0;
                CurrentUserfieldPosition = 0;

                _audioInController.StartStreaming();

                AudioState = AudioState.RecordUserfield;
            }
            catch (NoAudioDeviceException)
            {
                Logger.Warning("No Audio device was detected as present, unable to record audio.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Userfield=" + userfield + " An unhandled exception has occurred while attempting to Record from the input stream");
            }
            finally
            {
                InvokeLastRequestedState();
            }
        }

        /// <summary>
        /// Pauses only a userfield playback or recording; from any other state it changes nothing.
        /// </summary>
        public void Pause(int userfield)
        {
            if (Interlocked.Exchange(ref busyLock, 1) == 1)
            {
                lastRequestedUserfield = userfield;
                lastRequestedState = AudioState.PauseUserfield;
                return;
            }

            lastRequestedState = AudioState.Unknown;
            lastRequestedUserfield = -1;

            try
            {
                if (AudioState == AudioState.PauseUserfield)
                {
                    return;
                }

                // The stream is stopped but not flushed, unlike the mode switches in Play and
                // Record.
                if (AudioState == AudioState.PlayUserfield)
                {
                    _audioOutController.StopStreaming();
                    AudioState = AudioState.PauseUserfield;
                }
                else if (AudioState == AudioState.RecordUserfield)
                {
                    _audioInController.StopStreaming();
                    AudioState = AudioState.PauseUserfield;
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
            finally
            {
                InvokeLastRequestedState();
            }
        }

        /// <summary>
        /// Starts input streaming for the main track.
        /// </summary>
        public void Record()
        {
            if (!SupportsAudioRecord)
            {
                return;
            }

            if (Interlocked.Exchange(ref busyLock, 1) == 1)
            {
                lastRequestedState = AudioState.Record;
                return;
            }

            lastRequestedState = AudioState.Unknown;

            try
            {
                if (AudioState == AudioState.Record)
                {
                    return;
                }

                // During a wind this only pauses and returns, unlike Play it does not set
                // _originalState, so recording has to be requested again once winding has stopped.
                if (AudioState == AudioState.Rewind || AudioState == AudioState.Fastforward)
                {
                    AudioState = AudioState.Pause;
                    return;
                }

                // Output is stopped and flushed first so the device is not playing while
                // recording.
                if (AudioState == AudioState.Play)
                {
                    _audioOutController.StopStreaming();
                    _audioOutController.Flush();
                }

                CurrentUserfieldId = -1;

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
            finally
            {
                InvokeLastRequestedState();
            }
        }

        /// <summary>
        /// Stops whichever main stream is running and moves the state to Pause; from Unknown or a
        /// userfield state it changes nothing.
        /// </summary>
        public void Pause()
        {
            if (Interlocked.Exchange(ref busyLock, 1) == 1)
            {
                lastRequestedState = AudioState.Pause;
                return;
            }

            lastRequestedState = AudioState.Unknown;

            try
            {
                if (AudioState == AudioState.Pause)
                {
                    return;
                }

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
            finally
            {
                InvokeLastRequestedState();
            }
        }

        /// <summary>
        /// Not guarded by busyLock; each call that passes these checks starts a new thread, and
        /// WindLoop repeats the checks on that thread.
        /// </summary>
        public void Rewind()
        {
            if (AudioState == AudioState.Rewind)
            {
                return;
            }

            if (AudioState == AudioState.Record)
            {
                return;
            }

            var t = new Thread(() => WindLoop(AudioState.Rewind));
            t.Start();
        }

        public void Fastforward()
        {
            if (AudioState == AudioState.Fastforward)
            {
                return;
            }

            if (AudioState == AudioState.Record)
            {
                return;
            }

            var t = new Thread(() => WindLoop(AudioState.Fastforward));
            t.Start();
        }

        /// <summary>
        /// Moves the cursor to an absolute position, clamped to the track length; it does nothing
        /// without a cursor controller or when the length is zero or less.
        /// </summary>
        public void GoToAudioPosition(TimeSpan position)
        {
            var zeroTicks = new TimeSpan(0, 0, 0, 0, 0);

            if (!SupportsAudioReposition)
            {
                return;
            }

            if (_audioCursorController.AudioLength <= zeroTicks)
            {
                return;
            }

            // Example: with a length of 60 s, a request for 90 s puts the cursor at 60 s, and 20 s
            // is used as given.
            if (_audioCursorController.AudioLength > position)
            {
                _audioCursorController.AudioPosition = position;
            }
            else
            {
                _audioCursorController.AudioPosition = _audioCursorController.AudioLength;
            }
        }

        /// <summary>
        /// Begin and End go through GoToAudioPosition's clamping; Current hands the offset's ticks
        /// straight to the cursor's Skip.
        /// </summary>
        public void Seek(TimeSpan offset, SeekOrigin origin)
        {
            if (origin == SeekOrigin.Begin)
            {
                GoToAudioPosition(offset);
            }
            else if (origin == SeekOrigin.Current)
            {
                _audioCursorController.Skip(offset.Ticks);
            }
            else
            {
                // Any origin other than Begin and Current is counted from the end, so a negative
                // offset is needed to land inside the track.
                GoToAudioPosition(offset + _audioCursorController.AudioLength);
            }
        }

        /// <summary>
        /// Used as divisors of 400 to give the wind loop's sleep time in milliseconds; a zero slow
        /// or max speed makes that division throw, and WindLoop's catch then logs and pauses.
        /// </summary>
        private int _slowWindSpeed = 10;
        private int _fastWindSpeed = 15;
        private int _maxWindSpeed = 60;

        /// <summary>
        /// Runs on its own thread, stepping the cursor in half-second steps until the state leaves
        /// windState or the cursor hits the end or runs out of data.
        /// </summary>
        private void WindLoop(AudioState windState)
        {
            try
            {
                // Stores the state to return to before anything changes it, so a wind started
                // during play resumes play.
                _originalState = AudioState;

                if (AudioState == windState)
                {
                    return;
                }

                if (AudioState == AudioState.Record)
                {
                    return;
                }

                // Output is stopped and flushed before winding so no audio plays while the cursor
                // jumps; stream errors are logged and winding still goes on.
                if (AudioState == AudioState.Play)
                {
                    try
                    {
                        _audioOutController.StopStreaming();
                        _audioOutController.Flush();
                    }
                    catch (NoAudioDeviceException)
                    {
                        Logger.Warning("No Audio device was detected as present, unable to pause audio.");
                    }
                    catch (Exception)
                    {
                        Logger.Error("An unhandled exception has occurred while attempting to stop the output stream");
                    }
                }

                CurrentUserfieldId = -1;
                AudioState = windState;

                // Start time in DateTime ticks of 100 ns, used to speed the wind up after three
                // seconds.
                var o = DateTime.Now.Ticks;
                // Example with the default speeds: 400 / 10 gives a 40 ms sleep between steps.
                int mod = 400 / _slowWindSpeed;
                while (AudioState == windState)
                {
                    long position = 0;

                    if (windState == AudioState.Rewind)
                    {
                        // 5,000,000 ticks of 100 ns is half a second per step, backwards for
                        // rewind and forwards for fast forward.
                        position = -5000000;
                    }
                    else if (windState == AudioState.Fastforward)
                    {
                        position = 5000000;
                    }

                    // Stops at the end of the track instead of stepping past it; with a negative
                    // rewind step this holds only when the position is already at least half a
                    // second past the length.
                    if (Position + new TimeSpan(position) >= _audioCursorController.AudioLength)
                    {
                        _audioCursorController.AudioPosition = _audioCursorController.AudioLength;
                        break;
                    }

                    Seek(new TimeSpan(position), SeekOrigin.Current);

                    // Winding also stops when the cursor reports no data for either argument 1 or
                    // -1.
                    if (!_audioCursorController.HasData(1) || !_audioCursorController.HasData(-1))
                    {
                        break;
                    }

                    Thread.Sleep(mod);

                    // After 30,000,000 ticks (3 s) every step cuts the sleep by the fast speed.
                    // Example with defaults: 40, 25, 10, then the floor 400 / 60 = 6 ms for the
                    // rest of the wind.
                    if ((DateTime.Now.Ticks - o) > 30000000)
                    {
                        mod = mod - _fastWindSpeed;

                        if (mod < 400 / _maxWindSpeed)
                        {
                            mod = 400 / _maxWindSpeed;
                        }

                    }
                }

                // If the loop ended by its own break, the state is still windState, so the Play
                // call here takes Play's wind branch and only pauses; playback restarts here only
                // when another call has already moved the state off the wind state.
                if (_originalState == AudioState.Play)
                {
                    if (_audioCursorController.HasData(1) && _audioCursorController.HasData(-1))
                    {
                        Play();
                    }
                    else
                    {
                        AudioState = AudioState.Pause;
                    }
                }
                else
                {
                    AudioState = AudioState.Pause;
                }

            }
            catch (Exception ex)
            {
                // Any failure while winding is logged and the track is paused through the normal
                // Pause path, which also frees the wind state.
                Logger.Error(ex, "An unhandled exception has occurred while winding the audio position");

                Pause();
            }
        }

        /// <summary>
        /// These setters take effect the next time WindLoop starts, because it reads the speeds
        /// once when it begins.
        /// </summary>
        public void SetSlowWindSpeed(int slowWindSpeed)
        {
            _slowWindSpeed = slowWindSpeed;
        }

        public void SetFastWindSpeed(int fastWindSpeed)
        {
            _fastWindSpeed = fastWindSpeed;
        }

        public void SetMaxWindSpeed(int maxWindSpeed)
        {
            _maxWindSpeed = maxWindSpeed;
        }

        /// <summary>
        /// Writes the mode and raises RecordingModeChanged only when the extension exists and the
        /// mode actually differs; the extension's enabled flag is not checked here.
        /// </summary>
        public void SetInsertOverwriteMode(InsertOverwriteMode mode)
        {
            if (SupportsRecordModes && _recordModeExtensibility.RecordMode != mode)
            {
                _recordModeExtensibility.RecordMode = mode;

                OnRecordingModeChanged();
            }
        }

        /// <summary>
        /// Does nothing when no header extension was resolved.
        /// </summary>
        public void ExportHeader(Stream header)
        {
            if (SupportsHeaderExport)
            {
                _exportHeader.HeaderToXml(header);
            }
        }

        public void ExportHeader(string headerFileName)
        {
            if (SupportsHeaderExport)
            {
                _exportHeader.HeaderToXml(headerFileName);
            }
        }

        public bool SupportsAudioRecord
        {
            get { return _audioInController != null && _audioInController.CanStreamIn; }
        }

        public bool SupportsAudioPlayback
        {
            get { return _audioOutController != null && _audioOutController.CanStreamOut; }
        }

        public bool SupportsAudioReposition
        {
            get { return _audioCursorController != null; }
        }

        public bool SupportsAudiomarks
        {
            get { return false; }
        }

        public bool SupportsRecordModes
        {
            get { return _recordModeExtensibility != null; }
        }

        public bool SupportsHeaderExport
        {
            get { return _exportHeader != null; }
        }





        private bool _disposed;

        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Managed controllers are released only when disposing is true; a failure on one is
        /// logged, that field keeps its reference, and the others are still disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Handlers are removed before the controllers are disposed, so disposal-time
                // events don't reach this object.
                Uninitalize();
                if (_signalProcessing != null)
                {
                    try
                    {
                        (_signalProcessing as IDisposable)?.Dispose();
                        _signalProcessing = null;
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio Signal Processing Controller failed to disposed, resources may not have been released");
                    }
                }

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

                if (_audioCursorController != null)
                {
                    try
                    {
                        if (_audioCursorController is IDisposable)
                            (_audioCursorController as IDisposable).Dispose();

                        _audioCursorController = null;
                    }
                    catch (Exception ex)
                    {

                        Logger.Warning(ex, "Audio Cursor Controller failed to disposed, resources may not have been released");
                    }
                }

                _recordModeExtensibility = null;
                _exportHeader = null;
                _audioEditExtensibility = null;
            }

            // Set even when disposing is false, so a later explicit Dispose after the finalizer
            // has run does nothing.
            _disposed = true;
        }

        /// <summary>
        /// Reached only when IDisposable.Dispose was never called; it logs and leaves the managed
        /// controllers untouched, since they may already have been finalized.
        /// </summary>
        ~AudioTrackController()
        {
            if (Logger != null)
            {
                Logger.Warning("Audio Audio Track Controller object was not disposed, device handles may not have been released");
            }

            Dispose(false);
        }



        /// <summary>
        /// These forwards don't check SupportsHeaderExport, so callers need a resolved header
        /// extension before using them.
        /// </summary>
        public int FirstFreeSegment()
        {
            return _exportHeader.FirstFreeSegment();
        }

        public int VoxFormat()
        {
            return _exportHeader.VoxFormat();
        }

        public int BookMarkFirst()
        {
            return _exportHeader.BookMarkFirst();
        }

        public int BookMarkNext(int bm)
        {
            return _exportHeader.BookMarkNext(bm);
        }

        public int BookMarkSeg(int bm)
        {
            return _exportHeader.BookMarkSeg(bm);
        }

        public int BookMarkRelPos(int segment)
        {
            return _exportHeader.BookMarkRelPos(segment);
        }

        public int BookMarkOffset(int bm)
        {
            return _exportHeader.BookMarkOffset(bm);
        }

        public bool BookMarkDelete()
        {
            return _exportHeader.BookMarkDelete();
        }

        public int BookMarkGoto(int dir)
        {
            return _exportHeader.BookMarkGoto(dir);
        }

        public bool BookMarkSet()
        {
            return _exportHeader.BookMarkSet();
        }

        public void BookMarksClear()
        {
            _exportHeader.BookMarksClear();
        }

        public int GetTotalAudioMilliseconds()
        {
            return _exportHeader.GetTotalAudioMilliseconds();
        }

        public int BlockMark(int bm)
        {
            return _exportHeader.BlockMark(bm);
        }

        public bool BlockDelete()
        {
            return _exportHeader.BlockDelete();
        }

        public bool BlockInsert()
        {
            return _exportHeader.BlockInsert();
        }

        public void BlockClear()
        {
            _exportHeader.BlockClear();
        }

        /// <summary>
        /// Only userfields 0 to 9 are passed on; for example -1 or 10 return 0 without consulting
        /// the header.
        /// </summary>
        public int VoiceUserfieldBytes(int userField)
        {
            if (userField < 0 || userField > 9)
            {
                return 0;
            }

            return _exportHeader.VoiceUserfieldBytes(userField);
        }

        public int CurrentUserfieldId
        {
            get { return _exportHeader.CurrentUserfieldId; }
            // Only this setter checks SupportsHeaderExport, so the plain Play and Record paths can
            // store -1 even without a header extension.
            set { if (SupportsHeaderExport) _exportHeader.CurrentUserfieldId = value; }
        }

        public long CurrentUserfieldLength
        {
            get { return _exportHeader.CurrentUserfieldLength; }
            set { _exportHeader.CurrentUserfieldLength = value; }
        }

        public long CurrentUserfieldPosition
        {
            get { return _exportHeader.CurrentUserfieldPosition; }
            set { _exportHeader.CurrentUserfieldPosition = value; }
        }

        public int TotalVoiceUserfieldBytes
        {
            get { return _exportHeader.TotalVoiceUserfieldBytes; }
        }

        public int TotalAudioByteLength
        {
            get { return _exportHeader.TotalAudioByteLength; }
            set { _exportHeader.TotalAudioByteLength = value; }
        }

        public int CurrentSegmentRelativePositionOffset
        {
            get { return _exportHeader.CurrentSegmentRelativePositionOffset; }
        }

        public int Password
        {
            get { return _exportHeader.Password; }
            set { _exportHeader.Password = value; }
        }

        public bool MakeContiguous(string voxFilename, ref string error)
        {
            return _exportHeader.MakeContiguous(voxFilename, ref error);
        }
    }
}
