/*
 * Signature for handlers that receive progress reports while audio is transcoded.
 */
namespace Core.Audio
{
    public delegate void TranscodeProgressEventHandler(object sender, TranscodeProgressEventArgs transcodeProgressEventArgs);
}
