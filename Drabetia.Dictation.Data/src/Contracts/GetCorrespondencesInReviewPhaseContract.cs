/*
 * Empty serializable request; its only data is inherited from the base.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class GetCorrespondencesInReviewPhaseContract : SiteSpecificContract
   {
   }
}
