namespace DrabeTia.Client.Modules.AutoUpdate.Models
{
    /// <summary>
    /// Enum describing what type of update has arrived.
    /// </summary>
    public enum AutoUpdateType
    {
        /// <summary>
        /// No update is returned in this case.
        /// </summary>
        None,
        /// <summary>
        /// Returned when the update is minor (using revision information)
        /// </summary>
        MinorUpgrade,
        /// <summary>
        /// Returned when the update is a downgrade as in, server version is lower than local version.
        /// </summary>
        Downgrade,
        /// <summary>
        /// Returned when the update is a Major version boundary crossing.
        /// </summary>
        MajorUpgrade
    };
}
