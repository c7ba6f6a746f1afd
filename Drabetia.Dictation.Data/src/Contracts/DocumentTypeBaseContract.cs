/*
 * Serializable document type for a site with a string Id, a description and its document class.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class DocumentTypeBaseContract : SiteSpecificContract
   {
      [DataMember]
      public string Id { get; set; }

      [DataMember]
      public string Description { get; set; }

      [DataMember]
      public DocumentClassContract DocumentClass { get; set; }
   }
}
