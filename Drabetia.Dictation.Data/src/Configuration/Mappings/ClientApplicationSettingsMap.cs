/*
 * Maps typist configuration values onto a .NET settings class in another assembly, which is named
 * only by a type-name string. Every entry names its settings value explicitly. Some names differ
 * from the property names, and those differences must be kept for existing values to match.
 */
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Core.Services.Mapping;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Properties;
using System.Xml.XPath;
using System.Configuration;

namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    /// <summary>
    /// Configures mapping of client settings stored in .NET configuration settings files.
    /// </summary>
    public class ClientApplicationSettingsMap : ApplicationSettingsMap<TypistConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <c>ClientApplicationSettingsMap</c> class.
        /// </summary>
        public ClientApplicationSettingsMap()
        {
            // The string is the settings class name followed by its assembly name. The compiler
            // does not check it, so any rename of that class or assembly has to be repeated here.
            SettingsType("DrabeTia.Client.Properties.Settings, wsClient");
            // Language is read from and written to the setting called Culture.
            Map(configuration => configuration.Language).Named("Culture");
            // Here and for TimerDebugLogging, the settings name drops the Client prefix that the
            // property carries.
            Map(configuration => configuration.ClientDoesNotWantToSeeMessageBox).Named("DoesNotWantToSeeMessageBox");
            // The remaining entries repeat the property name in Named, so renaming a property
            // leaves its settings name unchanged.
            Map(configuration => configuration.SpellAutoCheck).Named("SpellAutoCheck");
            Map(configuration => configuration.SpeechRecognitionCorrectionHighlighting).Named("SpeechRecognitionCorrectionHighlighting");
            Map(configuration => configuration.SpeechRecognitionCorrectionSyncAudio).Named("SpeechRecognitionCorrectionSyncAudio");
            Map(configuration => configuration.SpeechRecognitionCorrectionFont).Named("SpeechRecognitionCorrectionFont");
            Map(configuration => configuration.SpeechRecognitionCorrectionFontSize).Named("SpeechRecognitionCorrectionFontSize");
            Map(configuration => configuration.SpeechRecognitionCorrectionHighlightForeground).Named("SpeechRecognitionCorrectionHighlightForeground");
            Map(configuration => configuration.SpeechRecognitionCorrectionHighlightBackground).Named("SpeechRecognitionCorrectionHighlightBackground");
            Map(configuration => configuration.ClientTimerDebugLogging).Named("TimerDebugLogging");
        }
    }
}
