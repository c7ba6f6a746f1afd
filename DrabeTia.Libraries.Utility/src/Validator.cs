using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Globalization;

namespace DrabeTia.Libraries.Utility
{
    /// <summary>
    /// With this class you can validate various types of inputs.
    /// </summary>
    public sealed class Validator
    {
        #region Private constructor

        /// <summary>
        /// Private constructor disables manual creation of this class.
        /// </summary>
        private Validator()
        {
        }

        #endregion


        #region Static methods

        /// <summary>
        /// Validates if the provided number is between the two specified bounds.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <param name="n1">First extreme value.</param>
        /// <param name="n2">Second extreme value.</param>
        /// <returns></returns>
        public static bool IsBetween(object value, double n1, double n2)
        {
            bool isvalid = false;
            string val;

            // A null value becomes an empty string, which fails to parse.
            val = (value != null) ? ((value is IFormattable) ? ((IFormattable)value).ToString(null, Culture) : value.ToString()) : "";

            if(val != null && !double.IsInfinity(n1) && !double.IsInfinity(n2))
            {
                // Stays NaN when parsing fails. A value that overflows double is also left as NaN
                // here.
                double k = double.NaN;
                try
                {
                    // Parsing uses the culture captured when the type was first initialised, so
                    // the decimal and group separators follow that thread's settings. For example,
                    // "1,5" is one and a half under a culture whose decimal separator is a comma.
                    k = double.Parse(val, Culture);
                }
                catch(ArgumentNullException ex)
                {
                }
                catch(FormatException ex)
                {
                }
                catch(OverflowException ex)
                {
                }

                if(k != double.NaN && !double.IsInfinity(k))
                {
                    // The bounds may be given in either order, and both ends are inclusive. For
                    // example, IsBetween(5, 10, 1) and IsBetween(5, 1, 10) are both true.
                    if(n1 < n2)
                    {
                        isvalid = k >= n1 && k <= n2;
                    }
                    else
                    {
                        isvalid = k >= n2 && k <= n1;
                    }
                }
            }

            return isvalid;
        }

        /// <summary>
        /// Determines is the specified string null or contains only white space.
        /// </summary>
        /// <param name="value">Input string.</param>
        /// <returns></returns>
        public static bool IsNullString(string value)
        {
            bool n = true;

            if(value != null)
            {
                // Text made only of white space counts as blank, the same as null.
                if(value.Trim().Length > 0)
                {
                    n = false;
                }
            }

            return n;
        }

        /// <summary>
        /// Validates whether the specified string represents an email address.
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public static bool IsEmail(string email)
        {
            return IsRegExMatch(@"^[\w-]+(?:\.[\w-]+)*@(?:[\w-]+\.)+[a-zA-Z]{2,7}$", email);
        }

        /// <summary>
        /// Validates whether the specified string represents a human name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsName(string name)
        {
            // At least two characters are required, and the first must be an ASCII letter or
            // digit. For example, "J. Doe" passes and "J" fails.
            return IsRegExMatch(@"^[0-9a-zA-Z][\s0-9a-zA-Z\.]+$", name);
        }

        /// <summary>
        /// Validates whether the specified string represents a username.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="minLength"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static bool IsUsername(string value, int minLength, int maxLength)
        {
            // The first character must be an ASCII letter, followed by word characters or dots.
            bool valid = IsRegExMatch(@"^[a-zA-Z][\w\.]*$", value);

            if(valid && value != null)
            {
                // Length is checked on the trimmed text, and both limits are inclusive. The
                // pattern already excludes white space, so trimming changes nothing for values
                // that reach this line.
                valid = value.Trim().Length >= minLength && value.Trim().Length <= maxLength;
            }

            return valid;
        }

        /// <summary>
        /// Validates whether the specified string contains only letters.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsAlphabetic(string value)
        {
            return IsRegExMatch(@"^[a-zA-Z]+$", value);
        }

        /// <summary>
        /// Validates whether the specified string contains only digits.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNumeric(string value)
        {
            return IsRegExMatch(@"^[0-9]+$", value);
        }

        /// <summary>
        /// Validates whether the specified string contains only letters and digits.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsAlphaNumeric(string value)
        {
            return IsRegExMatch(@"^[a-zA-Z0-9]+$", value);
        }

        /// <summary>
        /// Validates whether the specified string represents an integer number.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsInteger(string value)
        {
            // One optional sign, then at least one digit. There is no range check, so values
            // beyond any integer type still match.
            return IsRegExMatch(@"^[+\-]?\d+$", value);
        }

        /// <summary>
        /// Validates whether the specified string represents an unsigned integer number.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsUnsignedInteger(string value)
        {
            return IsRegExMatch(@"^\d+$", value);
        }

        /// <summary>
        /// Validates whether the specified string represents a decimal number.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsDecimal(string value)
        {
            // The digits before the point are optional and at least one digit must follow it. For
            // example, ".5" and "-3" match, while "5." fails. The point is always '.', regardless
            // of culture.
            return IsRegExMatch(@"^[+\-]?\d*\.?\d+$", value);
        }

        /// <summary>
        /// Validates whether the specified string represents an unsigned decimal number.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsUnsignedDecimal(string value)
        {
            // Same shape as IsDecimal but without a sign.
            return IsRegExMatch(@"^(\d*\.?)\d+$", value);
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Uses regular expressions to validate input string.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        private static bool IsRegExMatch(string pattern, string value)
        {
            bool valid = false;

            // Null input never matches.
            if(value != null)
            {
                // A new Regex is built on every call from a fixed pattern, using the default
                // options, so matching is case-sensitive.
                Regex matcher = new Regex(pattern);
                valid = matcher.IsMatch(value);
            }

            return valid;
        }

        #endregion


        #region Private fields

        /// <summary>
        /// The culture used for parsing numbers.
        /// </summary>
        static readonly CultureInfo Culture = Thread.CurrentThread.CurrentCulture;

        #endregion
    }
}
