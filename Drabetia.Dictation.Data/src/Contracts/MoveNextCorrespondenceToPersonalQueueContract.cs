/*
 * Request carrying the ids of jobs rejected so far; the list may be null or empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class MoveNextCorrespondenceToPersonalQueueContract
    {
        [DataMember]
        public virtual IList<int> RejectedJobsList { get; set; }
    }
}
