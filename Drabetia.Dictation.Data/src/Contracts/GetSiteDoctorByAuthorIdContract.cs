/*
 * Site-scoped request that looks up a site doctor by integer author id.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetSiteDoctorByAuthorIdContract : SiteSpecificContract
    {
        [DataMember]
        public int AuthorId { get; set; }
    }
}
