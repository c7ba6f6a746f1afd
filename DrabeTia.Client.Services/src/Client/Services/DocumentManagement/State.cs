/*
 * Document manager states; Initialized is 0, then Open, Closed and Failed are 1, 2 and 3.
 */
namespace DrabeTia.Client.Services.DocumentManagement
{
    public enum State : int
    {
        Initialized = 0,
        Open,
        Closed,
        Failed
    }
}
