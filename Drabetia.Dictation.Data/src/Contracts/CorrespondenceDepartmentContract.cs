/*
 * Pairs a dictation-side department with a document-side department for one site, as serializable
 * contract data.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class CorrespondenceDepartmentContract : SiteSpecificContract
   {
      [DataMember]
      public DictationDepartmentContract DictationDepartment { get; set; }

      [DataMember]
      public DocumentDepartmentContract DocumentDepartment { get; set; }
   }
}
