/*
 * Serializable request carrying one string that identifies a doctor user.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class GetDoctorUserContract
   {
      [DataMember]
      public string DoctorUserId { get; set; }
   }
}
