/*
 * List-view counterpart of CorrespondenceJobContract: it has only a SiteId, list-item forms of the
 * dictation and demographics, and no permission or notification.
 */
using System.Runtime.Serialization;
using Drabetia.Dictation.Core.Data;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class CorrespondenceJobListItemContract : SiteSpecificContract, ICorrespondenceJobListItemContract
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public DictationListItemContract Dictation { get; set; }

        [DataMember]
        public MedicalDemographicsListItemContract MedicalDemographics { get; set; }
    }
}
