namespace DrabeTia.Client.Modules.SplitAudio.Services
{
    /// <summary>Splits a job's audio into child jobs through the mobile web service.</summary>
    public interface IJobSplitter
    {
        string SplitJobs();

        string TestMWSAvailability();
    }
}
