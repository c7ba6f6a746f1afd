/*
 * Lighter list form of a correspondence: an integer Id plus list-item versions of the dictation,
 * document and medical demographics, all plain settable properties with no change notification.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class CorrespondenceListItemContract : SiteSpecificContract, ICorrespondenceListItemContract
   {
      [DataMember]
      public int Id { get; set; } // CorrespondenceId

      [DataMember]
      public DictationListItemContract Dictation { get; set; }

      [DataMember]
      public DocumentListItemContract Document { get; set; }

      [DataMember]
      public MedicalDemographicsListItemContract MedicalDemographics { get; set; }
   }
}
