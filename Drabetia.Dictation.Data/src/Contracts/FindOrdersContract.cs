/*
 * Site-specific serializable request carrying string visit, order and group identifiers.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class FindOrdersContract : SiteSpecificContract
   {
      [DataMember]
      public string VisitId { get; set; }

      [DataMember]
      public string OrderId { get; set; }

      [DataMember]
      public string GroupId { get; set; }
   }
}
