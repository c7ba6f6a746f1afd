/*
 * Zero-based option indexes in which Start and End share values with SpeedMode and WOW, so the
 * range runs from 0 to 4.
 */
namespace Drabetia.Hardware.Olympus.Device
{
    public enum PlayOptionID :int
    {
        Start		= 0,
        SpeedMode	= 0,
        NoiseCance	= 1,
        VoiceFilter	= 2,
        Equalizer	= 3,
        WOW			= 4,
        End			= 4
    }
}
