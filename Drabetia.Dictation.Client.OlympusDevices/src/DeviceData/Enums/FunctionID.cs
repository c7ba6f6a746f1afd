/*
 * Lists the function codes that can be assigned to buttons, written in hex; UnSupport is 250
 * (0xFA), above every other member.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
    [Guid("D2C67DC3-CA6C-4462-83D4-E13223EE2553")]
    public enum FunctionID
    {
        UnSupport = 250,
        Disable = 0x0000,
        FolderButton = 0x0001,
        IndexButton = 0x0002,
        DisplayButton = 0x0003,
        PriorityMode = 0x0004,
        RecordingMode = 0x0005,
        MicSenseMode = 0x0006,
        VCVAMode = 0x0007,
        InsertRecMode = 0x0008,
        FileLock = 0x0009,
        SpeedButton = 0x000A,
        VerbalButton = 0x000B,
        PendingButton = 0x000C,
        RecButton = 0x000D,
        NewButton = 0x000E,
        Information = 0x000F,
        /// <summary>
        /// The values jump from 0x000F to 0x0014, so 0x10 to 0x13 have no member here.
        /// </summary>
        GetPCTime = 0x0014,
        DirectRecording = 0x0015,
        UserSelectA = 0x0016,
        UserSelectB = 0x0017,
        AllFileDownload = 0x0018,
        InsertRecFunction = 0x0019,
        /// <summary>
        /// The foot switch codes run from 0x1E to 0x26, that is 30 to 38, and 0x1A to 0x1D have no
        /// member.
        /// </summary>
        FootSWShortPush = 0x001e,
        FootSWContinuousPush = 0x001f,
        FootSWRevButton = 0x0020,
        FootSWPlayButton = 0x0021,
        FootSWFfButton = 0x0022,
        FootSWRecButton = 0x0023,
        FootSWStopButton = 0x0024,
        FootSWNewButton = 0x0025,
        FootSWButtonDisable = 0x0026
    }
}
