/*
 * Builds ampersand-joined key=value strings in sorted key order, writing null values as "(null)".
 */
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;

namespace Drabetia.Client.Services.DataProvider
{
    public static class NameValueCollectionExtensionMethods
    {
        public static string ToQueryString(this NameValueCollection collection)
        {
            var result = new Dictionary<string, string>();
            foreach (var key in collection.AllKeys.OrderBy(s => s))
            {
                // Several values under one key come back joined by commas.
                result[key] = collection[key];
            }
            return string.Join("&", result.Select(pair => pair.Key + "=" + (pair.Value ?? "(null)")));
        }

        public static string ToQueryString(this IEnumerable<KeyValuePair<string, string>> collection)
        {
            // Sorts numerically on the text after the first four characters, so parm2 precedes
            // parm10; a non-numeric remainder makes int.Parse throw.
            return string.Join("&", collection.OrderBy(pair => int.Parse(pair.Key.Substring("parm".Length))).Select(pair => pair.Key + "=" + (pair.Value ?? "(null)")));
        }
    }
}
