/*
 * Request type holding one correspondence Id marked as a data member.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   public class UnsignCorrespondenceApprovalsContract
   {
      [DataMember]
      public int CorrespondenceId { get; set; }
   }
}
