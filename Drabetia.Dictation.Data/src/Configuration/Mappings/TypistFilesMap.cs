/*
 * Stores the typist's scripts in a file named Scripts.xml, using Windows line endings.
 */
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Core.Services.Mapping;

namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    public class TypistFilesMap : FilesConfigurationMap<TypistConfiguration>
    {
        public TypistFilesMap()
        {
            this.Map(c => c.TypistScripts).ToFilename("Scripts.xml").UsingWindowsLineEndings();
        }
    }
}
