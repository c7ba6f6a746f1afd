/*
 * Site-scoped request that looks up a site doctor by external id string.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetSiteDoctorByExternalIdContract : SiteSpecificContract
    {
        [DataMember]
        public string ExternalId { get; set; }
    }
}
