/*
 * Serializable site with a string identifier and a name.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class SiteContract
   {
      [DataMember]
      public string Id { get; set; }

      [DataMember]
      public string Name { get; set; }
   }
}
