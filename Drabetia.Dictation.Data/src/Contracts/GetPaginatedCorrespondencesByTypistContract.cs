/*
 * Paged request for one typist's correspondences. Unlike GetCorrespondencesContract, it carries no
 * SiteId.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetPaginatedCorrespondencesByTypistContract : IPaginatedRequest
    {
        [DataMember]
        public int TypistId { get; set; }

        [DataMember]
        public int Take { get; set; }

        [DataMember]
        public int Skip { get; set; }
    }
}
