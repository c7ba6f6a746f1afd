/*
 * Integer defaults for typist audio settings, named like the matching audio properties on Typist.
 */
namespace Drabetia.Dictation.Data.Constants
{
    public class TypistAudioDefaults
    {
        public const int NormalRewindSpeed = 2;
        public const int FastRewindSpeed = 15;
        public const int PlaybackSpeed = 5;
        public const int PlaybackVolume = 5;
        public const int PauseRewindSeconds = 2;
    }
}
