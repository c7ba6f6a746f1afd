namespace DrabeTia.Client
{
    /// <summary>The J_TRANTIME values that are no typing time: not set, or only touched.</summary>
    public enum eJOB_UPDATES
    {
        TRANTIME_NOTSET = 0,
        TRANTIME_TOUCHED = 1
    }

    /// <summary>J_PRIORITY: 0 is urgent (high), 1 normal.</summary>
    public enum ePriorities
    {
        PRI_URGENT = 0,
        PRI_NORMAL = 1
    }
}
