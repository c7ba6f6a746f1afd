/*
 * Serializable, COM-visible work type ID table. It holds a version, ushort maximum, size and entry
 * count fields, and workTypeIDList, which is null until a caller assigns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("C834F8D7-7C42-4505-87E0-1BC9EE9108B9")]
    public class WorkTypeIDTable
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public ushort maxWorkTypeID;
        [ComVisible(true)]
        public ushort workTypeIDSize;
        [ComVisible(true)]
        public ushort workTypeIDEntry;
        [ComVisible(true)]
        public string[] workTypeIDList;
    }
}
