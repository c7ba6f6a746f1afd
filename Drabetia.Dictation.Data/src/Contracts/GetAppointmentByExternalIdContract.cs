/*
 * Site-scoped request that looks up an appointment by its external id string.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetAppointmentByExternalIdContract : SiteSpecificContract
    {
        [DataMember]
        public virtual string ExternalId { get; set; }
    }
}
