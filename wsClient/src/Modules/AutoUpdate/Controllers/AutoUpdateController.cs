/*
 * Decides at startup whether this client should be upgraded and, if the user agrees, starts the
 * installer from the update server. CheckForUpdates drives the flow: it requires local admin
 * rights, reads the entry assembly's product version, and fetches a version string from the
 * server's version file. It classifies the difference through CompareVersions, then shows the
 * update dialog with an UpdateAvailableModel. A declined major upgrade exits the application,
 * while an accepted one goes to LaunchUpdate. Network and version-parsing exceptions are not
 * caught here and reach the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DrabeTia.Client.Shared.Exceptions;
using DrabeTia.Client.Services;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Dictation.Core.Windows;
using DrabeTia.Client.Modules.AutoUpdate.Models;
using DrabeTia.Client.Modules.AutoUpdate.Views;

namespace DrabeTia.Client.Modules.AutoUpdate.Controllers
{
    public class AutoUpdateController : IAutoUpdateController
    {
        #region Constants
        
        private const int NormalPriorityClass = 0x0000020;
        private readonly IWindowsAuthorizationService windowsAuthorizationService;
        private readonly string serverUrl;
        private readonly IUpdateAvailableView updateAvailableView;
        /// <summary>
        /// Both relative paths begin with a slash and are appended straight onto serverUrl, so
        /// serverUrl is expected without a trailing slash.
        /// </summary>
        private const string installerRelativePath = "/Setup/Typist/Drabetia Client.msi";
        private const string versionFileRelativePath = "/Setup/Typist/Version.txt";
        
        #endregion

        #region Constructors

        public AutoUpdateController(IWindowsAuthorizationService windowsAuthorizationService, string serverUrl, IUpdateAvailableView updateAvailableView)
        {
            if (windowsAuthorizationService == null)
            {
                throw new ArgumentNullException("windowsAuthorizationService");
            }

            if (updateAvailableView == null)
            {
                throw new ArgumentNullException("updateAvailableView");
            }

            this.windowsAuthorizationService = windowsAuthorizationService;
            this.serverUrl = serverUrl;
            this.updateAvailableView = updateAvailableView;
        }

        #endregion

        #region Public Functions
        
        /// <summary>
        /// Checks for updates and prompts the user if necessary.
        /// </summary>
        /// <returns>True if an update was launched, else False.</returns>
        public bool CheckForUpdates()
        {
            // No need to update if we don't have admin rights.
            Logger.Debug("Checking if user is an admin");
            // The admin check runs before any version is read or any network request is made, so
            // non-admins never contact the server here.
            if (!this.windowsAuthorizationService.IsUserALocalAdmin())
            {
                Logger.Info("User is not an admin. Skipping software update check.");
                return false;
            }

            // The version comes from the entry assembly's file, not from the assembly holding this
            // class. ProductVersion must be a dotted numeric version, or the Version constructor
            // throws.
            string assemblyLocation = Assembly.GetEntryAssembly().Location;
            var local = FileVersionInfo.GetVersionInfo(assemblyLocation);
            var localVersion = new Version(local.ProductVersion);
            Logger.Info("Local version: {0}", localVersion);

            var serverVersion = GetServerVersion();
            Logger.Info("Server version: {0}", serverVersion);

            var updateType = this.CompareVersions(localVersion, serverVersion);

            if (updateType == AutoUpdateType.None)
            {
                // Same version; nothing to do.
                Logger.Info("Server and local version are the same; no update available.");
                return false;
            }

            if (updateType == AutoUpdateType.Downgrade)
            {
                Logger.Info("The server version {0} is older than the local version {1}. Skipping auto update.", serverVersion, localVersion);
                return false;
            }

            this.updateAvailableView.Model = new UpdateAvailableModel(localVersion, serverVersion, updateType);

            // Any result other than Yes counts as declining, including closing the dialog.
            var result = this.updateAvailableView.ShowDialog(SplashScreen.Instance);
            
            if (result != Drabetia.Dictation.Core.Views.DialogResult.Yes)
            {
                // Only a major upgrade is mandatory. For example, local 2.3 against server 3.0
                // ends the application when declined, but 2.3.1 against 2.3.4 lets the client
                // carry on.
                if (updateType == AutoUpdateType.MajorUpgrade)
                {
                    Logger.Info("User chose to skip the required update, so closing down.");
                    // User chose No, so exit.
                    Application.Exit();

                    return true;
                }

                Logger.Info("User chose to skip the optional update.");
                // User chose no, so don't upgrade, but still connect to the server.
                return false;
            }

            // User chose Yes, so launch the upgrade.
            return this.LaunchUpdate(updateType);
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Waits for the currently running application to exit.
        /// </summary>
        /// <param name="executablePath">The executable full path.</param>
        private void WaitForApplicationToFinish(string executablePath)
        {
            string executableFilename = Path.GetFileNameWithoutExtension(executablePath);

            Process process = Process.GetProcessesByName(executableFilename).SingleOrDefault(
                (process1) =>
                process1.SessionId == Process.GetCurrentProcess().SessionId);

            if (process == null)
            {
                return;
            }

            process.WaitForExit(5*1000);
            if (!process.HasExited)
            {
                Logger.Debug("Process didn't finish");
            }
        }
        
        /// <summary>
        /// Gets the server version.
        /// </summary>
        /// <returns>The version string.</returns>
        private Version GetServerVersion()
        {
            string versionFileUrl = this.serverUrl + versionFileRelativePath + "?" + DateTime.Now.ToString("yyyyMMddHHmmss");
            Logger.Debug("Checking version file is at: {0}", versionFileUrl);

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(versionFileUrl);
            // The request authenticates with the current Windows user's credentials.
            httpWebRequest.UseDefaultCredentials = true;
            httpWebRequest.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
            httpWebRequest.Headers.Add("Pragma: no-cache");
            using (WebResponse response = httpWebRequest.GetResponse())
            {
                Stream responseStream = response.GetResponseStream();
                if (responseStream == null)
                {
                    throw new WebException(String.Format("Got response for URL {0}, but couldn't get response stream.", versionFileUrl));
                }
                using (var responseReader = new StreamReader(responseStream))
                {
                    string versionString = responseReader.ReadToEnd().Replace("\r", "").Replace("\n", "").Trim();
                    return new Version(versionString);
                }
            }
        }

        /// <summary>
        /// Launches the MSI.
        /// </summary>
        /// <returns>True if the installer was launched.</returns>
        private bool LaunchUpdate(AutoUpdateType updateType)
        {
            // The resulting command looks like: msiexec.exe  /l*v "<temp>\jalviNor.upgrade.log" /i
            // "<serverUrl>/Setup/Typist/Drabetia Client.msi?<timestamp>", with " /passive" added
            // for major upgrades.
            var cmdLine = new StringBuilder("msiexec.exe ");

            var installLogPath = Path.Combine(Path.GetTempPath(), "jalviNor.upgrade.log");
            // /l*v writes a verbose log of everything the installer does to the temp folder.
            cmdLine.AppendFormat(" /l*v \"{0}\"", installLogPath);

            // add the install URL
            cmdLine.AppendFormat(" /i \"{0}{1}?{2}\"", this.serverUrl, installerRelativePath, DateTime.Now.ToString("yyyyMMddHHmmss"));

            // Passive mode runs the installer with only a progress bar and no prompts. Minor
            // upgrades run with the normal interactive installer UI.
            if (updateType == AutoUpdateType.MajorUpgrade)
            {
                // Use passive install for major upgrade
                cmdLine.Append(" /passive");
            }

            Drabetia.Dictation.Core.Windows.ProcessInformation uninstallProcessInfo = new Drabetia.Dictation.Core.Windows.ProcessInformation();
            Drabetia.Dictation.Core.Windows.StartupInfo StartupInfo = new Drabetia.Dictation.Core.Windows.StartupInfo();
            Drabetia.Dictation.Core.Windows.SecurityAttributes ProcessAttributes = new Drabetia.Dictation.Core.Windows.SecurityAttributes();
            Drabetia.Dictation.Core.Windows.SecurityAttributes ThreadAttributes = new Drabetia.Dictation.Core.Windows.SecurityAttributes();

            // Each SecurityAttributes structure must carry its own byte size in nLength, as the
            // Win32 SECURITY_ATTRIBUTES layout requires.
            ProcessAttributes.nLength = Marshal.SizeOf(ProcessAttributes);
            ThreadAttributes.nLength = Marshal.SizeOf(ThreadAttributes);
            // msiexec is started with normal priority, no inherited handles, and the current
            // environment and directory. Success is returned as soon as the process starts,
            // without waiting for the install to run.
            if (Drabetia.Dictation.Core.Windows.ProcessManager.CreateProcess(null, cmdLine, ProcessAttributes, ThreadAttributes, false, NormalPriorityClass, IntPtr.Zero, null, StartupInfo, uninstallProcessInfo))
            {
                return true;
            }

            // When process creation fails, the last Win32 error is converted into a managed
            // exception and thrown instead of returning false.
            throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
        }

        /// <summary>
        /// Compares the versions.
        /// </summary>
        /// <param name="local">The local version.</param>
        /// <param name="server">The server version.</param>
        /// <returns>The update type, or None if they're the same.</returns>
        public AutoUpdateType CompareVersions(Version local, Version server)
        {
            // Equality compares every component, so 2.3 and 2.3.0 are not equal. An undefined
            // build number sorts below 0, so local 2.3 against server 2.3.0 gives MinorUpgrade.
            if (local.Equals(server))
            {
                // Same version; nothing to do.
                return AutoUpdateType.None;
            }

            if (local < server)
            {
                if ((server.Major > local.Major) || ((server.Major == local.Major) && (server.Minor > local.Minor)))
                {
                    // Normally the 3rd and 4th parts of the numbers are hot fixes, so we don't consider those.
                    // So we have a major upgrade.
                    return AutoUpdateType.MajorUpgrade;
                }
                return AutoUpdateType.MinorUpgrade;
            }
            if (local > server)
            {
                return AutoUpdateType.Downgrade;
            }

            throw new InvalidOperationException(String.Format("Couldn't compare versions {0} and {1}.", local, server));
        }
        #endregion
    }
}
