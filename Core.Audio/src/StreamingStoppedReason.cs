/*
 * Names the possible causes for audio streaming having stopped.
 */
namespace Core.Audio
{
    public enum StreamingStoppedReason
    {
        StopRequested,
        EndOfStream,
        UnknownError,
        DeviceRemoved
    }
}
