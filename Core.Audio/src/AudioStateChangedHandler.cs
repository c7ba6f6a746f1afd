/*
 * Signature for handlers notified of audio state changes, as raised by
 * IAudioTrackController.AudioStateChanged.
 */
namespace Core.Audio
{
    public delegate void AudioStateChangedHandler(object sender, AudioStateChangedEventArgs audioStateChangedEventArgs);
}
