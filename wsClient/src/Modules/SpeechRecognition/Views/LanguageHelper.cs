/*
 * Finds the installed input language that best fits a culture. It prefers the current language,
 * then an exact match, then a specific culture whose parent is the requested neutral culture, and
 * otherwise keeps the current one.
 */
using System.Globalization;
using System.Windows.Input;
namespace DrabeTia.Client.Modules.SpeechRecognition.Views
{
    internal static class LanguageHelper
    {
        public static CultureInfo GetInputLanguage(CultureInfo specifiedCulture)
        {
            var currentCulture = InputLanguageManager.Current.CurrentInputLanguage;
            if (currentCulture.Equals(specifiedCulture))
                return currentCulture;

            foreach (CultureInfo culture in InputLanguageManager.Current.AvailableInputLanguages)
            {
                if (specifiedCulture.Equals(culture))
                    return culture;

                // For example, neutral "en" matches an installed "en-GB", because that culture's
                // Parent is "en".
                if (specifiedCulture.IsNeutralCulture && culture.Parent.Equals(specifiedCulture))
                    return culture;
            }
            return currentCulture;
        }
    }
}
