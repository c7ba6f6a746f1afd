using System;
using DrabeTia.Client.Modules.AutoUpdate.Models;

namespace DrabeTia.Client.Modules.AutoUpdate.Controllers
{
    /// <summary>
    /// Provides an interface to a auto update controller to check for and download
    /// new versions of the application.
    /// </summary>
    public interface IAutoUpdateController
    {
        /// <summary>
        /// Attempts to check for updates and install a new version if available.
        /// </summary>
        /// <returns>True if an update has been found and processed else false.</returns>
        Boolean CheckForUpdates();

        /// <summary>
        /// Compares the local version and the server version and returns a indication of the change type.
        /// </summary>
        /// <param name="local">Version of the local software.</param>
        /// <param name="server">Version of the server</param>
        /// <returns>A meaningful answer indicating what sort of change this is.</returns>
        AutoUpdateType CompareVersions(Version local, Version server);
    }
}
