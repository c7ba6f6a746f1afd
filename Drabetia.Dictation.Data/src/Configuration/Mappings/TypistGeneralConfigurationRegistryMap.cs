namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    /// <summary>
    /// Adds the typist-only values to the shared general settings, under the base map's general key
    /// path.
    /// </summary>
    public class TypistGeneralConfigurationRegistryMap : UserGeneralConfigurationRegistryMap<TypistConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <c>TypistGeneralConfigurationRegistryMap</c> class.
        /// </summary>
        public TypistGeneralConfigurationRegistryMap()
        {
            // The logon writes these as the typist logs on, after they were read here: read only,
            // so the exit's write does not put back what was read before.
            Map(x => x.LastTypistCode).ReadOnly();
            Map(x => x.LastTypistEmailId).ReadOnly();
            Map(x => x.LastTypistEmailUserId);
            Map(x => x.LastTypistId).ReadOnly();
        }
    }
}
