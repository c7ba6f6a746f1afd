namespace DrabeTia.Client.Modules.WaitForAction.View
{
    /// <summary>How waiting for an action (a job's checks, its download) ended.</summary>
    public enum WaitForActionDialogResult
    {
        None,
        Success,
        Failed,
        Cancelled,
        Error
    }

    /// <summary>Where the request for a job's preliminary checks stands.</summary>
    public enum JobCheckState
    {
        NoRequestSent,
        RequestPending,
        RequestRecived,
        RequestFailed
    }
}
