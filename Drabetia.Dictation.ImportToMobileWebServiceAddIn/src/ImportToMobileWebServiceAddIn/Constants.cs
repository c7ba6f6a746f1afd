/*
 * Holds the file names and XML header used for the device exchange, plus conversion helpers that
 * never throw and fall back to 0, an empty string or false.
 */
using System;
using System.Xml.Serialization;
using System.Management;

namespace ImportToMobileWebServiceAddIn
{
    public class Constants
    {
        public const string DRABETIA_HDR = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
        public const string DRABETIA_SENT = "DrabeTiaSent.xml";
        public const string DRABETIA_TEMP = "DrabeTia Blackberry Files";
        public const string DRABETIA_USB = "DrabeTiaUSB.xml";


        /// <summary>
        /// Any conversion failure gives 0: the number 12 and the string "12" both give 12, while
        /// "abc" or an empty string give 0.
        /// </summary>
        public static int GetSafeInt(object src)
        {
            try
            {
                return Convert.ToInt32(src);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// DBNull gives an empty string, and so does null, through the caught exception.
        /// </summary>
        public static string GetSafeString(object src)
        {
            try
            {
                return src == System.DBNull.Value ? string.Empty : src.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// True only for y, yes or true in any letter case; anything else, including null and
        /// empty, gives false.
        /// </summary>
        public static bool GetSafeBoolean(object value)
        {
            try
            {
                string setVal = GetSafeString(value);
                if (setVal == null) return false;
                if (setVal.Length == 0) return false;
                if (setVal.ToLower() != "y" && setVal.ToLower() != "yes" && setVal.ToLower() != "true") return false;
                return true;
            }
            catch
            {
                return false;
            }             
        }       
    }
}
