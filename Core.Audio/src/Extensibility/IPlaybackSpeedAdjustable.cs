using System;
using Core.Audio.Data;
using Core.Audio.Pipes;

namespace Core.Audio.Extensibility
{
    /// <summary>
    /// Plays faster or slower without changing the pitch (1 is normal speed).
    /// </summary>
    public interface IPlaybackSpeedAdjustable : IExtensibilityInterface
    {
        float PlaybackSpeed { get; set; }
    }

    /// <summary>
    /// Records by inserting into or overwriting the audio at the cursor.
    /// </summary>
    public interface IRecordModeEnabled : IExtensibilityInterface
    {
        InsertOverwriteMode RecordMode { get; set; }
    }

    /// <summary>
    /// Marks a stream whose audio can be edited in place.
    /// </summary>
    public interface IAudioEditEnabled : IExtensibilityInterface
    {
    }

    /// <summary>
    /// Sets a microphone's level from the noise and the speech it hears: it collects noise, then
    /// signal, models the device's attenuation and then optimises the gain (AnalysisStage); the
    /// recorded noise or signal can be played back (PlaybackClassificationType).
    /// </summary>
    public interface IMicrophoneCalibration : IDiagnosticsExtensibilityInterface
    {
        AcousticAnalysisStage AnalysisStage { get; }

        event EventHandler AnalysisStageChanged;

        AcousticDescriptionClassification PlaybackClassificationType { get; set; }

        string MicrophoneDeviceName { get; }

        double MicrophoneLevel { get; set; }

        double NoiseAmplitude { get; }

        double SignalAmplitude { get; }

        double DynamicRange { get; }
    }
}
