namespace DrabeTia.Client.Services.DocumentManagement
{
    /// <summary>
    /// Starts at Initialized (0), so a default value means no document has been opened yet.
    /// </summary>
    public enum State : int
    {
        Initialized = 0,
        Open,
        Closed,
        Failed,
        // The names the typist's job reads for an open document.
        Loading = Open,
        Loaded = Open
    }
}
