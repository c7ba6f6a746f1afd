/*
 * Request naming, by id, the correspondence to send for typing.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class SendCorrespondenceForTypingContract
    {
        [DataMember]
        public int CorrespondenceId { get; set; }
    }
}
