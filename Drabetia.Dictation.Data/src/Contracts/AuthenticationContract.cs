/*
 * Carries a username, password and machine name as public data-contract fields for serialization.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class AuthenticationContract
   {
      [DataMember] public string Username;
      [DataMember] public string Password;
      [DataMember] public string MachineName;
   }
}
