/*
 * Signature for handlers notified that audio streaming has stopped.
 */
namespace Core.Audio
{
    public delegate void StreamingStoppedHandler(object sender, StreamingStoppedEventArgs audioLengthOrPositionChangedEventArgs);
}
