/*
 * Button codes run from 1 to 16, and FunctionC follows at 20 after a gap. NewOrFolder is 250, so a
 * range check over 1–20 will not include it.
 */
using System;

namespace Drabetia.Hardware.Olympus.Device
{
    public enum SaveButton :int
    {
        NewOrFolder	= 250,
        Stop		= 1,
        Play		= 2,
        Rew			= 3,
        Ff			= 4,
        Rec			= 5,
        Erase		= 6,
        Index		= 7,
        Menu		= 8,
        Folder		= 9,
        Disp		= 10,
        New			= 11,
        Rev			= 12,
        VolumeDown	= 13,
        VolumeUp	= 14,
        FunctionA	= 15,
        FunctionB	= 16,
        FunctionC	= 20
    }
}
