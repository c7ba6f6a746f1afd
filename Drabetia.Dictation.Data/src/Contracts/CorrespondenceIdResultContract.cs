/*
 * Reply that pairs a correspondence id with an ExistenceContract value.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class CorrespondenceIdResultContract
    {
        [DataMember]
        public int CorrespondenceId { get; set; }

        [DataMember]
        public ExistenceContract Existence { get; set; }
    }
}
