/*
 * Declares the delegate type for the header object's error event. It matches
 * ctlDssFileHeaderSimple_OnError, which logs errNum and errString unless the object is disposed.
 */
#pragma warning disable 1591

namespace DSSHEADERCTRLLib
{
    using System.Runtime.InteropServices;
    
    
    [TypeIdentifier("b93a8074-3a0d-49e0-ab7b-55bc0e6d3452", "DSSHEADERCTRLLib._IDssFileHeaderSimpleEvents_O" +
        "nErrorEventHandler")]
    public delegate void _IDssFileHeaderSimpleEvents_OnErrorEventHandler([MarshalAs(UnmanagedType.BStr)] string errString, int errNum);
}
#pragma warning restore 1591
