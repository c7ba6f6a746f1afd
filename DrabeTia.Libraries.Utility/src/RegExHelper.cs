/*
 * Runs a pattern against text and returns one group of its first match. Group 0 is the whole
 * match; if nothing matches or groupIndex is not below the group count, the empty string is
 * returned, so callers cannot tell these cases from an empty group.
 */
namespace DrabeTia.Libraries.Utility
{
    using System.Text.RegularExpressions;

    public sealed class RegExHelper
    {
        private RegExHelper() { }

        #region Public Methods

        public static string GetValueFromRegexPattern(string pattern, string inputText, int groupIndex)
        {
            Regex expressionParser = new Regex(pattern);
            Match expressionMatch = expressionParser.Match(inputText);
            if (expressionMatch.Success)
            {
                if (expressionMatch.Groups.Count > groupIndex)
                {
                    Group matchFound = expressionMatch.Groups[groupIndex];
                    return matchFound.Value;
                }
            }
            return string.Empty;
        }

        #endregion Public Methods

    }
}
