using System;

namespace DrabeTia.Client.Playbar.Properties
{
    /// <summary>
    /// Raised where a properties event could not be had from the aggregator.
    /// </summary>
    public class PropertiesException : Exception
    {
        public PropertiesException(string message)
            : base(message)
        {
        }
    }
}
