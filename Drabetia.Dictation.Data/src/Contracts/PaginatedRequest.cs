/*
 * Plain paging request with only Take and Skip, implementing IPaginatedRequest without a site or
 * any filters.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class PaginatedRequest : IPaginatedRequest
    {
        [DataMember]
        public int Take { get; set; }

        [DataMember]
        public int Skip { get; set; }
    }
}
