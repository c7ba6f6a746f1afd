/*
 * Calibrates a microphone's input gain by analysing audio as it passes through a pipe that still
 * forwards every written byte to the next pipe. Write copies each chunk into a growing buffer,
 * AnalyseSamples cuts it into 2048-sample windows for a dynamic-range analyser, and the resulting
 * statistics are published through change-notifying properties. ProcessAnalysisResults drives a
 * stage machine: collect signal (lowering gain on distortion), collect noise, sweep the device
 * level upward from 1 to fill an attenuation model, then move the level toward a computed target
 * until it is within tolerance. Each gain change applied from ProcessSamples resets the analyser
 * and skips two windows of audio. InnerPipeStreamTo must run before Write or Read, since it
 * creates the model, analyser, buffer and device controller they use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Audio;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using Core.Audio.Controllers;
using Core.Audio.Extensibility;
using Core.Audio.Logging;
using Core.Audio.Mathematics;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// A pipe that analyses the microphone signal and noise levels and adjusts the input level accordingly.
    /// </summary>
    [NoiseCalibrationPipe]
    internal sealed class MicrophoneCalibrationPipe : TransparentPipe,
                                                     IMicrophoneCalibration
    {
        /// <summary>
        /// One logger is shared by all instances; it records failures in Write and ProcessSamples.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger();

        /// <summary>
        /// The two fixed targets in dB are used only through their midpoint, from which
        /// AnalyseSamples derives the dynamic targets.
        /// </summary>
        private const double NoiseFloorTarget = -88;
        private const double SignalCeilingTarget = -10;

        /// <summary>
        /// Seconds of noise and of signal audio that InnerPipeStreamTo sets as targets;
        /// ProcessAnalysisResults leaves each collection stage once the measured length reaches
        /// them.
        /// </summary>
        private const int TargetNoiseAudioSeconds = 10;
        private const int TargetSignalAudioSeconds = 10;

        /// <summary>
        /// Enumerator over stored frame data that Read walks across calls; null means the next Read
        /// builds a fresh one from the current classification.
        /// </summary>
        private IEnumerator<WaveBuffer> _audioEnumerator;
        /// <summary>
        /// Window geometry set by InnerPipeStreamTo: frames per window, samples per frame, bytes
        /// per sample and bytes per window. ProcessSamples and AnalyseSamples divide by
        /// _windowsByteSize, so it must be set before the first Write.
        /// </summary>
        private int _numberOfFrames;
        private int _samplesPerFrame;
        private int _bytesPerSample;
        private int _windowsByteSize;
        /// <summary>
        /// Holds written bytes until at least one whole window is present; AnalyseSamples removes
        /// whole windows from its front.
        /// </summary>
        private WaveBuffer _sampleBuffer;
        /// <summary>
        /// Gives access to the input device whose mixer level the MicrophoneLevel setter writes.
        /// </summary>
        private AudioDeviceController _audioDeviceController;

        /// <summary>
        /// Accumulates window descriptions and their quartile statistics; replaced with a new
        /// instance when gain changes during signal collection.
        /// </summary>
        private AcousticModel _acousticModel;
        /// <summary>
        /// Turns one window of samples into a window description; Reset is called after every gain
        /// change so nothing measured at the old level carries over.
        /// </summary>
        private AcousticDynamicRangeAnalyser _acousticDynamicRangeAnalyser;

        /// <summary>
        /// Chooses which stored history Read replays.
        /// </summary>
        private AcousticDescriptionClassification _playbackClassificationType;
        private string _microphoneDeviceName;
        private string _microphoneDeviceDescription;
        private double _microphoneLevel;
        private DateTime _startTime;
        private DateTime _endTime;
        private AcousticAnalysisStage _analysisStage;
        private TimeSpan _processedAudioLength;

        private SpectrumSample _frequencySpectrum;
        private double _linearDistortion;
        private double _dynamicTargetTolerance;
        private double _dynamicSignalCeilingTarget;
        private double _dynamicNoiseFloorTarget;

        private double _audioAmplitude;
        private double _noiseAmplitude;
        private double _signalAmplitude;
        private double _dynamicRange;
        private double _noiseFloorAmplitude;
        private double _signalCeilingAmplitude;
        private double _maxSignalCeilingAmplitude;
        private double _dynamicRangeCeiling;

        private double _signalNoiseRatioStructure;

        private double _noiseStructureRange;
        private double _noiseStructureCeiling;
        private double _noiseStructureNominal;
        private double _noiseStructureFloor;
        private double _noiseStructureMaximum;
        private double _noiseStructureMinimum;
        private TimeSpan _noiseStructureAudioLength;
        private TimeSpan _noiseStructureAudioTargetLength;

        private double _signalStructureRange;
        private double _signalStructureCeiling;
        private double _signalStructureNominal;
        private double _signalStructureFloor;
        private double _signalStructureMaximum;
        private double _signalStructureMinimum;
        private TimeSpan _signalStructureAudioLength;
        private TimeSpan _signalStructureAudioTargetLength;

        /// <summary>
        /// A single attenuation model lives for the whole life of the pipe. Indexed by the current
        /// level in dB, it keeps its entries when the acoustic model is replaced, and the upward
        /// sweep through device levels fills it.
        /// </summary>
        private readonly DeviceAttenuationModel _deviceAttenuationModel = new DeviceAttenuationModel();

        /// <summary>
        /// Bytes still to skip after a gain change; while above zero, ProcessSamples buffers
        /// nothing.
        /// </summary>
        private int _discardBytes;
        /// <summary>
        /// Offset in dB chosen by CalculateOptimalGainStructure when noise collection ends; the
        /// optimising stage adds it to the noise centre to get the signal level to aim for.
        /// </summary>
        private double _targetAttenuation;
        private bool _disposed;

        /// <summary>
        /// Analysis is on by default; Write checks this on each call.
        /// </summary>
        private bool _extensibilityEnabled = true;

        /// <summary>
        /// IsEnabled starts true; being static, it is one setting shared by every instance.
        /// </summary>
        static MicrophoneCalibrationPipe()
        {
            IsEnabled = true;
        }

        public static bool IsEnabled { get; set; }

        /// <summary>
        /// Only PCM at 8 or 16 bits is accepted, with the same depth on both sides; a null target
        /// format is treated as the source format.
        /// </summary>
        public static bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            if (targetformat == null)
            {
                targetformat = sourceformat;
            }

            // Both sides must be PCM; any other encoding on either side is rejected before bit
            // depth is checked.
            if (sourceformat.Encoding != WaveFormatEncoding.Pcm || targetformat.Encoding != WaveFormatEncoding.Pcm)
            {
                return false;
            }

            // Depth must be 8 or 16 on each side and equal, so 16-bit in with 8-bit out fails, as
            // does 24-bit on both sides. InnerPipeStreamTo divides bits by 8, which gives a whole
            // byte count only for these depths.
            if (((sourceformat.BitsPerSample != 16 && sourceformat.BitsPerSample != 8) ||
                (targetformat.BitsPerSample != 16 && targetformat.BitsPerSample != 8)) ||
                targetformat.BitsPerSample != sourceformat.BitsPerSample)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Read on every Write; turning it off stops analysis and stage changes while audio still
        /// flows to the next pipe.
        /// </summary>
        public bool ExtensibilityEnabled
        {
            get { return _extensibilityEnabled; }
            set { _extensibilityEnabled = value; }
        }

        public AcousticDescriptionClassification PlaybackClassificationType
        {
            get { return _playbackClassificationType; }
            set
            {
                _playbackClassificationType = value;
                // Dropping the enumerator makes the next Read start at the first frame of the
                // newly chosen history.
                _audioEnumerator = null;
            }
        }

        public event EventHandler MicrophoneDeviceNameChanged;

        /// <summary>
        /// Raised by the private setter only when the name actually changes.
        /// </summary>
        private void OnMicrophoneDeviceNameChanged()
        {
            var handler = MicrophoneDeviceNameChanged;
            handler?.Invoke(this, new EventArgs());
        }

        public string MicrophoneDeviceName
        {
            get { return _microphoneDeviceName; }
            private set
            {
                // Compared with string equality, so assigning the same name again from
                // InnerPipeStreamTo raises nothing.
                if (_microphoneDeviceName == value)
                {
                    return;
                }

                _microphoneDeviceName = value;
                OnMicrophoneDeviceNameChanged();
            }
        }

        public event EventHandler MicrophoneDeviceDescriptionChanged;

        private void OnMicrophoneDeviceDescriptionChanged()
        {
            var handler = MicrophoneDeviceDescriptionChanged;
            handler?.Invoke(this, new EventArgs());
        }

        public string MicrophoneDeviceDescription
        {
            get { return _microphoneDeviceDescription; }
            private set
            {
                if (_microphoneDeviceDescription == value)
                {
                    return;
                }

                _microphoneDeviceDescription = value;
                OnMicrophoneDeviceDescriptionChanged();
            }
        }
        
        public event EventHandler MicrophoneLevelChanged;

        public double MicrophoneLevel
        {
            get { return _microphoneLevel; }
            set
            {
                // The device level is written even when the value is unchanged, so the hardware is
                // set again on every assignment; only the event is suppressed.
                _audioDeviceController.InputDevice.MixerLevel = value;
                // For doubles a difference below double.Epsilon occurs only when the values are
                // equal, so this is an exact comparison; a NaN never compares equal and so always
                // raises the event.
                if (Math.Abs(_microphoneLevel - value) < double.Epsilon)
                {
                    return;
                }

                // The stored value is the one assigned, not one read back from the device.
                _microphoneLevel = value;
                var handler = MicrophoneLevelChanged;
                handler?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Divides the 0–100 level by 100 to get a linear ratio before converting, so level 100
        /// gives ratio 1 and level 50 gives 0.5; this dB value is also the key into
        /// _deviceAttenuationModel.
        /// </summary>
        public double MicrophoneDbLevel
        {
            get { return Linear.ToDecibels(MicrophoneLevel / 100); }
        }

        public IEnumerable<DeviceAttenuation> DeviceWeighting
        {
            get
            {
                // Built lazily, so each enumeration reads the attenuation model as it is at that
                // moment, ordered by ascending level.
                return _deviceAttenuationModel.Select(model =>
                    new DeviceAttenuation
                    {
                        Level = model.LineLevel,
                        Signal = model.SignalLevel
                    }
                ).OrderBy(model => model.Level);
            }
        }

        public event EventHandler StartTimeChanged;

        public DateTime StartTime
        {
            get { return _startTime; }
            private set
            {
                // Only a changed time raises StartTimeChanged; the value is stamped when the stage
                // enters CollectingSignalAcoustics.
                if (_startTime == value)
                {
                    return;
                }

                _startTime = value;
                var handler = StartTimeChanged;
                handler?.Invoke(this, new EventArgs());
            }
        }

        public event EventHandler EndTimeChanged;

        public DateTime EndTime
        {
            get { return _endTime; }
            private set
            {
                // Stamped only when the stage becomes Complete.
                if (_endTime == value)
                {
                    return;
                }

                _endTime = value;
                var handler = EndTimeChanged;
                handler?.Invoke(this, new EventArgs());
            }
        }

        public event EventHandler AnalysisStageChanged;

        public AcousticAnalysisStage AnalysisStage
        {
            get { return _analysisStage; }
            private set
            {
                // Assigning the current stage again raises nothing, restamps no time and does not
                // raise DiagnosticCompleted a second time.
                if (_analysisStage == value)
                {
                    return;
                }

                _analysisStage = value;

                // Handlers of AnalysisStageChanged run before StartTime or EndTime are updated, so
                // while handling the move to CollectingSignalAcoustics or Complete they still see
                // the previous times.
                var handler = AnalysisStageChanged;
                handler?.Invoke(this, new EventArgs());

                if (_analysisStage == AcousticAnalysisStage.CollectingSignalAcoustics)
                {
                    StartTime = DateTime.Now;
                }

                // On completion the live amplitudes are zeroed so displays fall silent;
                // DiagnosticCompleted is raised after EndTime is set.
                if(_analysisStage == AcousticAnalysisStage.Complete)
                {
                    EndTime = DateTime.Now;

                    AudioAmplitude = 0;
                    SignalAmplitude = 0;
                    NoiseAmplitude = 0;

                    OnDiagnosticCompleted();
                }
            }
        }

        public event EventHandler ProcessedAudioLengthChanged;

        public TimeSpan ProcessedAudioLength
        {
            get { return _processedAudioLength; }
            private set
            {
                // Compared by ticks; set from the acoustic model's byte count after each batch of
                // windows.
                if (_processedAudioLength.Ticks == value.Ticks)
                {
                    return;
                }

                _processedAudioLength = value;

                var handler = ProcessedAudioLengthChanged;
                handler?.Invoke(this, new EventArgs());
            }
        }

        public event EventHandler FrequencySpectrumChanged;

        public SpectrumSample FrequencySpectrum
        {
            get { return _frequencySpectrum; }
            private set
            {
                // Unlike the other setters there is no equality check, so every analysed window
                // raises FrequencySpectrumChanged.
                _frequencySpectrum = value;

                EventHandler handler = FrequencySpectrumChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler ProcessedWindowSamplesChanged;

        public IEnumerable<WindowDescription> ProcessedWindowSamples
        {
            // Exposes the current model's history directly, so after the model is replaced during
            // signal collection this starts empty again.
            get { return _acousticModel.WindowHistory; }
        }

        private void OnProcessedWindowSamplesChanged()
        {
            // Raised once per AnalyseSamples call, after every window in that call and every
            // derived value have been updated.
            EventHandler handler = ProcessedWindowSamplesChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        public event EventHandler LinearDistortionChanged;

        /// <summary>
        /// Set per window from the analyser; CalibrateMicGainStructure reads the last value during
        /// signal collection.
        /// </summary>
        public double LinearDistortion
        {
            get { return _linearDistortion; }
            private set
            {
                if (Math.Abs(_linearDistortion - value) < double.Epsilon)
                {
                    return;
                }

                _linearDistortion = value;

                EventHandler handler = LinearDistortionChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler DynamicTargetToleranceChanged;

        /// <summary>
        /// Half of NoiseStructureRange, recomputed after each batch of windows; it narrows both
        /// dynamic targets and is the band that ends optimisation.
        /// </summary>
        public double DynamicTargetTolerance
        {
            get { return _dynamicTargetTolerance; }
            private set
            {
                if (Math.Abs(_dynamicTargetTolerance - value) < double.Epsilon)
                {
                    return;
                }

                _dynamicTargetTolerance = value;

                EventHandler handler = DynamicTargetToleranceChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler DynamicSignalCeilingTargetChanged;

        /// <summary>
        /// Midpoint of the fixed targets plus half the signal-to-noise spread, minus the tolerance;
        /// CalculateOptimalGainStructure raises gain when SignalStructureNominal sits below it.
        /// </summary>
        public double DynamicSignalCeilingTarget
        {
            get { return _dynamicSignalCeilingTarget; }
            private set
            {
                if (Math.Abs(_dynamicSignalCeilingTarget - value) < double.Epsilon)
                {
                    return;
                }

                _dynamicSignalCeilingTarget = value;

                EventHandler handler = DynamicSignalCeilingTargetChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler DynamicNoiseFloorTargetChanged;

        /// <summary>
        /// Mirror of the ceiling target below the midpoint; CalculateOptimalGainStructure lowers
        /// gain when NoiseStructureNominal sits above it.
        /// </summary>
        public double DynamicNoiseFloorTarget
        {
            get { return _dynamicNoiseFloorTarget; }
            private set
            {
                if (Math.Abs(_dynamicNoiseFloorTarget - value) < double.Epsilon)
                {
                    return;
                }

                _dynamicNoiseFloorTarget = value;

                EventHandler handler = DynamicNoiseFloorTargetChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler AudioAmplitudeChanged;

        /// <summary>
        /// Live per-window amplitude; reset to zero when the stage becomes Complete.
        /// </summary>
        public double AudioAmplitude
        {
            get { return _audioAmplitude; }
            private set
            {
                if (Math.Abs(_audioAmplitude - value) < double.Epsilon)
                {
                    return;
                }

                _audioAmplitude = value;

                EventHandler handler = AudioAmplitudeChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler NoiseAmplitudeChanged;

        public double NoiseAmplitude
        {
            get { return _noiseAmplitude; }
            private set
            {
                if (Math.Abs(_noiseAmplitude - value) < double.Epsilon)
                {
                    return;
                }

                _noiseAmplitude = value;

                EventHandler handler = NoiseAmplitudeChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler SignalAmplitudeChanged;

        public double SignalAmplitude
        {
            get { return _signalAmplitude; }
            private set
            {
                if (Math.Abs(_signalAmplitude - value) < double.Epsilon)
                {
                    return;
                }

                _signalAmplitude = value;

                EventHandler handler = SignalAmplitudeChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler DynamicRangeChanged;

        /// <summary>
        /// The last window's signal amplitude minus its noise amplitude, so -20 and -70 give 50.
        /// </summary>
        public double DynamicRange
        {
            get { return _dynamicRange; }
            private set
            {
                if (Math.Abs(_dynamicRange - value) < double.Epsilon)
                {
                    return;
                }

                _dynamicRange = value;

                EventHandler handler = DynamicRangeChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler NoiseFloorAmplitudeChanged;

        /// <summary>
        /// Taken from the analyser's global values in the collection stages and from the
        /// attenuation entry for the current level in the modelling stages; the ceiling and maximum
        /// ceiling below follow the same rule.
        /// </summary>
        public double NoiseFloorAmplitude
        {
            get { return _noiseFloorAmplitude; }
            private set
            {
                if (Math.Abs(_noiseFloorAmplitude - value) < double.Epsilon)
                {
                    return;
                }

                _noiseFloorAmplitude = value;

                EventHandler handler = NoiseFloorAmplitudeChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler SignalCeilingAmplitudeChanged;

        public double SignalCeilingAmplitude
        {
            get { return _signalCeilingAmplitude; }
            private set
            {
                if (Math.Abs(_signalCeilingAmplitude - value) < double.Epsilon)
                {
                    return;
                }

                _signalCeilingAmplitude = value;

                EventHandler handler = SignalCeilingAmplitudeChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler MaxSignalCeilingAmplitudeChanged;

        public double MaxSignalCeilingAmplitude
        {
            get { return _maxSignalCeilingAmplitude; }
            private set
            {
                if (Math.Abs(_maxSignalCeilingAmplitude - value) < double.Epsilon)
                {
                    return;
                }

                _maxSignalCeilingAmplitude = value;

                EventHandler handler = MaxSignalCeilingAmplitudeChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler DynamicRangeCeilingChanged;

        /// <summary>
        /// Always the ceiling minus the floor, both taken from the same source in the same window.
        /// </summary>
        public double DynamicRangeCeiling
        {
            get { return _dynamicRangeCeiling; }
            private set
            {
                if (Math.Abs(_dynamicRangeCeiling - value) < double.Epsilon)
                {
                    return;
                }

                _dynamicRangeCeiling = value;

                EventHandler handler = DynamicRangeCeilingChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler SignalNoiseRatioStructureChanged;

        /// <summary>
        /// Signal centre quartile minus noise centre quartile. The modelling-stage offset is not
        /// added to either, so the spread does not follow the gain; half of it sets how far each
        /// dynamic target sits from the midpoint.
        /// </summary>
        public double SignalNoiseRatioStructure
        {
            get { return _signalNoiseRatioStructure; }
            private set
            {
                if (Math.Abs(_signalNoiseRatioStructure - value) < double.Epsilon)
                {
                    return;
                }

                _signalNoiseRatioStructure = value;

                EventHandler handler = SignalNoiseRatioStructureChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler NoiseStructureRangeChanged;

        /// <summary>
        /// Noise upper quartile minus lower quartile; the shared offset would cancel in the
        /// difference, so this is unaffected by the current gain.
        /// </summary>
        public double NoiseStructureRange
        {
            get { return _noiseStructureRange; }
            private set
            {
                if (Math.Abs(_noiseStructureRange - value) < double.Epsilon)
                {
                    return;
                }

                _noiseStructureRange = value;
                EventHandler handler = NoiseStructureRangeChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler NoiseStructureCeilingChanged;

        /// <summary>
        /// The noise statistics from here on have the modelling-stage offset added, so in the
        /// modelling stages they track the current gain.
        /// </summary>
        public double NoiseStructureCeiling
        {
            get { return _noiseStructureCeiling; }
            private set
            {
                if (Math.Abs(_noiseStructureCeiling - value) < double.Epsilon)
                {
                    return;
                }
                _noiseStructureCeiling = value;
                EventHandler handler = NoiseStructureCeilingChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }


        public event EventHandler NoiseStructureNominalChanged;

        public double NoiseStructureNominal
        {
            get { return _noiseStructureNominal; }
            private set
            {
                if (Math.Abs(_noiseStructureNominal - value) < double.Epsilon)
                {
                    return;
                }
                _noiseStructureNominal = value;
                EventHandler handler = NoiseStructureNominalChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler NoisStructureFloorChanged;

        public double NoiseStructureFloor
        {
            get { return _noiseStructureFloor; }
            private set
            {
                if (Math.Abs(_noiseStructureFloor - value) < double.Epsilon)
                {
                    return;
                }
                _noiseStructureFloor = value;
                EventHandler handler = NoisStructureFloorChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler NoiseStructureMaximumChanged;

        public double NoiseStructureMaximum
        {
            get { return _noiseStructureMaximum; }
            private set
            {
                if (Math.Abs(_noiseStructureMaximum - value) < double.Epsilon)
                {
                    return;
                }

                _noiseStructureMaximum = value;

                EventHandler handler = NoiseStructureMaximumChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler NoiseStructureMinimumChanged;

        public double NoiseStructureMinimum
        {
            get { return _noiseStructureMinimum; }
            private set
            {
                if (Math.Abs(_noiseStructureMinimum - value) < double.Epsilon)
                {
                    return;
                }

                _noiseStructureMinimum = value;

                EventHandler handler = NoiseStructureMinimumChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler NoiseStructureAudioLengthChanged;

        /// <summary>
        /// Duration of audio the model holds as noise; ProcessAnalysisResults compares it with the
        /// target to leave noise collection.
        /// </summary>
        public TimeSpan NoiseStructureAudioLength
        {
            get { return _noiseStructureAudioLength; }
            private set
            {
                if (_noiseStructureAudioLength.Ticks == value.Ticks)
                {
                    return;
                }

                _noiseStructureAudioLength = value;
                EventHandler handler = NoiseStructureAudioLengthChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }

        }

        public event EventHandler NoiseStructureTargetAudioLengthChanged;

        /// <summary>
        /// Set to ten seconds by InnerPipeStreamTo.
        /// </summary>
        public TimeSpan NoiseStructureTargetAudioLength
        {
            get { return _noiseStructureAudioTargetLength; }
            private set
            {
                if (_noiseStructureAudioTargetLength.Ticks == value.Ticks)
                {
                    return;
                }

                _noiseStructureAudioTargetLength = value;
                EventHandler handler = NoiseStructureTargetAudioLengthChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }

        }

        public event EventHandler SignalStructureRangeChanged;

        /// <summary>
        /// Signal interquartile spread; like the noise range, unaffected by the offset.
        /// </summary>
        public double SignalStructureRange
        {
            get { return _signalStructureRange; }
            private set
            {
                if (Math.Abs(_signalStructureRange - value) < double.Epsilon)
                {
                    return;
                }
                _signalStructureRange = value;
                EventHandler handler = SignalStructureRangeChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler SignalStructureCeilingChanged;

        public double SignalStructureCeiling
        {
            get { return _signalStructureCeiling; }
            private set
            {
                if (Math.Abs(_signalStructureCeiling - value) < double.Epsilon)
                {
                    return;
                }

                _signalStructureCeiling = value;
                EventHandler handler = SignalStructureCeilingChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }


        public event EventHandler SignalStructureNominalChanged;

        public double SignalStructureNominal
        {
            get { return _signalStructureNominal; }
            private set
            {
                if (Math.Abs(_signalStructureNominal - value) < double.Epsilon)
                {
                    return;
                }

                _signalStructureNominal = value;
                EventHandler handler = SignalStructureNominalChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler SignalStructureFloorChanged;

        public double SignalStructureFloor
        {
            get { return _signalStructureFloor; }
            private set
            {
                if (Math.Abs(_signalStructureFloor - value) < double.Epsilon)
                {
                    return;
                }

                _signalStructureFloor = value;
                EventHandler handler = SignalStructureFloorChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler SignalStructureMaximumChanged;

        public double SignalStructureMaximum
        {
            get { return _signalStructureMaximum; }
            private set
            {
                if (Math.Abs(_signalStructureMaximum - value) < double.Epsilon)
                {
                    return;
                }

                _signalStructureMaximum = value;

                EventHandler handler = SignalStructureMaximumChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler SignalStructureMinimumChanged;

        public double SignalStructureMinimum
        {
            get { return _signalStructureMinimum; }
            private set
            {
                if (Math.Abs(_signalStructureMinimum - value) < double.Epsilon)
                {
                    return;
                }

                _signalStructureMinimum = value;

                EventHandler handler = SignalStructureMinimumChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        public event EventHandler SignalStructureAudioLengthChanged;

        /// <summary>
        /// Compared with SignalStructureTargetAudioLength to leave signal collection; it restarts
        /// from zero whenever the model is replaced after a distortion correction.
        /// </summary>
        public TimeSpan SignalStructureAudioLength
        {
            get { return _signalStructureAudioLength; }
            private set
            {
                if (_signalStructureAudioLength.Ticks == value.Ticks)
                {
                    return;
                }

                _signalStructureAudioLength = value;
                EventHandler handler = SignalStructureAudioLengthChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }

        }

        public event EventHandler SignalStructureTargetAudioLengthChanged;

        public TimeSpan SignalStructureTargetAudioLength
        {
            get { return _signalStructureAudioTargetLength; }
            private set
            {
                if (_signalStructureAudioTargetLength.Ticks == value.Ticks)
                {
                    return;
                }

                _signalStructureAudioTargetLength = value;
                EventHandler handler = SignalStructureTargetAudioLengthChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }

        }

        public event EventHandler DiagnosticCompleted;

        /// <summary>
        /// Raised from the AnalysisStage setter after EndTime is stamped and the live amplitudes
        /// are zeroed.
        /// </summary>
        private void OnDiagnosticCompleted()
        {
            var handler = DiagnosticCompleted;
            handler?.Invoke(this, new EventArgs());
        }

        protected override void InnerPipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            // Setting Start here lets the first Write move the stage to CollectingSignalAcoustics,
            // which also stamps StartTime.
            AnalysisStage = AcousticAnalysisStage.Start;

            // Bytes per sample is 1 or 2 for the formats SupportsFormat accepts.
            _bytesPerSample = sourceformat.BitsPerSample / 8;

            // A fresh model per stream keeps statistics from an earlier stream out; the
            // attenuation model, being readonly, is not recreated.
            _acousticModel = new AcousticModel();

            // A window is 2^11 = 2048 samples split into 4 frames of 512; at 16-bit that is 4096
            // bytes, at 8-bit 2048 bytes.
            var base2 = 11;

            _numberOfFrames = 4;
            // 2048 / 4 = 512 samples per frame.
            _samplesPerFrame = (int)(Math.Pow(2.0, base2) / _numberOfFrames);

            // The analyser is sized by samples per frame, not by bytes.
            _acousticDynamicRangeAnalyser = new AcousticDynamicRangeAnalyser(_samplesPerFrame);

            _windowsByteSize = _numberOfFrames * _samplesPerFrame * _bytesPerSample;
            // The buffer starts at three windows so a few writes can accumulate before a full
            // window is available; ProcessSamples grows it when a write would overflow it.
            _sampleBuffer = new WaveBuffer(_windowsByteSize * 3);

            // The device controller is obtained here, and the MicrophoneLevel setter uses it, so
            // assigning MicrophoneLevel before this point is not possible.
            _audioDeviceController = AudioDeviceController.DevicesManager();

            // Calibration always starts from full input gain, and the property is then read back
            // so MicrophoneLevel holds whatever the device actually accepted.
            _audioDeviceController.InputDevice.MixerLevel = 100;
            MicrophoneLevel = _audioDeviceController.InputDevice.MixerLevel;

            // These assignments raise the description and name events when the values differ from
            // those stored.
            MicrophoneDeviceDescription = _audioDeviceController.InputDevice.DeviceDescription;
            MicrophoneDeviceName = _audioDeviceController.InputDevice.DeviceName;

            // Both targets are ten seconds.
            SignalStructureTargetAudioLength = new TimeSpan(0, 0, 0, TargetSignalAudioSeconds);
            NoiseStructureTargetAudioLength = new TimeSpan(0, 0, 0, TargetNoiseAudioSeconds);

            // The base call comes last, so every field used on the Write path is in place before
            // streaming starts.
            base.InnerPipeStreamTo(subStream, sourceformat, targetformat);
        }

        /// <summary>
        /// Replays the stored audio frames of the chosen classification; setting
        /// PlaybackClassificationType resets the enumerator, and a read that returns nothing also
        /// resets it so the next read starts over.
        /// </summary>
        public override int Read(Byte[] destBuffer, int offset, int sampleCount)
        {
            // Counts bytes written to destBuffer and becomes the return value.
            var index = 0;
            if (_audioEnumerator == null)
            {
                // The enumerator is bound to the model that exists when it is created, so a later
                // model replacement does not change what an unfinished replay returns.
                _audioEnumerator = PlaybackClassificationType == AcousticDescriptionClassification.Noise
                    ? _acousticModel.NoiseAudioFrameHistory.Select(noiseAudioFrame => noiseAudioFrame.AudioData).GetEnumerator()
                    : _acousticModel.SignalAudioFrameHistory.Select(signalAudioFrame => signalAudioFrame.AudioData).GetEnumerator();
            }

            // sampleCount is used as a byte count here, since frame lengths in bytes are
            // subtracted from it. The enumerator persists, so the next Read continues at the
            // following frame.
            while (sampleCount != 0 && _audioEnumerator.MoveNext())
            {
                // Each read takes at most one part of every frame; the rest of a frame longer than
                // the remaining count is skipped, not kept for the next read.
                var length = Math.Min(sampleCount, _audioEnumerator.Current.Length());
                // Always copies from the start of the frame's byte buffer.
                Array.Copy(_audioEnumerator.Current.ByteBuffer, 0, destBuffer, offset + index, length);
                sampleCount -= length;
                index += length;
            }

            // No bytes copied means the history is exhausted or empty; clearing the enumerator
            // lets the following Read replay from the beginning.
            if (index == 0)
            {
                _audioEnumerator = null;
            }

            return index;
        }

        public override void Write(byte[] data, int offset, int count)
        {
            // The finally block forwards the data on every path: the early return, normal
            // completion, and an exception rethrown after logging.
            try
            {
                // When extensibility is off the audio is passed through unanalysed and the stage
                // does not advance.
                if (!ExtensibilityEnabled)
                {
                    // We write and return quickly.
                    return;
                }

                // The first analysed write moves Start to signal collection; writes made while
                // extensibility is off leave the stage at Start.
                if (AnalysisStage == AcousticAnalysisStage.Start)
                {
                    AnalysisStage = AcousticAnalysisStage.CollectingSignalAcoustics;
                }

                // Copies only the slice from offset for count bytes into a new array, so the
                // buffered and analysed bytes never share the caller's array.
                var samples = new byte[count];
                Array.Copy(data, offset, samples, 0, count);
                ProcessSamples(samples, count);

            }
            catch (Exception ex)
            {
                // Rethrown after logging, yet the data is still forwarded to the next pipe by the
                // finally block.
                Logger.Error(ex, "Microphone Calibration pipe failed to process samples");
                throw;
            }
            finally
            {
                // send any unprocessed data to be written to the next pipe.
                base.Write(data, offset, count);
            }
        }

        /// <summary>
        /// Appends the bytes to the window buffer, analyses complete windows and applies any gain
        /// change the stage logic suggests.
        /// </summary>
        private void ProcessSamples(byte[] data, int count)
        {
            // While bytes are being discarded nothing is buffered; a write larger than the
            // remaining discard count clears it, but the excess bytes of that write are dropped
            // too rather than buffered.
            if (_discardBytes > 0)
            {
                _discardBytes = count > _discardBytes ? 0 : _discardBytes - count;
                return;
            }

            // Grows to exactly the needed size. With 16-bit audio the buffer starts at 12288
            // bytes; holding 10000 and receiving 4000, it grows to 14000.
            if (_sampleBuffer.Capacity() < (_sampleBuffer.Length() + count))
            {
                _sampleBuffer.Resize((_sampleBuffer.Length() + count));
            }

            _sampleBuffer.Append(data, 0, count);

            // Integer division counts complete windows: 14000 / 4096 = 3, with 1712 bytes left
            // over.
            var analysisWindows = _sampleBuffer.Length() / _windowsByteSize;

            if (analysisWindows == 0)
            {
                return;
            }

            try
            {
                // Analysis consumes every complete window, leaving only a partial window buffered.
                AnalyseSamples(_sampleBuffer);

                // Stage transitions happen inside this call, after the statistics for the new
                // windows are published.
                var suggestedAttenuation = ProcessAnalysisResults();

                // A zero suggestion leaves the buffer, analyser and discard count untouched so
                // analysis simply continues on the next write.
                if (!(suggestedAttenuation < 0) && !(suggestedAttenuation > 0))
                {
                    return;
                }

                AttenuateGainStructure(suggestedAttenuation);

                _acousticDynamicRangeAnalyser.Reset();
                // Discarding everything also drops the leftover partial window, which was captured
                // at the old level.
                _sampleBuffer.Discard();
                // After a gain change the next two windows' worth of bytes are skipped, so audio
                // captured before the new level takes effect is not analysed.
                _discardBytes = (_windowsByteSize * 2);

            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so the buffered audio is lost but Write and later
                // writes carry on.
                Logger.Error(ex, "Failed to process buffer for Microphone Calibration Pipe");
                _sampleBuffer.Discard();
            }
        }

        /// <summary>
        /// Analyses each complete window at the front of the buffer, publishing live values per
        /// window and the model statistics once after the loop.
        /// </summary>
        private void AnalyseSamples(WaveBuffer sampleBuffer)
        {
            // The same count ProcessSamples computed, so 14000 bytes gives 3 windows.
            var numberOfWindows = sampleBuffer.Length() / _windowsByteSize;
            // One scratch buffer sized for a single window is reused and emptied after each
            // analysis.
            var windowSamples = new WaveBuffer(_windowsByteSize);

            for (var index = 0; index < numberOfWindows; index++)
            {
                // Each window is copied out and removed from the front of the shared buffer; any
                // trailing partial window stays buffered for the next write.
                windowSamples.Append((byte[])sampleBuffer, 0, _windowsByteSize);
                sampleBuffer.Discard(_windowsByteSize);

                // The description carries local values for this window alongside global ones; the
                // collection stages display the global ones.
                var windowDescription = _acousticDynamicRangeAnalyser.ProcessSamples(windowSamples);

                windowSamples.Discard();

                // Overwritten per window, so after the loop these hold the last window's values.
                LinearDistortion = windowDescription.LocalLinearDistortion;
                AudioAmplitude = windowDescription.LocalAmplitude;
                NoiseAmplitude = windowDescription.LocalNoiseAmplitude;
                SignalAmplitude = windowDescription.LocalSignalAmplitude;
                DynamicRange = windowDescription.LocalSignalAmplitude - windowDescription.LocalNoiseAmplitude;
                FrequencySpectrum = windowDescription.FrequencySpectrum;

                // Looked up by the current level in dB, so noise measurements land in the entry
                // for the level at which they were captured.
                var attenuation = _deviceAttenuationModel[MicrophoneDbLevel];

                // During signal collection windows are not classified, so the attenuation model
                // only receives noise-window frame ranges in later stages.
                if (AnalysisStage != AcousticAnalysisStage.CollectingSignalAcoustics)
                {
                    // Classification runs in every stage but signal collection, so during noise
                    // collection the entry at the current level also receives noise frames.
                    var description = _acousticModel.ClassifyAcousticDescription(windowDescription);
                    if (description == AcousticDescriptionClassification.Noise)
                    {
                        // One dynamic-range value per frame, four per window.
                        var dynamicRange = windowDescription.Frames.Select(frame => frame.DynamicRange).ToArray();

                        attenuation.AppendSamples(dynamicRange);
                    }
                }

                // In the two device-modelling stages the displayed floor and ceiling come from the
                // attenuation model at the current level, and the window is not added to the
                // acoustic model, so the collected signal and noise statistics stay frozen.
                if (AnalysisStage == AcousticAnalysisStage.OptimisingGainStructure || AnalysisStage == AcousticAnalysisStage.ModelingDeviceAttenuation)
                {
                    NoiseFloorAmplitude = attenuation.SignalLevelLowerQuartile;
                    SignalCeilingAmplitude = attenuation.SignalLevel;
                    MaxSignalCeilingAmplitude = attenuation.SignalLevelUpperQuartile;

                    DynamicRangeCeiling = SignalCeilingAmplitude - NoiseFloorAmplitude;

                    continue;
                }

                // In the other stages the displayed floor and ceiling come from the analyser's
                // global values.
                NoiseFloorAmplitude = windowDescription.GlobalNoiseFloor;
                SignalCeilingAmplitude = windowDescription.GlobalSignalCeiling;
                MaxSignalCeilingAmplitude = windowDescription.GlobalMaxSignalCeiling;

                DynamicRangeCeiling = windowDescription.GlobalSignalCeiling - windowDescription.GlobalNoiseFloor;

                // Always append window history with next window analysis
                _acousticModel.Append(windowDescription);

                // Until the ceiling sits at least 20 dB above the noise floor, windows are stored
                // but the model is not recomputed, so quartiles are not derived from a signal that
                // cannot yet be told apart from noise.
                if (AnalysisStage == AcousticAnalysisStage.CollectingSignalAcoustics &&
                    (windowDescription.GlobalSignalCeiling - windowDescription.GlobalNoiseFloor) < 20)
                {
                    continue;
                }

                // Recomputes the quartiles, minima and maxima that are read after the loop.
                _acousticModel.ComputeModel();
            }

            // Stays zero outside the modelling stages, so the reported structure values are then
            // the raw model values.
            var adjust = 0d;
            
            // In the modelling stages the quartiles are shifted by the difference between the
            // level measured now and the noise centre measured at collection time, so reported
            // values follow the current gain.
            if (AnalysisStage == AcousticAnalysisStage.OptimisingGainStructure || AnalysisStage == AcousticAnalysisStage.ModelingDeviceAttenuation)
            {
                // If the entry at the current level reports -60 and the noise centre from
                // collection is -52, adjust is -8 and every reported quartile, minimum and maximum
                // drops by 8.
                var attenuation = _deviceAttenuationModel[MicrophoneDbLevel];
                adjust = attenuation.SignalLevel - _acousticModel.NoiseCentreQuartile.DynamicRange;
            }

            // Byte counts become durations via the stream's average byte rate, in 100 ns ticks;
            // for example 441000 bytes at 88200 bytes per second gives 5 s, or 50,000,000 ticks.
            NoiseStructureAudioLength = new TimeSpan((long)(((double)_acousticModel.NoiseAudioBytes / StreamFormat.AverageBytesPerSecond) * 1e7));
            SignalStructureAudioLength = new TimeSpan((long)(((double)_acousticModel.SignalAudioBytes / StreamFormat.AverageBytesPerSecond) * 1e7));
            ProcessedAudioLength = new TimeSpan((long)(((double)_acousticModel.AudioBytes / StreamFormat.AverageBytesPerSecond) * 1e7));

            // A signal centre of -30 and a noise centre of -70 give 40.
            SignalNoiseRatioStructure = _acousticModel.SignalCentreQuartile.DynamicRange - _acousticModel.NoiseCentreQuartile.DynamicRange;

            NoiseStructureRange = _acousticModel.NoiseUpperQuartile.DynamicRange - _acousticModel.NoiseLowerQuartile.DynamicRange;
            NoiseStructureCeiling = _acousticModel.NoiseUpperQuartile.DynamicRange + adjust;
            NoiseStructureNominal = _acousticModel.NoiseCentreQuartile.DynamicRange + adjust;
            NoiseStructureFloor = _acousticModel.NoiseLowerQuartile.DynamicRange + adjust;
            NoiseStructureMaximum = _acousticModel.NoiseMaximum.DynamicRange + adjust;
            NoiseStructureMinimum = _acousticModel.NoiseMinimum.DynamicRange + adjust;

            SignalStructureRange = _acousticModel.SignalUpperQuartile.DynamicRange - _acousticModel.SignalLowerQuartile.DynamicRange;
            SignalStructureCeiling = _acousticModel.SignalUpperQuartile.DynamicRange + adjust;
            SignalStructureNominal = _acousticModel.SignalCentreQuartile.DynamicRange + adjust;
            SignalStructureFloor = _acousticModel.SignalLowerQuartile.DynamicRange + adjust;
            SignalStructureMaximum = _acousticModel.SignalMaximum.DynamicRange + adjust;
            SignalStructureMinimum = _acousticModel.SignalMinimum.DynamicRange + adjust;

            // Half the noise interquartile range is the tolerance; it pulls both targets toward
            // each other and is also the band within which optimisation counts as finished.
            DynamicTargetTolerance = NoiseStructureRange / 2;
            // The targets centre on the midpoint of -88 and -10, which is -49 dB. For example with
            // a signal-to-noise spread of 40 and tolerance 3, the ceiling target is -49 + 20 - 3 =
            // -32 and the floor target is -49 - 20 + 3 = -66.
            DynamicSignalCeilingTarget = ((NoiseFloorTarget + SignalCeilingTarget) / 2) + ((SignalNoiseRatioStructure / 2)) - _dynamicTargetTolerance;
            // The tolerance field was assigned just above, so both targets use the fresh value. If
            // the tolerance exceeds half the spread the targets cross: spread 4 and tolerance 5
            // give a ceiling target of -52 and a floor target of -46.
            DynamicNoiseFloorTarget = ((NoiseFloorTarget + SignalCeilingTarget) / 2) - ((SignalNoiseRatioStructure / 2)) + _dynamicTargetTolerance;

            // Listeners are told once all per-batch values are in place.
            OnProcessedWindowSamplesChanged();
        }

        /// <summary>
        /// Converts a dB suggestion into a new 0–100 level, possibly ends optimisation, and writes
        /// the level to the device.
        /// </summary>
        private void AttenuateGainStructure(double suggestedAttenuation)
        {
            // The level is a 0–100 percentage; the dB change is applied in the decibel domain and
            // converted back. For example at level 100 (0 dB) a -6 dB suggestion gives about 50.
            var adjustedLevel = Decibels.ToLinear(MicrophoneDbLevel + suggestedAttenuation) * 100;

            // The level is clamped to 1–100, so it never reaches zero, where the decibel value
            // would be undefined.
            if (adjustedLevel < 1d)
            {
                adjustedLevel = 1;
            }

            // During the device sweep each +6 dB step roughly doubles the level: 1, 2, 4, 8, 16,
            // 32, 63, then 126, clamped here to 100.
            if (adjustedLevel > 100)
            {
                adjustedLevel = 100;
            }

            // If optimisation asks for a change that the clamp turns into no change, the level
            // cannot move further, so calibration ends rather than repeating forever.
            if (AnalysisStage == AcousticAnalysisStage.OptimisingGainStructure && Math.Abs(adjustedLevel - MicrophoneLevel) < double.Epsilon)
            {
                AnalysisStage = AcousticAnalysisStage.Complete;
            }

            // Written even when the stage has just become Complete, so the clamped level is the
            // one the device keeps.
            MicrophoneLevel = adjustedLevel;
        }

        /// <summary>
        /// Advances the stage machine and returns a gain change in dB for ProcessSamples to apply;
        /// zero means keep the level and continue analysing.
        /// </summary>
        private double ProcessAnalysisResults()
        {
            var suggestedAttenuation = 0d;

            if (AnalysisStage == AcousticAnalysisStage.CollectingSignalAcoustics)
            {
                // Only once enough signal audio has been collected does the stage move to noise;
                // until then each pass may lower the gain for distortion.
                if (SignalStructureAudioLength >= SignalStructureTargetAudioLength)
                {
                    // Moving to noise collection leaves the suggestion at zero, so the same model
                    // keeps collecting and windows are now classified.
                    AnalysisStage = AcousticAnalysisStage.CollectingNoiseAcoustics;
                }
                else
                {
                    // During signal collection the only change is a distortion-driven one, zero or
                    // negative.
                    suggestedAttenuation = CalibrateMicGainStructure();

                    // A gain change invalidates everything measured at the old level, so the model
                    // and analyser restart from empty.
                    if (Math.Abs(suggestedAttenuation) > double.Epsilon)
                    {
                        // Replacing the model also restarts the measured lengths, so ten seconds
                        // of signal are counted afresh at the new level.
                        _acousticModel = new AcousticModel();
                        _acousticDynamicRangeAnalyser.Reset();
                    }
                }
            }

            // This check runs straight after the previous block, so the transition into noise
            // collection and out of it can happen in the same call.
            if (AnalysisStage == AcousticAnalysisStage.CollectingNoiseAcoustics && NoiseStructureAudioLength >= NoiseStructureTargetAudioLength)
            {
                // The level drop to 1 below goes straight through MicrophoneLevel, so
                // ProcessSamples resets nothing for it unless this call returns a non-zero value.
                AnalysisStage = AcousticAnalysisStage.ModelingDeviceAttenuation;

                // The optimal offset must be computed here, before the level drops to 1, since it
                // uses the statistics gathered at full gain.
                _targetAttenuation = CalculateOptimalGainStructure();

                // Device modelling sweeps upward from the lowest level; each step waits for enough
                // noise samples at that level, then adds 6 dB until the level reaches 100.
                MicrophoneLevel = 1;

                // Reset so the analyser's global values do not carry the full-gain history into
                // level 1.
                _acousticDynamicRangeAnalyser.Reset();
            }

            // Also runs in the same call as the transition above, returning zero if the entry for
            // level 1 does not yet hold enough samples.
            if (AnalysisStage == AcousticAnalysisStage.ModelingDeviceAttenuation)
            {
                // Each level in the attenuation model needs its sample target filled before the
                // gain may move, otherwise its signal level would rest on too few measurements.
                if(_deviceAttenuationModel[MicrophoneDbLevel].SignalLevelSamples < _deviceAttenuationModel[MicrophoneDbLevel].SignalLevelSamplesTarget)
                {
                    // Returning zero keeps the buffer, analyser and level as they are, so
                    // collection at this level continues on the next write.
                    return 0;
                }

                // A full entry moves the level up 6 dB; AttenuateGainStructure clamps the result
                // at 100.
                suggestedAttenuation = 6;

                // Checked before the step is applied, so optimisation begins only after the entry
                // at level 100 is full.
                if (Math.Abs(MicrophoneLevel - 100) < double.Epsilon)
                {
                    AnalysisStage = AcousticAnalysisStage.OptimisingGainStructure;
                }
            }

            // Runs in the same call as the switch above; the entry at level 100 has just passed
            // the sample check, so the 6 set above is replaced by the adjustment computed here.
            if (AnalysisStage == AcousticAnalysisStage.OptimisingGainStructure)
            {
                if (_deviceAttenuationModel[MicrophoneDbLevel].SignalLevelSamples < _deviceAttenuationModel[MicrophoneDbLevel].SignalLevelSamplesTarget)
                {
                    return 0;
                }

                // The target is the noise centre measured at collection time shifted by the offset
                // chosen then; the model turns that signal level back into a gain level in dB.
                var target = _targetAttenuation + _acousticModel.NoiseCentreQuartile.DynamicRange;
                // With a noise centre of -50 and an offset of -8 the target is -58; if the model
                // maps -58 to -12 dB and the current level is 0 dB, the suggestion is -12.
                var adjustment = _deviceAttenuationModel.ConvertSignalToAttenuation(target) - MicrophoneDbLevel;
                suggestedAttenuation = adjustment;

                
                // Completion is decided against the level measured at the current gain, and the
                // adjustment is still returned and applied afterwards.
                if (Math.Abs(target - _deviceAttenuationModel[MicrophoneDbLevel].SignalLevel) < _dynamicTargetTolerance)
                {
                    // Reaching Complete here still returns the adjustment, which
                    // AttenuateGainStructure applies; later writes find Complete, match no block,
                    // and get zero.
                    AnalysisStage = AcousticAnalysisStage.Complete;
                }
            }

            return suggestedAttenuation;
        }

        /// <summary>
        /// Returns a gain reduction in dB, never a boost. Distortion above 0.005 maps to 20 times
        /// itself; for example 0.02 gives 1 - 0.4 = 0.6, about -4.4 dB.
        /// </summary>
        public double CalibrateMicGainStructure()
        {
            double suggestedAttenuation = 0;

            // Distortion at or below 0.005 asks for no change.
            if (LinearDistortion > 0.005)
            {
                // Distortion of 0.05 or more makes the ratio 0 through Math.Max.
                var gainReduction = Linear.ToDecibels(Math.Max(0, 1 - (LinearDistortion * 20)));

                // Only a negative value replaces the starting zero.
                if (gainReduction < suggestedAttenuation)
                {
                    suggestedAttenuation = gainReduction;
                }
            }

            return suggestedAttenuation;
        }

        /// <summary>
        /// Lowers gain when the noise centre is above its target and raises it when the signal
        /// centre is below its target; when both apply, the two corrections are added together.
        /// </summary>
        public double CalculateOptimalGainStructure()
        {
            // Called once, when noise collection ends, so it uses the statistics and targets of
            // that moment, with the offset still zero.
            double suggestedAttenuation = 0;

            if (NoiseStructureNominal > DynamicNoiseFloorTarget)
            {
                // A noise nominal of -60 against a floor target of -66 gives -6.
                suggestedAttenuation += DynamicNoiseFloorTarget - NoiseStructureNominal;
            }

            if (SignalStructureNominal < DynamicSignalCeilingTarget)
            {
                // A signal nominal of -40 against a ceiling target of -32 adds 8; with the -6
                // above the result is +2.
                suggestedAttenuation += DynamicSignalCeilingTarget - SignalStructureNominal;
            }

            return suggestedAttenuation;
        }

        /// <summary>
        /// Reports the dynamic targets rather than the fixed constants, and the attenuation model
        /// sorted by level.
        /// </summary>
        public MicrophoneCalibrationSummary GetSummaryDetails()
        {
            // Built from the current property values, so a call before completion reports
            // intermediate figures.
            var details = new MicrophoneCalibrationSummary
            {
                NoiseFloorTarget = DynamicNoiseFloorTarget,
                SignalCeilingTarget = DynamicSignalCeilingTarget,
                StartTime = StartTime,
                EndTime = EndTime,
                MicrophoneDeviceDescription = MicrophoneDeviceDescription,
                MicrophoneDeviceName = MicrophoneDeviceName,
                MicrophoneLevel = MicrophoneLevel,
                DeviceAttenuationModel = _deviceAttenuationModel.Select(model =>
                    new DeviceAttenuation
                    {
                        Level = model.LineLevel,
                        Signal = model.SignalLevel
                    }
                ).OrderBy(model => model.Level).ToList(),
                Noise = new Distribution
                {
                    Min = NoiseStructureMinimum,
                    Max = NoiseStructureMaximum,
                    Q1 = NoiseStructureFloor,
                    Centre = NoiseStructureNominal,
                    Q2 = NoiseStructureCeiling,
                    Irq = NoiseStructureRange
                },
                Signal = new Distribution
                {
                    Min = SignalStructureMinimum,
                    Max = SignalStructureMaximum,
                    Q1 = SignalStructureFloor,
                    Centre = SignalStructureNominal,
                    Q2 = SignalStructureCeiling,
                    Irq = SignalStructureRange
                }
            };

            return details;
        }

        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs on every call, whether or not the flag was already set.
            if (!_disposed)
            {
                _disposed = true;
            }

            base.Dispose(disposing);
        }

    }
}
