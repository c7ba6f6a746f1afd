/*
 * Request that identifies a typist by integer id.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetTypistContract
    {
        [DataMember]
        public int TypistId { get; set; }
    }
}
