/*
 * Integer region codes 0–3, with UsEu a separate value next to Us and Eu.
 */
namespace Drabetia.Hardware.Olympus.Device
{
    public enum Country :int
    {
        Japan	= 0,
        UsEu	= 1,
        Us		= 2,
        Eu		= 3
    }
}
