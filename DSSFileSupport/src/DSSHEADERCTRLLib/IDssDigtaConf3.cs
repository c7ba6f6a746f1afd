/*
 * Declares a COM interface that reads a device's configuration. GetDeviceId opens it on a drive
 * name, reads DeviceSerialNumber and closes it.
 */
#pragma warning disable 1591

namespace DSSHEADERCTRLLib
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("F854B3F7-3132-4E92-9641-6B788F7BB3CC")]
    [ComImport()]
    [TypeIdentifier()]
    public interface IDssDigtaConf3 : IDssDigtaConf2
    {
        
        /// <summary>
        /// GetDeviceId strips ':' and '\' from the path root, so "E:\" becomes "E". A pErrorCode of
        /// 0 means the open succeeded.
        /// </summary>
        [DispId(1)]
        void Open([In()] [MarshalAs(UnmanagedType.BStr)] string DigtaDriveChar, [Optional()] out int pErrorCode);
        
        [DispId(2)]
        void Close();
        
        [DispId(114)]
        string DeviceSerialNumber
        {
            [DispId(114)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
#pragma warning restore 1591
