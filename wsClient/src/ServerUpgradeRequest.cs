namespace DrabeTia.Client
{
    /// <summary>
    /// A request for a program upgrade file from the server, kept by the main window by file name.
    /// </summary>
    public class ServerUpgradeRequest
    {
    }
}
