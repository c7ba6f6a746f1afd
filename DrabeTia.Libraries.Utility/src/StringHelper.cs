namespace DrabeTia.Libraries.Utility
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// String helper class used to manipulate string values.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Split a string into two tiers.
        /// </summary>
        /// <param name="valueToSplit">The value to split.</param>
        /// <param name="separator1">Separator 1.</param>
        /// <param name="separator2">Separator 2.</param>
        /// <returns>A dictionary collection of split values or and empty collection.</returns>
        public static Dictionary<string, string> DoubleSplit(string valueToSplit, char separator1, char separator2)
        {
            var returnValue = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(valueToSplit))
            {

                // Empty pairs, such as those produced by doubled separators, are dropped.
                string[] tupple = valueToSplit.Split(new char[] { separator1 }, StringSplitOptions.RemoveEmptyEntries);

                if (tupple != null && tupple.Length > 0)
                {
                    foreach (string item in tupple)
                    {
                        string[] pair = item.Split(new char[] { separator2 }, StringSplitOptions.RemoveEmptyEntries);

                        if (pair != null && pair.Length > 0)
                        {
                            string key = pair[0];
                            // A pair with no second separator gets a null value; anything after a
                            // second separator is lost.
                            string value = (pair.Length > 1) ? pair[1] : null;

                            if (key != null)
                            {
                                // A repeated key throws ArgumentException from Add.
                                returnValue.Add(key, value);
                            }
                        }
                    }
                }
            }

            return returnValue;
        }
    }
}
