using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    /// <summary>
    /// Configures mapping of client settings stored in .NET configuration settings files.
    /// </summary>
    public class FolderStorageSettingsMap : ApplicationSettingsMap<TypistConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <c>FolderStorageSettingsMap</c> class.
        /// </summary>
        public FolderStorageSettingsMap()
        {
            // The type name is split over two lines, and the pieces are joined into a single
            // assembly-qualified name.
            SettingsType("TemplateFolderAddIn.Properties.Settings, " +
                "Drabetia.Dictation.Client.TemplateManager.TemplateFolderAddIn");
            // The stored key is StorageLocation, which differs from the property name.
            Map(configuration => configuration.ClientFolderStorageLocation).Named("StorageLocation");
        }
    }
}
