/*
 * Serializable, COM-visible record of a versioned comment table. It pairs ushort count and size
 * fields with the comment strings. commentList is null until a caller assigns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("858E8DF5-442F-48CA-981B-28D4F1B88A93")]
    public class CommentTableInfo
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public ushort maxComment;
        [ComVisible(true)]
        public ushort size;
        [ComVisible(true)]
        public ushort commentEntry;
        [ComVisible(true)]
        public string[] commentList;
    }
}
