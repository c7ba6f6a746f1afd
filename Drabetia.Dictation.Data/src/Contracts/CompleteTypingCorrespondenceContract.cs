/*
 * Serializable request carrying only the integer identifier of one correspondence.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class CompleteTypingCorrespondenceContract
   {
      [DataMember]
      public int CorrespondenceId { get; set; }
   }
}
