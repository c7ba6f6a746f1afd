/*
 * Person name extended with a string Id, as serialized contract data.
 */
using System.Runtime.Serialization;
namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class MedicalPersonNameContract : PersonNameContract
   {
      [DataMember]
      public string Id { get; set; }
   }
}
