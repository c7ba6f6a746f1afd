/*
 * Carries the local and server versions plus the update type, and derives two complementary flags
 * from it: only a major upgrade counts as mandatory, and every other type counts as optional.
 */
using System;

namespace DrabeTia.Client.Modules.AutoUpdate.Models
{
    public class UpdateAvailableModel
    {
        public UpdateAvailableModel()
        {
        }

        public UpdateAvailableModel(Version localVersion, Version serverVersion, AutoUpdateType updateType)
        {
            this.LocalVersion = localVersion;
            this.ServerVersion = serverVersion;
            UpdateType = updateType;
        }

        public Version LocalVersion { get; set; }

        public Version ServerVersion { get; set; }

        public AutoUpdateType UpdateType { get; set; }

        /// <summary>
        /// For any UpdateType exactly one of IsOptional and IsMandatory is true, so exactly one
        /// bound message label shows.
        /// </summary>
        public bool IsOptional { get { return UpdateType != AutoUpdateType.MajorUpgrade; } }

        public bool IsMandatory { get { return UpdateType == AutoUpdateType.MajorUpgrade; } }
    }
}
