/*
 * Owns an msi.dll handle and closes it with MsiCloseHandle when released; zero and minus one count
 * as invalid, and release reports success only when the close call returns zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;

namespace Drabetia.Dictation.Core.Windows.Installer
{
    [SecurityCritical]
    [HostProtection(SecurityAction.LinkDemand, MayLeakOnAbort = true)]
    public class MsiSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        [DllImport("msi.dll", ExactSpelling = true)]
        private static extern int MsiCloseHandle(IntPtr hAny);

        public MsiSafeHandle() : base(true) { }

        [SecurityCritical]
        protected override bool ReleaseHandle() { return MsiCloseHandle(handle) == 0; }
    }
}
