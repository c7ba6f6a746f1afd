/*
 * Reply holding one page of correspondence items. Unlike CorrespondencesResultContract, it has no
 * refresh time.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class PaginatedCorrespondencesResultContract
    {
        [DataMember]
        public IList<CorrespondenceListItemContract> Correspondences { get; set; }
    }
}
