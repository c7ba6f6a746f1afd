namespace DrabeTia.Libraries.Utility
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// This class is used to manipulate text.
    /// </summary>
    public sealed class TextHelper
    {
        private TextHelper(){}

        /// <summary>
        /// This method converts the content of an RTF document into plain text.
        /// </summary>
        /// <param name="rtfText">The text to convert</param>
        /// <returns>The text as a string, without and RTF UI markup, or an empty string if the call was unsuccessful</returns>
        public static string GetTextFromRTF(string rtfText)
        {
            string endChars = "{}\r\n";
            // This assumes the text is wrapped in an outer brace pair: index 0 and the last two
            // characters are never read.
            int end = rtfText.Length - 2;
            int requiredSpaces = 0;

            var sb = new StringBuilder();

            for (int i = 1; i < end; i++)
            {
                char c = rtfText[i];

                // is c a '\r', '\n', '{', or '}'
                if (endChars.IndexOf(c) == -1)
                {
                    // does this look like an escape sequence?
                    if (c == '\\')
                    {
                        // A backslash right at the end reads past end and can throw
                        // IndexOutOfRangeException.
                        c = rtfText[++i];
                        // Escaped \\, \{ and \} are kept as literal characters; anything else is
                        // read as a control word.
                        if ("\\{}".IndexOf(c) == -1)
                        {
                            int cStart = i;
                            // The control word runs up to a space, brace, backslash, line break or
                            // semicolon, so any numeric argument stays part of its name.
                            while (++i < end && " {\\\r\n;".IndexOf(rtfText[i]) == -1) { }
                            string cName = rtfText.Substring(cStart, i - cStart);

                            // is c a '\par' or '\tab'
                            if (cName == "par")
                            {
                                sb.Append(Environment.NewLine);
                                requiredSpaces = 0;
                            }
                            else if (cName == "tab")
                            {
                                sb.Append('\t');
                            }
                            // is c a '\red', '\green', or '\blue' (Colour specifier)
                            // for some reason, colour table is at the end - this breaks consistency
                            else if (cName == "colortbl")
                            {
                                // This skips past the word's end character and the first ';' that
                                // marks the default colour entry.
                                i += 2;

                                Regex regex = new Regex(@"\\red(\d+)\\green(\d+)\\blue(\d+)");

                                while (rtfText[i] != '}')
                                {
                                    cStart = i;
                                    while (rtfText[++i] != ';') { }

                                    // The match result is never used, so colour values do not
                                    // reach the output.
                                    Match match = regex.Match(rtfText, cStart, i - cStart);
                                    i++;
                                }
                            }
                            // propbably a rtf specification we dont want, skip the block
                            else if (rtfText[i] == '{')
                            {
                                int bracketCount = 1;

                                i++;
                                while (bracketCount > 0)
                                {
                                    if (rtfText[i] == '{')
                                    {
                                        bracketCount++;
                                    }
                                    else if (rtfText[i] == '}')
                                    {
                                        bracketCount--;
                                    }
                                    i++;
                                }
                            }

                            // A non-backslash delimiter is consumed by the loop's i++; a backslash
                            // is stepped back so it opens the next control word.
                            if (rtfText[i] != '\\')
                            {
                                continue;
                            }

                            i--;
                            continue;
                        }
                    }
                    // is c a space?
                    if (c == ' ')
                    {
                        // Spaces are counted and only written once a visible character follows, so
                        // trailing spaces before a paragraph break are dropped.
                        requiredSpaces++;
                    }
                    // just a char
                    else
                    {
                        if (requiredSpaces > 0)
                        {
                            if (requiredSpaces == 1)
                            {
                                sb.Append(" ");
                                requiredSpaces = 0;
                            }

                            while (requiredSpaces > 0)
                            {
                                sb.Append(" ");
                                requiredSpaces--;
                            }
                        }

                        sb.Append(c);
                    }
                }
            }

            return sb.ToString();
        }

    }
}
