namespace Drabetia.Dictation.Data.Entities
{
    /// <summary>
    /// The typing schedule of the system settings.
    /// </summary>
    public class Schedule
    {
    }
}
