namespace Core.Audio.Pipes
{
    /// <summary>
    /// The steps of a microphone calibration, in order.
    /// </summary>
    public enum AcousticAnalysisStage
    {
        Start,
        CollectingNoiseAcoustics,
        CollectingSignalAcoustics,
        ModelingDeviceAttenuation,
        OptimisingGainStructure,
        Complete
    }

    /// <summary>
    /// Whether a stretch of audio is background noise or speech.
    /// </summary>
    public enum AcousticDescriptionClassification
    {
        Noise,
        Signal
    }
}
