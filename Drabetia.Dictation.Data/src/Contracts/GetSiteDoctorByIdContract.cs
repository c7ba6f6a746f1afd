/*
 * Site-scoped request that looks up a site doctor by doctor id string.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetSiteDoctorByIdContract : SiteSpecificContract
    {
        [DataMember]
        public string DoctorId { get; set; }
    }
}
