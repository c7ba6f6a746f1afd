/*
 * Exposes optional DSP features (playback speed, read and write gain, active normalization and RMS
 * metering), each resolved as an extensibility interface on the pipeline. Each Supports* property
 * reports whether its interface was found; setters are silently ignored when it was not, and
 * getters return 1 when unsupported or disabled. RMS measurements from the VU meter are forwarded
 * both to a direction-specific event and to the combined RmsMeasurement event. The constructor
 * does nothing, so Initalize must be called before any feature reports support.
 */
using System;
using Core.Audio.Logging;
using Core.Audio.Extensibility;

namespace Core.Audio.Controllers
{
    public class AudioDspController : IAudioDspController, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetLogger();

        IAudioExtensibilityController _audioExtensibilityController;
        IPlaybackSpeedAdjustable _playbackSpeedAdjuster;
        IGainAdjustable _gainAdjustable;
        IActiveGainNormalization _audioNormalization;
        IAudioVuMeter _audioVuMeter;

        public float PlaybackSpeed
        {
            get
            {
                // Returns 1 when no adjuster was resolved or its extensibility is disabled,
                // whatever PlaybackSpeed was last set to.
                if (SupportsPlaySpeedChange && _playbackSpeedAdjuster.ExtensibilityEnabled)
                    return _playbackSpeedAdjuster.PlaybackSpeed;
                else
                    return 1;
            }
        }

        public float PlaybackGain
        {
            get
            {
                if (SupportsGainChange && _gainAdjustable.ExtensibilityEnabled)
                    return _gainAdjustable.ReadGain;
                else
                    return 1;
            }
        }

        public float RecordGain
        {
            get
            {
                if (SupportsGainChange && _gainAdjustable.ExtensibilityEnabled)
                    return _gainAdjustable.WriteGain;
                else
                    return 1;
            }
        }

        public event AudioRmsMeasurementHandler RecordingRmsMeasurement;

        public event AudioRmsMeasurementHandler PlaybackRmsMeasurement;

        public event AudioRmsMeasurementHandler RmsMeasurement;

        private void OnRecordingRmsMeasurement(AudioRmsMeasurementEventArgs args)
        {
            // The specific event fires before RmsMeasurement, so a handler subscribed to both
            // receives each measurement twice.
            if (RecordingRmsMeasurement != null)
                RecordingRmsMeasurement(this, args);
            if (RmsMeasurement != null)
                RmsMeasurement(this, args);
        }

        private void OnPlaybackRmsMeasurement(AudioRmsMeasurementEventArgs args)
        {
            if (PlaybackRmsMeasurement != null)
                PlaybackRmsMeasurement(this, args);
            if (RmsMeasurement != null)
                RmsMeasurement(this, args);
        }

        /// <summary>
        /// Write-side measurements are reported as recording and read-side measurements as
        /// playback.
        /// </summary>
        private void RmsWriteMeasurement(object sender, AudioRmsMeasurementEventArgs audioRmsMesurementEventArgs)
        {
            OnRecordingRmsMeasurement(audioRmsMesurementEventArgs);
        }

        private void RmsReadMeasurement(object sender, AudioRmsMeasurementEventArgs audioRmsMesurementEventArgs)
        {
            OnPlaybackRmsMeasurement(audioRmsMesurementEventArgs);
        }

        internal AudioDspController()
        {
        }


        /// <summary>
        /// Resolves every feature once; a null extensibility controller leaves all features
        /// unsupported. Normalization is always switched off here, so it stays off until
        /// SetNormalization(true).
        /// </summary>
        internal void Initalize(IAudioExtensibilityController audioExtensibilityController)
        {
            _audioExtensibilityController = audioExtensibilityController;
            if (_audioExtensibilityController != null)
            {
                _playbackSpeedAdjuster = _audioExtensibilityController.ResolveExtensibility<IPlaybackSpeedAdjustable>();
                _gainAdjustable = _audioExtensibilityController.ResolveExtensibility<IGainAdjustable>();
                _audioVuMeter = _audioExtensibilityController.ResolveExtensibility<IAudioVuMeter>();
                _audioNormalization = _audioExtensibilityController.ResolveExtensibility<IActiveGainNormalization>();

                if (_audioVuMeter != null)
                {
                    _audioVuMeter.WriteRmsMeasurement += RmsWriteMeasurement;
                    _audioVuMeter.ReadRmsMeasurement += RmsReadMeasurement;
                }

                if (_audioNormalization != null)
                    _audioNormalization.ExtensibilityEnabled = false;
            }
        }

        /// <summary>
        /// Stores the speed but does not enable the extensibility, so PlaybackSpeed reads 1 until
        /// the adjuster is enabled.
        /// </summary>
        public void SetSpeed(float playbackSpeed)
        {
            if (SupportsPlaySpeedChange)
                _playbackSpeedAdjuster.PlaybackSpeed = playbackSpeed;
        }
        public void SetPlaybackGain(float gain)
        {
            if (SupportsGainChange)
                _gainAdjustable.ReadGain = gain;
        }

        public void SetRecordGain(float gain)
        {
            if (SupportsGainChange)
                _gainAdjustable.WriteGain = gain;
        }

        public void SetNormalization(bool enabled)
        {
            if (SupportsAudioNormalization)
                _audioNormalization.ExtensibilityEnabled = enabled;
        }

        public bool SupportsGainChange
        {
            get { return _gainAdjustable != null; }
        }

        public bool SupportsPlaySpeedChange
        {
            get { return _playbackSpeedAdjuster != null; }
        }

        public bool SupportsAudioNormalization
        {
            get { return _audioNormalization != null; }
        }

        public bool SupportsRmsMeasurements
        {
            get { return _audioVuMeter != null; }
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
            if (_disposed)
                return;

            // Detaches the meter handlers; afterwards gain, speed and RMS support report false.
            if (disposing)
            {
                if (_audioVuMeter != null)
                {
                    _audioVuMeter.WriteRmsMeasurement -= RmsWriteMeasurement;
                    _audioVuMeter.ReadRmsMeasurement -= RmsReadMeasurement;
                }

                _audioVuMeter = null;
                _playbackSpeedAdjuster = null;
                _gainAdjustable = null;
            }

            _disposed = true;
        }

        // Use C# destructor syntax for finalization code.
        ~AudioDspController()
        {
            if (Logger != null)
                Logger.Warning("Audio DSP Controller object was not disposed");
            Dispose(false);
        }

        #endregion // Dispose Pattern
    }
}
