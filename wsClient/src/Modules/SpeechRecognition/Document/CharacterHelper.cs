/*
 * Decides whether a single character is a line break: a literal '\n', or any character in the
 * Unicode line-separator or paragraph-separator category.
 */
using System.Globalization;

namespace DrabeTia.Client.Modules.SpeechRecognition.Document
{
    internal static class CharacterHelper
    {
        public static bool IsLinebreak(char value)
        {
            if (value == '\n')
                return true;

            var uniCategory = CharUnicodeInfo.GetUnicodeCategory(value);
            return uniCategory == UnicodeCategory.LineSeparator || uniCategory == UnicodeCategory.ParagraphSeparator;
        }
    }
}
