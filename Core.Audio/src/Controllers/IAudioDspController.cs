/*
 * Contract for signal processing on a track. The Supports flags tell callers which setters and RMS
 * events are available, and RMS is reported separately for recording, for playback and in general.
 */
namespace Core.Audio.Controllers
{
    public interface IAudioDspController
    {
        bool SupportsAudioNormalization { get; }
        bool SupportsGainChange { get; }
        bool SupportsPlaySpeedChange { get; }
        bool SupportsRmsMeasurements { get; }

        event AudioRmsMeasurementHandler RmsMeasurement;
        event AudioRmsMeasurementHandler RecordingRmsMeasurement;
        event AudioRmsMeasurementHandler PlaybackRmsMeasurement;

        void SetSpeed(float playbackSpeed);
        void SetPlaybackGain(float gain);
        void SetRecordGain(float gain);
        void SetNormalization(bool enabled);
    }
}
