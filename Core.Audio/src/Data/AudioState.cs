/*
 * States of a track's transport; values 6 to 8 are the userfield forms of Pause, Record and Play.
 */
namespace Core.Audio.Data
{
    public enum AudioState : uint
    {
        Unknown = 0,
        Pause = 1,
        Record = 2,
        Play = 3,
        Rewind = 4,
        Fastforward = 5,
        PauseUserfield = 6,
        RecordUserfield = 7,
        PlayUserfield = 8
    }
}
