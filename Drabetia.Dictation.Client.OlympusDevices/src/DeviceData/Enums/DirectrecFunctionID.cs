/*
 * Lists the function codes for Directrec buttons. The numbers have gaps, such as 1, 3 and 5 to 7,
 * so values must be matched exactly and not used as indexes.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    /// <summary>
    /// direcrec function ID
    /// </summary>
    [ComVisible(true)]
	[Guid("A8C3F568-C029-4AD6-9B53-51960493B042")]
    public enum DirectrecFunctionID
    {
        Disable = 0,
        Index = 2,
        Priority = 4,
        InsertRec = 8,
        Rev = 9,
        Play = 10,
        Ff = 11,
        Rec = 12,
        Stop = 13,
        New = 14,
        Rew = 15,
        MouseL = 40,
        MouseR = 41,
        MouseW = 42,
        Application = 50
    }
}
