/*
 * Defines the callback signature for an error event received through COM interop, passing a
 * BSTR-marshalled message and an integer error number.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
namespace DrabeTia.Client.Interop.DssHeaderCtrl
{
    /// <summary>
    /// The GUID and name pair make this delegate type-equivalent to other types declared with the
    /// same identity, so separately embedded interop copies match.
    /// </summary>
    [TypeIdentifierAttribute("b93a8074-3a0d-49e0-ab7b-55bc0e6d3452", "DrabeTia.Client.Interop.DssHeaderCtrl._IDssFileHeaderSimpleEvents_OnErrorEventHandler")]
    public delegate void _IDssFileHeaderSimpleEvents_OnErrorEventHandler([MarshalAs(UnmanagedType.BStr)] string errString, int errNum);
}
