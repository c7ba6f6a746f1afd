/*
 * Person name extended with an integer Id, unlike MedicalPersonNameContract's string Id.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class UserNameContract : PersonNameContract
   {
      [DataMember]
      public int Id { get; set; }
   }
}
