using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   /// <summary>
   /// Disposition keyed by a string Id, carried inside both document and document list contracts.
   /// </summary>
   [DataContract]
   public class DispositionContract
   {
      [DataMember]
      public string Id { get; set; }

      [DataMember]
      public string Description { get; set; }
   }
}
