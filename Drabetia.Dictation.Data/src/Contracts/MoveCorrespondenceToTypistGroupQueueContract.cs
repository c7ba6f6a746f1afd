/*
 * Request that moves one correspondence, given by id, into the queue of the typist group given by
 * TypistGroupId.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class MoveCorrespondenceToTypistGroupQueueContract
    {
        [DataMember]
        public int CorrespondenceId { get; set; }
        
        [DataMember]
        public int TypistGroupId { get; set; }
    }
}
