/*
 * Converts between second counts, "hh:mm:ss" text and a time of day. Negative inputs are made
 * positive with Math.Abs. Parse failures log at debug level and return -1.
 */
namespace DrabeTia.Client.HelperMethods
{
    using System;

    using DrabeTia.Libraries.Diagnostics;

    public static class TimeHelperMethods
    {
        public static string GetTimeFormatFromSeconds(int jobLength)
        {
            var timespan = new TimeSpan(0, 0, Math.Abs(jobLength));

            // Hours come from TotalHours, so they can pass 24. For example, 90061 seconds gives
            // "25:01:01".
            return string.Format("{0:00}:{1:00}:{2:00}", (int)timespan.TotalHours, timespan.Minutes, timespan.Seconds);
        }

        public static DateTime GetDateTimeFormatFromSeconds(int jobLength)
        {
            var timespan = new TimeSpan(0, 0, Math.Abs(jobLength));
            // Uses only the Hours component on today's date, so whole days are dropped: 90061
            // seconds becomes today at 01:01:01.
            var dateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, timespan.Hours, timespan.Minutes, timespan.Seconds);
            return dateTime;
        }

        public static int GetSecondsFromDateTime(DateTime time)
        {
            try
            {
                var timeSpan = time.TimeOfDay;
                // Only the time of day counts; the date part of the value is ignored.
                return System.Convert.ToInt32(timeSpan.TotalSeconds);
            }
            catch (FormatException)
            {
                Logger.Debug("Time passed in was not a date time, trying to convert as a time.");
                return -1;
            }
        }

        public static int GetSecondsFromTime(string time)
        {
            var timeParts = time.Split(':');

            try
            {
                // Three parts are read as hours, minutes and seconds, so "01:30:05" gives 3600 +
                // 1800 + 5 = 5405. Anything else must be a plain number such as "90"; "01:30"
                // fails and returns -1.
                if (timeParts.Length == 3)
                {
                    return Math.Abs(Convert.ToInt32(timeParts[0]) * 3600) + Math.Abs(Convert.ToInt32(timeParts[1]) * 60) + Math.Abs(Convert.ToInt32(timeParts[2]));
                }
                return Convert.ToInt32(time);

            }
            catch
            {
                Logger.Debug("Error getting seconds from time.  Input was not in the correct format.");
                return -1;
            }
        }
    }
}
