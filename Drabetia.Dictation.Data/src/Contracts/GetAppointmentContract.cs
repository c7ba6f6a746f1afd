/*
 * Site-scoped request for one appointment, given by its long id.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetAppointmentContract : SiteSpecificContract
    {
        [DataMember]
        public long AppointmentId { get; set; }
    }
}
