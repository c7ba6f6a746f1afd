/*
 * Serializable document department for a site, with a string Id, a name and the Id of its default
 * document type.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class DocumentDepartmentContract : SiteSpecificContract
   {
      [DataMember]
      public string Name { get; set; }

      [DataMember]
      public string Id { get; set; }

      [DataMember]
      public string DefaultDocumentTypeId { get; set; }
   }
}
