using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    /// <summary>
    /// StartID and EndID share values with Stop and MouseR to mark the valid range 1 to 22, so a
    /// range check can use StartID &lt;= id &lt;= EndID. The member spelled Memu is the Menu button
    /// and keeps that spelling. 250 is the unsupported marker and lies outside the range.
    /// </summary>
    [ComVisible(true)]
	[Guid("F3FAE60F-65DD-406B-9D2B-356CA163CE67")]
    public enum ButtonID
    {
        UnSupport = 250,

        // StartID
        StartID = 1,

        // Stop
        Stop = 1,
        // Play
        Play = 2,
        // Rew
        Rew = 3,
        // Ff
        Ff = 4,
        // Rec
        Rec = 5,
        // Erase
        Erase = 6,
        // Index
        Index = 7,
        // Menu
        Memu = 8,
        // Folder
        Folder = 9,
        // Display
        Display = 10,
        // New
        New = 11,
        // Rev
        Rev = 12,
        // Volume Down
        VolumeDown = 13,
        // Volume Up
        VolumeUp = 14,
        // Function A
        CustomA = 15,
        // Function B
        CustomB = 16,
        // FootSwitch R
        FootSwitchR = 17,
        // FootSwitch C
        FootSwitchC = 18,
        // FootSwitch L
        FootSwitchL = 19,
        // Function C
        CustomC = 20,
        // Mouse L
        MouseL = 21,
        // Mouse R
        MouseR = 22,

        // EndID
        EndID = 22,
    }
}
