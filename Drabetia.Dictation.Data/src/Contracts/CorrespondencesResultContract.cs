/*
 * Reply holding a list of correspondence items together with a RefreshTime stamp.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class CorrespondencesResultContract
    {
        [DataMember]
        public DateTime RefreshTime { get; set; }

        [DataMember]
        public IList<CorrespondenceListItemContract> Correspondences { get; set; }
    }
}
