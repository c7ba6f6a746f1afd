/*
 * Site-scoped request for the correspondences linked to one appointment id.
 */
namespace Drabetia.Dictation.Data.Contracts
{
    public class GetCorrespondencesByAppointmentContract : SiteSpecificContract
    {
        public long AppointmentId { get; set; }
    }
}
