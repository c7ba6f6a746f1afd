/*
 * Wraps one audio container, opened or created from a file name or a stream, and hands out
 * controllers that work on it: a track context, a diagnostics context and a transcoder. Each is
 * built once per instance, on first access, under its own lock. The track and diagnostics contexts
 * also get a device controller held in a static field and shared by every instance. An instance
 * counts itself as a user of it on its first device access, and Dispose drops that count,
 * disposing and clearing the shared controller once no user is left. Dispose releases the
 * contexts, then the container, then the device share, logging each failure and carrying on.
 */
using System;
using System.IO;
using Core.Audio.Containers;
using Core.Audio.Formats;
using Core.Audio.Logging;
using Core.Audio.Pipes;
using Core.Audio.Protection;

namespace Core.Audio.Controllers
{
    /// <summary>
    ///     Provides a central class for supporting a number of audio based operations.
    ///     This class cannot be inherited.
    /// </summary>
    public sealed class AudioController : IDisposable
    {
        #region Constructors

        /// <summary>
        ///     Creates a new instance of an audio controller. All files will be stored in-memory, prefer using a streamed stored
        ///     audio controller. Uses the expected audio format of the devices, or 16-bit, 16000 Hz mono if none is known.
        /// </summary>
        /// <returns>A new instance of an audio controlled, configured for audio in-outs.</returns>
        public static AudioController Create()
        {
            // Backed by a new MemoryStream, so nothing is written to disk.
            var memoryStream = new MemoryStream();
            // The fallback applies only when AudioDevicesManager.ExpectedAudioFormat is null; any
            // format it reports is used as is.
            var format = AudioDevicesManager.ExpectedAudioFormat ??
                          new WaveFormat(16000, 16, 1);

            // The empty extension goes straight to AudioContainers.CreateContainer, which decides
            // the container type for it.
            return new AudioController(memoryStream, "", format);
        }

        /// <summary>
        /// Same in-memory setup as Create(), but with the caller's format, so the device manager is
        /// not consulted.
        /// </summary>
        public static AudioController Create(WaveFormat format)
        {
            var ms = new MemoryStream();
            return new AudioController(ms, "", format);
        }

        /// <summary>
        /// Creates a new container at fileName through AudioContainers.CreateContainer; the name is
        /// kept in _fileName.
        /// </summary>
        public static AudioController Create(string fileName, WaveFormat format)
        {
            return new AudioController(fileName, format);
        }

        /// <summary>
        /// Writes a new container of the type named by containerExtension into the given stream.
        /// </summary>
        public static AudioController Create(Stream audio, string containerExtension, WaveFormat format)
        {
            return new AudioController(audio, containerExtension, format);
        }

        /// <summary>
        /// Opens an existing container; its type and StreamFormat come from
        /// AudioContainers.OpenContainer, not from the caller.
        /// </summary>
        public static AudioController Open(string fileName)
        {
            var controller = new AudioController(fileName);
            return controller;
        }

        /// <summary>
        /// Stream counterpart of Open(string): containerExtension tells
        /// AudioContainers.OpenContainer which container type to read.
        /// </summary>
        public static AudioController Open(Stream audio, string containerExtension)
        {
            return new AudioController(audio, containerExtension);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set only by the two file-name constructors; stream-based instances keep it empty.
        /// </summary>
        private readonly string _fileName = string.Empty;
        private static readonly ILogger Logger = LogManager.GetLogger();
        private TrackControllerContext _audioTrackControllerContext;
        private AudioDiagnosticsControllerContext _audioDiagnosticsControllerContext;
        /// <summary>
        /// Static, so one device controller serves every AudioController in the process; it is read
        /// and written only under _audioDeviceControllerLock.
        /// </summary>
        private static IAudioDeviceController _audioDeviceController;
        private volatile IAudioTranscoderController _audioTranscoderController;
        private AudioContainer _audioContainer;
        private bool _disposed;
        private readonly object _audioTrackControllerContextLock = new object();
        private readonly object _audioDiagnosticsControllerContextLock = new object();
        /// <summary>
        /// Static lock shared by all instances; it guards the shared device controller, the user
        /// count and each instance's _usesAudioDevice flag.
        /// </summary>
        private static readonly object _audioDeviceControllerLock = new object();
        /// <summary>
        /// Number of live instances that have touched AudioDevice; the shared controller is
        /// disposed when this drops to zero.
        /// </summary>
        private static int _audioDeviceControllerUsers;
        /// <summary>
        /// Makes an instance add itself to the user count once, however many times AudioDevice is
        /// read.
        /// </summary>
        private bool _usesAudioDevice;
        private readonly object _audioTranscoderControllerLock = new object();

        #endregion

        #region Properties

        public WaveFormat Format
        {
            get { return _audioContainer.StreamFormat; }
        }

        /// <summary>
        /// Assigned once in the constructor from the AudioContainerAttribute on the container's
        /// runtime type, inherited ones included; the [0] index throws if the type carries none.
        /// </summary>
        public AudioContainerAttribute ContainerInfo { get; private set; }

        #endregion

        #region Controllers

        /// <summary>
        ///     Creates an audio track controller context. All operations for manipulating the sample track operate from this
        ///     context.
        /// </summary>
        public IAudioTrackController AudioTrack
        {
            get
            {
                lock (_audioTrackControllerContextLock)
                {
                    // The first read builds the context, which also reads AudioDevice and so
                    // registers this instance as a device user; later reads return the same
                    // controller.
                    if (_audioTrackControllerContext == null)
                        _audioTrackControllerContext = new TrackControllerContext(_audioContainer, AudioDevice);
                    return _audioTrackControllerContext.Controller;
                }
            }
        }

        /// <summary>
        ///     Creates an audio diagnostics controller context. All operations for running diagnostics on this audio source
        ///     operate from this context.
        /// </summary>
        public IAudioDiagnosticsController AudioDiagnostics
        {
            get
            {
                lock (_audioDiagnosticsControllerContextLock)
                {
                    if (_audioDiagnosticsControllerContext == null)
                        _audioDiagnosticsControllerContext = new AudioDiagnosticsControllerContext(_audioContainer,
                            AudioDevice);
                    return _audioDiagnosticsControllerContext.Controller;
                }
            }
        }

        /// <summary>
        ///     Creates a transcoder controller. All operations for exporting the audio track to other formats operate from
        ///     this controller.
        /// </summary>
        public IAudioTranscoderController Transcoder
        {
            get
            {
                lock (_audioTranscoderControllerLock)
                {
                    // Built once per instance over the same container; the assignment expression
                    // yields the new controller on the first call.
                    return _audioTranscoderController ??
                           (_audioTranscoderController = new AudioTranscoderController(_audioContainer));
                }
            }
        }

        /// <summary>
        ///     Provides access to interrogate hardware audio devices.
        /// </summary>
        public IDeviceController Devices
        {
            // Even querying devices counts this instance as a user of the shared device controller
            // until it is disposed.
            get { return AudioDevice; }
        }

        #endregion

        #region Plugin Managers

        /// <summary>
        /// Static passthroughs to the plugin manager singletons; they do not depend on any
        /// instance.
        /// </summary>
        public static AudioPipelinePluginManager AudioPipelinePluginManager
        {
            get { return AudioPipelinePluginManager.Instance; }
        }

        public static AudioContainerPluginManager AudioContainerPluginManager
        {
            get { return AudioContainerPluginManager.Instance; }
        }

        #endregion

        #region Private

        /// <summary>
        /// Each constructor first calls DataExecutionProtection.AuthenticateAssembly, so no
        /// container is opened or created if that call throws.
        /// </summary>
        private AudioController(string fileName)
        {
            DataExecutionProtection.AuthenticateAssembly();
            _fileName = fileName;
            // The concrete container type returned here is the one ContainerInfo reads its
            // attribute from.
            _audioContainer = AudioContainers.OpenContainer(_fileName);

            ////Request the container information defined via the class attribute
            ContainerInfo = _audioContainer
                .GetType()
                .GetCustomAttributes(typeof (AudioContainerAttribute), true)[0] as AudioContainerAttribute;
        }

        private AudioController(string fileName, WaveFormat format)
        {
            DataExecutionProtection.AuthenticateAssembly();
            _fileName = fileName;
            _audioContainer = AudioContainers.CreateContainer(_fileName, format);

            //Request the container information defined via the class attribute
            ContainerInfo = _audioContainer
                .GetType()
                .GetCustomAttributes(typeof (AudioContainerAttribute), true)[0] as AudioContainerAttribute;
        }

        private AudioController(Stream audio, string containerExtension)
        {
            DataExecutionProtection.AuthenticateAssembly();
            _audioContainer = AudioContainers.OpenContainer(audio, containerExtension);
            ContainerInfo = _audioContainer
                .GetType()
                .GetCustomAttributes(typeof (AudioContainerAttribute), true)[0] as AudioContainerAttribute;
        }

        private AudioController(Stream audio, string containerExtension, WaveFormat format)
        {
            DataExecutionProtection.AuthenticateAssembly();
            _audioContainer = AudioContainers.CreateContainer(audio, containerExtension, format);
            ContainerInfo = _audioContainer
                .GetType()
                .GetCustomAttributes(typeof (AudioContainerAttribute), true)[0] as AudioContainerAttribute;
        }

        #endregion

        #region Audio Devices

        /// <summary>
        ///     Returns an exposed device manager that allows management of audio input and output devices.
        /// </summary>
        private IAudioDeviceController AudioDevice
        {
            get
            {
                lock (_audioDeviceControllerLock)
                {
                    // Only the first read by this instance counts; the flag is set under the
                    // static lock, so concurrent reads cannot count the instance twice.
                    if (!_usesAudioDevice)
                    {
                        _usesAudioDevice = true;
                        _audioDeviceControllerUsers++;
                    }
                    // Example: controllers A and B read this, the count becomes 2 and both share
                    // one instance; A is disposed, the count is 1 and the instance is kept; B is
                    // disposed, the count is 0, the instance is disposed and the field cleared.
                    return _audioDeviceController ?? (_audioDeviceController = new AudioDeviceController());
                }
            }
        }

        #endregion
        #region Events

        public void Dispose()
        {
            // Runs the managed release path; suppressing finalization stops the finalizer from
            // logging its warning later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // A second Dispose returns here without touching the shared user count again.
            if (_disposed) return;

            if (disposing)
            {
                // Contexts are released before the container they were built over.
                if (_audioTrackControllerContext != null)
                {
                    try
                    {
                        _audioTrackControllerContext.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio Track Controller failed to disposed, resources may not have been released");
                    }
                    _audioTrackControllerContext = null;
                }
                if (_audioDiagnosticsControllerContext != null)
                {
                    try
                    {
                        _audioDiagnosticsControllerContext.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio Diagnostics Controller failed to disposed, resources may not have been released");
                    }
                    _audioDiagnosticsControllerContext = null;
                }
                if (_audioContainer != null)
                {
                    try
                    {
	                    // _audioContainer is set to null only when Dispose succeeds; on failure
	                    // the reference stays and the warning is logged.
	                    _audioContainer.Dispose();
	                    _audioContainer = null;
					}
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio container failed to disposed, resources may not have been released and data maybe lost");
                    }
                }
                // When the last controller using it is disposed, clears the shared static field; the
                // next AudioDevice access from any controller creates a new device controller.
                lock (_audioDeviceControllerLock)
                {
                // The order of the conditions matters: the count is decremented only when this
                // instance registered itself, so a controller that never read AudioDevice leaves
                // other users' share untouched.
                if (_usesAudioDevice && --_audioDeviceControllerUsers == 0 && _audioDeviceController != null)
                {
                    try
                    {
                        if (_audioDeviceController is IDisposable)
                            (_audioDeviceController as IDisposable).Dispose();
                        // Cleared only if Dispose did not throw; after a failure the field keeps
                        // the old controller, and later AudioDevice reads return it.
                        _audioDeviceController = null;
                    }
                    catch (Exception ex)
                    {
                        Logger.Warning(ex, "Audio Device controller failed to disposed, resources may not have been released.");
                    }
                }
                // Reset whatever the outcome, so this instance no longer counts as a user.
                _usesAudioDevice = false;
                }
            }

            // Set on both the disposing and the finalizer path.
            _disposed = true;
        }

        ~AudioController()
        {
            // The finalizer only warns and calls Dispose(false), which skips every release step
            // above and just sets _disposed; the shared device count is not decremented on this
            // path.
            if (Logger != null)
                Logger.Warning(
                    "Audio Controller object was not disposed, device handles may not have been released and the process may not terminate.");
            Dispose(false);
        }

        #endregion
    }
}
