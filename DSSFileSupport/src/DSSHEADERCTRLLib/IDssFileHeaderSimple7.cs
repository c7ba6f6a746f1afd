/*
 * Declares a COM interface over a DSS file header. ReadHeader calls IsEncrypted first. It then
 * calls Open for plain files, or OpenEncryptedFile with a user password, and reads Author, Typist,
 * Worktype, Priority, Status and WriteProtection. Each DispId selects the dispatch member that is
 * called, so the ids must match the COM type.
 */
#pragma warning disable 1591

namespace DSSHEADERCTRLLib
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("7B15F3EC-D9E3-41A8-BEF5-DBCA88F4B987")]
    [ComImport()]
    [TypeIdentifier()]
    public interface IDssFileHeaderSimple7 : IDssFileHeaderSimple6
    {
        
        /// <summary>
        /// ReadHeader leaves bWritePermission out, so the default of 0 is sent.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Open([MarshalAs(UnmanagedType.BStr)] string fileName, [In()] int bWritePermission = 0);
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Close();
        
        [DispId(7)]
        string Author
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(7)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(9)]
        string Typist
        {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(9)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(13)]
        string Worktype
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(13)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// GrundigDSSSdk.Priority maps a header value of 16 to 1 and any other value to 0.
        /// </summary>
        [DispId(14)]
        int Priority
        {
            [DispId(14)]
            get;
            [DispId(14)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Completed is true only when Status is 100 and WriteProtection is not 1.
        /// </summary>
        [DispId(18)]
        int Status
        {
            [DispId(18)]
            get;
            [DispId(18)]
            [param: In()]
            set;
        }
        
        [DispId(24)]
        int WriteProtection
        {
            [DispId(24)]
            get;
            [DispId(24)]
            [param: In()]
            set;
        }
        
        [DispId(210)]
        int IsEncrypted([In()] [MarshalAs(UnmanagedType.BStr)] string dssFileName);
        
        /// <summary>
        /// ReadHeader treats 0 or 1 as success and 33 or 34 as a wrong password or wrong password
        /// length. On any other code it asks for another password.
        /// </summary>
        [DispId(212)]
        int OpenEncryptedFile([In()] [MarshalAs(UnmanagedType.BStr)] string dssFileName, [In()] [MarshalAs(UnmanagedType.BStr)] string Password, [In()] int bWritePermission = 0);
    }
}
#pragma warning restore 1591
