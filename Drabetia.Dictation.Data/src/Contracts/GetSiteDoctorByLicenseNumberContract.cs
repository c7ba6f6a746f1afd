/*
 * Site-scoped request that looks up a site doctor by license number string.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetSiteDoctorByLicenseNumberContract : SiteSpecificContract
    {
        [DataMember]
        public string LicenseNumber { get; set; }
    }
}
