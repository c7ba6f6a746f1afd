/*
 * Serializable, COM-visible holder for a versioned author ID table. It holds a version word, three
 * ushort count and size fields, and the ID strings. authorIDList is null until a caller assigns
 * it.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("9A80178B-E273-4FA0-A951-22AE3B60B895")]
    public class AuthorIDTable
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public ushort maxAuthorID;
        [ComVisible(true)]
        public ushort authorIDSize;
        [ComVisible(true)]
        public ushort authorIDEntry;
        [ComVisible(true)]
        public string[] authorIDList;
    }
}
