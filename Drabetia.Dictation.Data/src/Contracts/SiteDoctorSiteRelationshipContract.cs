/*
 * Pairs a full SiteContract with a SiteDoctorContract as one relationship record.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class SiteDoctorSiteRelationshipContract {
        [DataMember]
        public SiteContract Site { get; set; }

        [DataMember]
        public SiteDoctorContract SiteDoctor { get; set; }
    }
}
