/*
 * Checks whether a context string contains any name in a fixed list as a case-sensitive substring;
 * the context must not be null.
 */
using System.Linq;

namespace Core.Audio.Helpers
{
    #region Using Directives

    #endregion

    public static class UnwantedContexts
    {
        #region Fields

        private static string[] UnwantedContextNames =
        {
            "Powerscribe Radiology"
        };

        #endregion

        #region Methods

        public static bool IsUnwanted(string context)
        {
            return UnwantedContextNames.Any(c => context.Contains(c));
        }

        #endregion
    }
}
