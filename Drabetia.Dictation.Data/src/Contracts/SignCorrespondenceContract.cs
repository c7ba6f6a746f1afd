/*
 * Serializable request holding the integer Id of one correspondence.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class SignCorrespondenceContract
   {
      [DataMember]
      public int CorrespondenceId { get; set; }
   }
}
