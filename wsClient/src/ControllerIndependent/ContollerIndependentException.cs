using System;

namespace DrabeTia.Client.ControllerIndependent
{
    /// <summary>
    /// Raised where an event the views and controllers share could not be had from the aggregator.
    /// </summary>
    public class ContollerIndependentException : Exception
    {
        public ContollerIndependentException(string message)
            : base(message)
        {
        }
    }
}
