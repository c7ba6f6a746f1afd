/*
 * Lists the playback display modes for COM. Each Down member is its base member plus 128: for
 * example, DownFileName is 131, which is FileName (3) with bit 0x80 set.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("2F024EF0-B40F-43EA-B3F8-44FB04A82641")]
    public enum DispModePlay
    {
        UnSupport = 250,
        PlaybackTime = 0,
        SeekBar = 1,
        FileLength = 2,
        FileName = 3,
        TagInfo = 4,
        RecDate = 5,
        RecTime = 6,
        RecDateTime = 7,
        Comment = 8,
        RemainingRecordingTime = 9,
        Worktype = 10,
        TIME = 11,
        /// <summary>
        /// Clearing bit 0x80 turns a Down value back into its base value. UnSupport (250) also has
        /// that bit set, so check for UnSupport first.
        /// </summary>
        DownPlaybackTime = 128,
        DownSeekBar = 129,
        DownFileLength = 130,
        DownFileName = 131,
        DownTagInfo = 132,
        DownRecDate = 133,
        DownRecTime = 134,
        DownRecDateTime = 135,
        DownComment = 136,
        DownRemainingRecordingTime = 137,
        DownWorktype = 138,
        DownTIME = 139,
    }
}
