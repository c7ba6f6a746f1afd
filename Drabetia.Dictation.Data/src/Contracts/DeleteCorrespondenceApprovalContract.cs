/*
 * Request naming a correspondence id and the approval to delete from it.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    public class DeleteCorrespondenceApprovalContract
    {
        [DataMember]
        public int CorrespondenceId { get; set; }
        [DataMember]
        public ApprovalContract Approval { get; set; }
    }
}
