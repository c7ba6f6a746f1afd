/*
 * Same shape as GetChangedCorrespondencesContract, kept as a separate type for the review-phase
 * query.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetChangedCorrespondencesInReviewPhaseContract : SiteSpecificContract
    {
        [DataMember]
        public DateTime ModifiedAfter { get; set; }
    }
}
