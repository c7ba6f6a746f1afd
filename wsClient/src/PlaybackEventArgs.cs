/*
 * Event data for playbar notifications, carrying a job number and a reason; the parameterless
 * constructor leaves both at their defaults.
 */
using System;

namespace DrabeTia.Client
{
    public class PlaybackEventArgs : EventArgs
    {
        public PlaybackEventArgs() { }

        public PlaybackEventArgs(int JobNumber, Constants.playbarEventReason Reason)
        {
            this.JobNumber = JobNumber;
            this.Reason = Reason;
        }

        public int JobNumber {  get; set;}
        public Constants.playbarEventReason Reason { get; set;}        
    }   
}
