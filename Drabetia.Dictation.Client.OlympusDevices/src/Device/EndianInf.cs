/*
 * Int-backed byte-order flag: 0 is little-endian and 1 is big-endian.
 */
namespace Drabetia.Hardware.Olympus.Device
{
    public enum EndianInf :int
    {
        LittleEndian	= 0,
        BigEndian		= 1
    }
}
