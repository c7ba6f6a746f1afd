/*
 * Request that moves one correspondence, given by id, into the personal queue of the typist given
 * by TypistId.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class MoveCorrespondenceToTypistPersonalQueueContract
    {
        [DataMember]
        public int CorrespondenceId { get; set; }
        
        [DataMember]
        public int TypistId { get; set; }
    }
}
