/*
 * Appointment permission holding the single View flag, with no data contract attributes.
 */
namespace Drabetia.Dictation.Data.Contracts
{
    public class AppointmentPermissionContract
    {
        public bool View { get; set; }
    }
}
