/*
 * Serializable site-specific request whose only data is inherited from its base.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class GetCorrespondencesInTypingPhaseContract : SiteSpecificContract
   {
   }
}
