/*
 * Serializable, COM-visible folder name template table. It holds a version, a ushort maximum, the
 * name size and the entry count, then folderTemplateList, which stays null until a caller assigns
 * it.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("4A6963FF-F752-4FB3-B2F2-25A1AD7BBECF")]
    public class FolderTableInfo
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public ushort maxFolderNameTemplate;
        [ComVisible(true)]
        public ushort folderNameSize;
        [ComVisible(true)]
        public ushort folderTemplateEntry;
        [ComVisible(true)]
        public string[] folderTemplateList;
    }
}
