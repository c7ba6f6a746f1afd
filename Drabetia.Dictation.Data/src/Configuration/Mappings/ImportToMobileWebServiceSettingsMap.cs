using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    /// <summary>
    /// Configures mapping of client settings stored in .NET configuration settings files.
    /// </summary>
    public class ImportToMobileWebServiceSettingsMap : ApplicationSettingsMap<UserConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <c>ImportToMobileWebServiceSettingsMap</c> class.
        /// </summary>
        public ImportToMobileWebServiceSettingsMap()
        {
            // The settings type name must match the add-in's settings class and assembly exactly.
            SettingsType("ImportToMobileWebServiceAddIn.Properties.Settings, Drabetia.Dictation.ImportToMobileWebServiceAddIn");
            Map(configuration => configuration.MobileWebServiceUrl).Named("MobileWebServiceUrl");
            Map(configuration => configuration.RemoveAfterImport).Named("RemoveAfterImport");
        }
    }
}
