namespace DrabeTia.Client
{
	/// <summary>
	/// The server's verdict on a pre-type check (the error code of the check's reply), and the
	/// outcomes the client adds when no verdict came.
	/// </summary>
	public enum JobCheckResult
	{
		CheckPassed = 0,
		/// <summary>
		/// The job changed on the server since the client's last job list: the check passes, the
		/// returned row is merged and the audio fetched again.
		/// </summary>
		LocalJobDataStale = 1,
		JobNotWaitingForTypingOrInPersonalQueue = 5,
		JobNotInYourPersonalQueue = 6,
		NotInTypistGroupForJob = 7,
		NoAccessRightsToJob = 8,
		JobsVoiceNotFound = 21,
		JobInWrongStatus = 216,
		// Client side only.
		UserCancelledCheck = -2,
		RequestFailed = -3
	}

	/// <summary>
	/// Verdicts of the pre-type check that ask for more than opening the job.
	/// </summary>
	public static class StartJobCheckFlags
	{
		public const JobCheckResult DownloadJobAudio = JobCheckResult.LocalJobDataStale;
	}
}
