/*
 * Single-bit flags for three alarm sounds, which can be combined by bitwise OR.
 */
namespace Drabetia.Hardware.Olympus.Device
{
    public enum SupportAlarmSound :int
    {
        AlarmSound1	= 0x0001,
        AlarmSound2	= 0x0002,
        AlarmSound3	= 0x0004
    }
}
