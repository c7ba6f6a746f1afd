/*
 * Converts loosely typed values into primitives, turning DBNull, null or unconvertible input into
 * a default instead of throwing. It also strips a fixed set of characters from strings.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace DrabeTia.Client
{
    public class Utility
    {

        /// <summary>
        /// Convert.ToInt64 gives 0 for null and throws on DBNull or text like "abc", which the
        /// catch also maps to 0; a real zero looks the same.
        /// </summary>
        public static long GetSafeLong(object src)
        {
            try
            {
                return Convert.ToInt64(src);
            }
            catch { return 0;}
        }


        public static int GetSafeInt(object src)
        {
            try
            {

                return Convert.ToInt32(src);
            }
            catch { return 0; }
        }

        public static string GetSafeString(object src)
        {
			try
			{
				// A null src throws NullReferenceException on ToString, which the catch turns into
				// an empty string.
				return src == DBNull.Value ? string.Empty : src.ToString();
			}
			catch 
			{ 
				return string.Empty; 
			}
        }

        public static bool GetSafeBool(object src)
        {
            try
            {
                return src == DBNull.Value ? false : Convert.ToBoolean(src);
            }
            catch { return false; }
        }

        public static bool IsEmpty(object data)
        {
            if (data == null)
            {
                return true;
            }
            else
            {
                string val = data.ToString();
                // Whitespace-only text such as "  " counts as empty. DBNull.Value prints as an
                // empty string, so it counts as empty too.
                return (val.Trim() == string.Empty) ? true : false;
            }
        }

        public static Double GetSafeDouble(object src)
        {
            try
            {
                return src == DBNull.Value? 0.0 : Convert.ToDouble(src);
            }
            catch { return 0.0; }
        }

        public static string RemoveNonNumerics(string InputString)
        {
            char[] NonNumericArray = { 'A','B','C','D','*','#'};
            int index = InputString.IndexOfAny( NonNumericArray );

            while (index >= 0)
            {
                InputString = InputString.Remove(index, 1);
                // The search resumes at index because Remove shifted the next character into that
                // slot. For example, "1A2#" becomes "12".
                index = InputString.IndexOfAny(NonNumericArray, index);
            }

            return InputString;
        }

        public static DateTime GetSafeDate(object dt)
        {
            DateTime dtRet=DateTime.MinValue;
            try
            {
                // Empty or whitespace input skips conversion and returns DateTime.MinValue, the
                // same value returned when conversion fails.
                if (!Utility.IsEmpty(dt))
                {   
                    dtRet = Convert.ToDateTime(dt);
                }
                return dtRet;
            }
            catch (Exception)
            {
                return dtRet;
            }
            
        }
    }
}
