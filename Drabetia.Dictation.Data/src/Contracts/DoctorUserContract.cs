using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   /// <summary>
   /// Document user with a licence number added, inheriting every serialized member of
   /// DocumentUserContract.
   /// </summary>
   [DataContract]
   public class DoctorUserContract : DocumentUserContract
   {
      [DataMember]
      public string LicenseNumber { get; set; }
   }
}
