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
            Map(x => x.LastTypistCode);
            Map(x => x.LastTypistEmailId);
            Map(x => x.LastTypistEmailUserId);
            Map(x => x.LastTypistId);
        }
    }
}
