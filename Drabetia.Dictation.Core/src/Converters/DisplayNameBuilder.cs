using System.Globalization;

namespace Drabetia.Dictation.Core.Converters
{
    public class DisplayNameBuilder
    {
        /// <summary>
        /// Example: ("john", "paul", "smith", "Dr") gives "SMITH, John Paul (Dr)"; any empty part
        /// is skipped, and without a title the text ends in ", " or a space.
        /// </summary>
        public static string ToDisplayName(string firstName, string middleName, string lastName, string title = null)
        {
            var result = string.Empty;

            if (!string.IsNullOrEmpty(lastName))
            {
                // Upper case uses the current culture, as the title casing below does.
                result += lastName.ToUpper() + ", ";
            }
            if (!string.IsNullOrEmpty(firstName))
            {
                // Title case forced as people may have manually been enter in the name in lowercase
                result += CultureInfo.CurrentCulture.TextInfo.ToTitleCase(firstName + " ");
            }
            if (!string.IsNullOrEmpty(middleName))
            {
                // Title case forced as people may have manually been enter in the name in lowercase
                result += CultureInfo.CurrentCulture.TextInfo.ToTitleCase(middleName + " "); 
            }
            if (!string.IsNullOrEmpty(title))
            {
                // The title is appended as given, without case changes.
                result += string.Format("({0})", title);
            }
            return result;
        }
    }
}
