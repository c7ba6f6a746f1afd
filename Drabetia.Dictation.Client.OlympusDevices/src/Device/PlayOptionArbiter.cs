namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Its logic OR of PlayOptionID.
    /// </summary>
    public enum PlayOptionArbiter :int	// u1
    {
        SpeedMode	= 0x0001,
        NoiseCancel	= 0x0002,
        VoiceFilter	= 0x0004,
        Equalizer	= 0x0008,
        /// <summary>
        /// WOW is 0x0010 because PlayOptionID.WOW is 4, and 1 &lt;&lt; 4 = 16.
        /// </summary>
        WOW			= 0x0010
    }
}
