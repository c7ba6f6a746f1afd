/*
 * Lists the equalizer presets 0 to 3 and User at 4; there is no UnSupport member.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("F1DE1705-D36B-4317-868C-AF301AB1CD28")]
    public enum EqualizerMode
    {
        Flat = 0,
        Rock = 1,
        Pop = 2,
        Fazz = 3,
        User = 4
    }
}
