/*
 * Site-specific serializable order reference holding an order number and a group number as
 * strings.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class OrderId : SiteSpecificContract
   {
      [DataMember]
      public string OrderNumber { get; set; }

      [DataMember]
      public string GroupNumber { get; set; }
   }
}
