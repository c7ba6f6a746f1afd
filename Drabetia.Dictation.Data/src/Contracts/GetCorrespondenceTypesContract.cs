/*
 * Serializable request that carries only what its site-specific base holds.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class GetCorrespondenceTypesContract : SiteSpecificContract
   {
   }
}
