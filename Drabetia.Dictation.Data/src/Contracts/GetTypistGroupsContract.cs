/*
 * Serializable request carrying the integer Id of a single typist.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class GetTypistGroupsContract
   {
      [DataMember]
      public int TypistId { get; set; }
   }
}
