using System.Security.Principal;
using DrabeTia.Client.Services;

namespace Drabetia.Dictation.Client.Core.Services.Security
{
    /// <summary>
    /// What the Windows user running the program may do.
    /// </summary>
    public class WindowsAuthorizationService : IWindowsAuthorizationService
    {
        /// <summary>Whether the user is in the local Administrators group.</summary>
        public bool IsUserALocalAdmin()
        {
            using (var identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
