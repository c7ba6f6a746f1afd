/*
 * Serializable, COM-visible option item ID table. It holds a version, ushort maximum, size and
 * entry count fields, and optionItemIDList, which is null until a caller assigns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("AC347864-1CC9-4480-9F0E-C26EFC651AC5")]
    public class OptionItemIDTable
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public ushort maxOptionItem;
        [ComVisible(true)]
        public ushort optionItemSize;
        [ComVisible(true)]
        public ushort optionItemEntry;
        [ComVisible(true)]
        public string[] optionItemIDList;
    }
}
