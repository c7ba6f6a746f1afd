using System.IO;

namespace Drabetia.Dictation.Data.Configuration
{
    /// <summary>
    /// Helpers that work out file-system locations from a user's configuration.
    /// </summary>
    public static class UserConfigurationExtensions
    {
        /// <summary>
        /// Builds the per-user working folder in the form
        /// UserWorkingDirectory\UserId[\FacilityName]. For example, a base of C:\Work, UserId 42
        /// and FacilityName North give C:\Work\000042\North.
        /// </summary>
        public static string GetUserWorkingDirectory(this IUserConfiguration config)
        {
            // D6 pads the id with zeros to at least six digits, so 42 becomes 000042 and folder
            // names sort in order. Ids longer than six digits are kept whole, and a negative id
            // keeps its minus sign, such as -000042. Path.Combine throws ArgumentNullException if
            // UserWorkingDirectory is null.
            string userWorkingDir = Path.Combine(config.UserWorkingDirectory, config.UserId.ToString("D6"));

            // The facility level is left out when FacilityName is null, empty or whitespace, and
            // when it equals Drabetia in any letter case. Those users get the bare id folder.
            if (!string.IsNullOrWhiteSpace(config.FacilityName) && !string.Equals("Drabetia", config.FacilityName, System.StringComparison.OrdinalIgnoreCase))
            {
                // If FacilityName is a rooted path, Path.Combine returns it in place of the base.
                // It also keeps any separators in the name, which can add more folder levels.
                userWorkingDir = Path.Combine(userWorkingDir, config.FacilityName);
            }

            return userWorkingDir;
        }
    }
}
