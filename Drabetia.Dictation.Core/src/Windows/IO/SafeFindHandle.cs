/*
 * Wraps a handle from a file search so that, when released, it is passed to Win32Api.IO.FindClose;
 * zero and minus one count as invalid.
 */
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace Drabetia.Dictation.Core.Windows.IO
{
    [SecurityCritical]
    internal sealed class SafeFindHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        [SecurityCritical]
        internal SafeFindHandle() : base(true) { }
        [SecurityCritical]
        protected override bool ReleaseHandle()
        {
            return Win32Api.IO.FindClose(handle);
        }
    }
}
