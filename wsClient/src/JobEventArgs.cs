using System;

namespace DrabeTia.Client
{
    /// <summary>A job was opened and started.</summary>
    public class JobStartedEventArgs : EventArgs
    {
        public JobStartedEventArgs(int jobNumber)
        {
            JobNumber = jobNumber;
        }

        public int JobNumber { get; private set; }
    }

    /// <summary>
    /// The open job was closed: why, whether its properties changed (the server's copy of the row
    /// is to be updated) and whether the next job is to be started.
    /// </summary>
    public class JobCompletedEventArgs : EventArgs
    {
        public JobCompletedEventArgs(int jobNumber, Constants.playbarCloseReason reason, bool propertiesChanged, bool startNextJob)
        {
            JobNumber = jobNumber;
            Reason = reason;
            PropertiesChanged = propertiesChanged;
            StartNextJob = startNextJob;
        }

        public int JobNumber { get; private set; }

        public Constants.playbarCloseReason Reason { get; private set; }

        public bool PropertiesChanged { get; private set; }

        public bool StartNextJob { get; private set; }
    }
}
