/*
 * Signature for handlers told that an audio cursor's position or length changed.
 */
namespace Core.Audio
{
    public delegate void AudioCursorChangedHandler(object sender, AudioCursorChangedEventArgs audioLengthOrPositionChangedEventArgs);
}
