using System;

namespace Drabetia.Dictation.Core.IO.ResourceManagment.Storage
{
    /// <summary>
    /// Provides method to produce long number for versioning resources
    /// </summary>
    public static class TimeStampVersion
    {
        /// <summary>
        /// Creates a timestamp information in `long` format from the current UTC time in ticks
        /// </summary>
        /// <returns>UTC Based timestamp in numeric `long` format</returns>
        public static long Generate()
        {
            // Ticks are 100-nanosecond units, so calls within the same tick return the same
            // version.
            return DateTime.UtcNow.Ticks;
        }
    }
}
