/*
 * Signature for handlers that receive RMS level measurements taken from audio.
 */
namespace Core.Audio
{
    public delegate void AudioRmsMeasurementHandler(object sender, AudioRmsMeasurementEventArgs audioRmsMesurementEventArgs);
}
