/*
 * Converts row-version timestamps between byte sequences, longs and "0x"-prefixed hex strings, and
 * substitutes a fixed all-zero string for null or empty input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Drabetia.Dictation.Data.Entities
{
    public class TimestampHelper
    {
        public const string EmptyTimestamp = "0x0000000000000000";

        /// <summary>
        /// Each byte becomes two uppercase digits, so {0x00, 0x1A} gives "0x001A". Null input gives
        /// EmptyTimestamp.
        /// </summary>
        public static string FromByteArrayToHexString(IEnumerable<byte> bytes)
        {
            if (bytes == null)
            {
                return EmptyTimestamp;
            }
            return "0x" + string.Join(string.Empty, bytes.Select(@byte => @byte.ToString("X2")));
        }

        public static string FromLongToHexString(long timestamp)
        {
            // No zero padding is added, so 26 gives "0x1A", which is shorter than the byte-array
            // form of the same value.
            return "0x" + timestamp.ToString("X");
        }

        public static long FromHexStringToLong(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            // Only a lowercase "0x" is stripped. "0X1A" keeps its prefix, fails to parse and
            // yields 0, and so does any other text that is not hex.
            string valueNoPrefex = value.StartsWith("0x") ? value.Substring(2) : value;

            long result;
            // HexNumber reads the digits as a two's-complement value, so sixteen F digits give -1
            // rather than an overflow.
            if (!long.TryParse(valueNoPrefex, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out result))
            {
                return 0;
            }
            return result;
        }

        /// <summary>
        /// Returns the input unchanged, with no check that it is hex; only null or empty input is
        /// replaced.
        /// </summary>
        public static string GetTimestampFromString(string timestamp)
        {
            if (!string.IsNullOrEmpty(timestamp))
            {
                return timestamp;
            }
            return EmptyTimestamp;
        }
    }
}
