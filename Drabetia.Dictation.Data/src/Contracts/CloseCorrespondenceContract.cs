/*
 * Request naming, by integer id, the correspondence to close.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class CloseCorrespondenceContract
    {
        [DataMember]
        public int CorrespondenceId { get; set; }
    }
}
