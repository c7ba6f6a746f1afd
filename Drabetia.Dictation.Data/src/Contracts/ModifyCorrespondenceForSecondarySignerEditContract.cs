/*
 * Request naming the correspondence to modify for a secondary signer edit.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    public class ModifyCorrespondenceForSecondarySignerEditContract
    {
        [DataMember]
        public int CorrespondenceId { get; set; }
    }
}
