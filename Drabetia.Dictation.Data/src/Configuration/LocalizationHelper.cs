/*
 * Returns the resource string with this name from Resources, or null when absent.
 */
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Configuration
{
    static class LocalizationHelper
    {
        public static string Localize(string name)
        {
            return Resources.ResourceManager.GetString(name);
        }
    }
}
