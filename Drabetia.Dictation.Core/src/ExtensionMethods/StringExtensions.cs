using System;
using System.Collections.Generic;
using System.Globalization;

namespace Drabetia.Dictation.Core.ExtensionMethods
{
    public static class StringExtensions
    {
        /// <summary>
        /// string.Format in the current culture, with the format as the instance.
        /// </summary>
        public static string StringFormat(this string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }

        /// <summary>
        /// The text before the first null character, or the whole text when there is none.
        /// </summary>
        public static string ParseNullTerminatedString(this string value)
        {
            var end = value.IndexOf('\0');
            return end < 0 ? value : value.Substring(0, end);
        }

        /// <summary>
        /// Each text that stands between an occurrence of start and the next occurrence of end,
        /// in order.
        /// </summary>
        public static IEnumerable<string> GetSubStrings(this string value, string start, string end)
        {
            var position = 0;
            while (true)
            {
                var from = value.IndexOf(start, position, StringComparison.Ordinal);
                if (from < 0) yield break;
                from += start.Length;
                var to = value.IndexOf(end, from, StringComparison.Ordinal);
                if (to < 0) yield break;
                yield return value.Substring(from, to - from);
                position = to + end.Length;
            }
        }

        /// <summary>
        /// Orders by character code, independent of culture.
        /// </summary>
        public static int CompareLexicographically(string x, string y)
        {
            return string.CompareOrdinal(x, y);
        }
    }
}
