/*
 * List-view counterpart of CorrespondenceDocumentContract: it has only a SiteId, list-item forms
 * of the document and demographics, and no permission or change notification.
 */
using System.Runtime.Serialization;
using Drabetia.Dictation.Core.Data;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class CorrespondenceDocumentListItemContract : SiteSpecificContract, ICorrespondenceDocumentListItemContract
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public DocumentListItemContract Document { get; set; }

        [DataMember]
        public MedicalDemographicsListItemContract MedicalDemographics { get; set; }
    }
}
