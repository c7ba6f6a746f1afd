/*
 * Appointment reference reduced to a numeric Id, with SiteId inherited from SiteSpecificContract.
 */
namespace Drabetia.Dictation.Data.Contracts
{
    public class AppointmentBaseContract : SiteSpecificContract
    {
        public virtual long Id { get; set; }
    }
}
