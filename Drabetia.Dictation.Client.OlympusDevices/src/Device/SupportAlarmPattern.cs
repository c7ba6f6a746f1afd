/*
 * Single-bit flags, so several patterns can be OR'ed into one int.
 */
namespace Drabetia.Hardware.Olympus.Device
{
    public enum SupportAlarmPattern :int
    {
        SoundOnly	= 0x0001,
        FileOnly	= 0x0002,
        SoundFile	= 0x0004
    }
}
