namespace DrabeTia.Libraries.Utility
{
    using System;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Helper class to generate random strings and numbers.
    /// </summary>
    public sealed class Randomizer
    {
        #region Constructor ////////////////////////////////////////////////////////////

        /// <summary>
        /// Private constructor to make sure no one tries to instantiate this class.
        /// </summary>
        private Randomizer() { }

        #endregion

        #region Private static methods /////////////////////////////////////////////////

        /// <summary>
        /// This method provides a randomly generated number to be used as a seed value 
        /// when generating random strings - meant to add extra randomness.
        /// </summary>
        /// <returns>A randomly seeded number</returns>
        private static int GetSeed()
        {
            // The short sleep makes back-to-back calls see different clock values and so get
            // different seeds.
            System.Threading.Thread.Sleep(5);

            DateTime now = DateTime.Now;

            // Adding 1 keeps the divisor at least 1 when Millisecond is 0. The int cast keeps only
            // the low 32 bits of the quotient.
            int seed = (int)(now.Ticks / (now.Millisecond + 1));

            return seed;
        }

        /// <summary>
        /// Internal helper method for getting a random string.
        /// </summary>
        /// <param name="minLength">Minimum length of the string.</param>
        /// <param name="maxLength">Maximum length of the string.</param>
        /// <param name="minCode">
        /// Minimum code (ASCII/ANSI) of the characters 
        /// that can appear in the random string.
        /// </param>
        /// <param name="maxCode">
        /// Maximum code (ASCII/ANSI) of the characters 
        /// that can appear in the random string.
        /// </param>
        /// <param name="excludedCodes">
        /// Array of codes that should be excluded from 
        /// the generated string. Ok to be null.
        /// </param>
        private static string GenerateString(int minLength, int maxLength,
            int minCode, int maxCode, int[] excludedCodes)
        {
            string result = null;

            Random rand = new Random(GetSeed());

            int length = 0;

            // Random.Next excludes the upper bound, so the length falls in minLength to maxLength
            // - 1; for example (3, 6) yields 3, 4 or 5.
            if (minLength >= 0 && minLength < maxLength)
            {
                length = rand.Next(minLength, maxLength);
                if (length == 0)
                {
                    result = string.Empty;
                }
            }
            else
                if (minLength == maxLength)
                {
                    length = minLength;
                }

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < length;)
            {
                bool isExcludedCode = false;
                // The upper bound is inclusive for character codes, hence maxCode + 1.
                int code = rand.Next(minCode, maxCode + 1);
                if (excludedCodes != null)
                {
                    // Excluded codes are redrawn, not skipped, so if every code in the range is
                    // excluded this loop never ends.
                    foreach (int excludedCode in excludedCodes)
                    {
                        if (excludedCode == code)
                        {
                            isExcludedCode = true;
                            break;
                        }
                    }
                }

                if (!isExcludedCode)
                {
                    if (result == null)
                    {
                        result = string.Empty;
                    }
                    // convert the integer value to the appropriate character
                    builder.Append(Convert.ToChar(code,
                        new CultureInfo("en")));
                    i++;
                }
            }

            // A zero length drawn from a range yields an empty string; a fixed length of 0 yields
            // null.
            if (builder.Length > 0)
            {
                result = builder.ToString();
            }

            return result;
        }

        #endregion

        #region Public static methods //////////////////////////////////////////////////

        /// <summary>
        /// Gets a random String consisting of any printable ASCII/ANSI characters.
        /// </summary>
        /// <param name="minLength">Minimum length for the string.</param>
        /// <param name="maxLength">Maximum length for the string.</param>
        /// <returns>A random string.</returns>
        public static string GetString(int minLength, int maxLength)
        {
            // Codes 33 to 126 leave out the space, so the result never holds one.
            return GenerateString(minLength, maxLength, 33, 126, null);
        }

        /// <summary>
        /// Gets a random string consisting of any printable ASCII/ANSI characters.
        /// </summary>
        /// <param name="length">Length of the string.</param>
        /// <returns>A random string.</returns>
        public static string GetString(int length)
        {
            return GetString(length, length);
        }

        /// <summary>
        /// Gets a random String consisting of alphabetical [a-zA-z] characters.
        /// </summary>
        /// <param name="minLenght">Minumum length a string.</param>
        /// <param name="maxLength">Maximum length a string.</param>
        /// <returns>Random string.</returns>
        public static string GetAlphabeticString(int minLength, int maxLength)
        {
            // NOTE: characters between ASCII 91 to 96 are excluded 
            int[] exceptionCodes = new int[] { 91, 92, 93, 94, 95, 96 };
            // The 65 to 122 range spans A-Z, six punctuation codes, then a-z; the six in between
            // are excluded.
            return GenerateString(minLength, maxLength, 65, 122, exceptionCodes);
        }

        /// <summary>
        /// Gets a random String consisting of alphabetical [a-zA-z] characters.
        /// </summary>
        /// <param name="length">Length of a string.</param>
        /// <returns>Random string.</returns>
        public static string GetAlphabeticString(int length)
        {
            return GetAlphabeticString(length, length);
        }

        /// <summary>
        /// Gets a random String consisting of numeric [0-9] characters.
        /// </summary>
        /// <param name="minLength">Minumum length a string.</param>
        /// <param name="maxLength">Maximum length a string.</param>
        /// <returns>Random string.</returns>
        public static string GetNumericString(int minLength, int maxLength)
        {
            // NOTE: characters between ASCII 48 and 57 are considered as Numeric [0-9]
            return GenerateString(minLength, maxLength, 48, 57, null);
        }

        /// <summary>
        /// Gets a random String consisting of numeric [0-9] characters.
        /// </summary>
        /// <param name="length">Length of a string.</param>
        /// <returns>Random string.</returns>
        public static string GetNumericString(int length)
        {
            return GetNumericString(length, length);
        }

        /// <summary>
        /// Gets a random String consisting of alpha-numeric [0-9a-zA-z] characters.
        /// </summary>
        /// <param name="minLength">Minumum length a string.</param>
        /// <param name="maxLength">Maximum length a string.</param>
        /// <returns>Random string.</returns>
        public static string GetAlphaNumericString(int minLength, int maxLength)
        {
            // NOTE: characters between ASCII 58 and 64 i.e. [:;<=>?@] and
            //       between ASCII 91 and 96 i.e. [[\]^_`] are excluded
            int[] exceptionCodes = new int[]
				{58, 59, 60, 61, 62, 63, 64, 91, 92, 93, 94, 95, 96};
            // Codes from 48 to 122 run across digits, upper and lower case, with the two
            // punctuation gaps excluded.
            return GenerateString(minLength, maxLength, 48, 122, exceptionCodes);
        }

        /// <summary>
        /// Gets a random String consisting of alpha-numeric [0-9a-zA-z] characters.
        /// </summary>
        /// <param name="length">Length of a string.</param>
        /// <returns>Random string.</returns>
        public static string GetAlphaNumericString(int length)
        {
            return GetAlphaNumericString(length, length);
        }

        /// <summary>
        /// This method is used to generate an integer within two bounds.
        /// </summary>
        /// <param name="minimum">Minimum value.</param>
        /// <param name="maximum">Maximum value.</param>
        /// <returns>An integer within minimum and maximum, inclusive.</returns>
        public static int GetInteger(int minimum, int maximum)
        {
            int result = 0;

            if (minimum < maximum)
            {
                Random rand = new Random(GetSeed());
                // Random.Next excludes its upper bound, so maximum + 1 is passed; when maximum is
                // int.MaxValue the value is scaled in long arithmetic instead. If minimum >= maximum
                // the result is 0.
                result = maximum < int.MaxValue
                    ? rand.Next(minimum, maximum + 1)
                    : (int)(minimum + (long)(rand.NextDouble() * ((long)maximum - minimum + 1)));
            }

            return result;
        }

        #endregion
    }
}
