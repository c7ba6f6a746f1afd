using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   /// <summary>
   /// Minimal dictation type, keyed by an int Id and shown by Name.
   /// </summary>
   [DataContract]
   public class DictationTypeContractBase
   {
      [DataMember]
      public int Id { get; set; }

      [DataMember]
      public string Name { get; set; }
   }
}
