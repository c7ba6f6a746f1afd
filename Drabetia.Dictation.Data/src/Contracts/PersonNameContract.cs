/*
 * Serializable first, middle and last name with no validation; any part may be null.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class PersonNameContract : IPersonNameContract
   {
      [DataMember]
      public string FirstName { get; set; }

      [DataMember]
      public string MiddleName { get; set; }

      [DataMember]
      public string LastName { get; set; }
   }
}
