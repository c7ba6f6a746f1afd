/*
 * Serializable correspondence that joins a dictation, a document and medical demographics under
 * one integer Id, together with an open permission, and raises PropertyChanged when one of those
 * three parts is set. The three part setters ignore null, so once a part has been set it can't be
 * cleared through its property. Id and Permission are plain auto-properties and raise no event.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class CorrespondenceContract : FullSiteSpecificContract, INotifyPropertyChanged, ICorrespondenceContract
   {
      private DictationContract _dictation;
      private DocumentContract _document;
      private MedicalDemographicsContract _medicalDemographics;

      [DataMember]
      public OpenCorrespondencePermission Permission { get; set; }

      [DataMember]
      public int Id { get; set; } // CorrespondenceId

      [DataMember]
      public DictationContract Dictation 
      { 
         get
         {
            return _dictation;
         } 
         set
         {
            // A null assignment, including one made during deserialization, leaves the previous
            // part in place and raises no event; assigning the same instance again does raise one,
            // since there is no equality check.
            if (value == null)
            {
               return;
            }

            _dictation = value;
            // Listeners receive the property name "Job" for this change, not "Dictation".
            OnPropertyChanged("Job");
         }
      }

      [DataMember]
      public DocumentContract Document 
      { 
         get
         {
            return _document;
         } 
         set
         {
            if (value == null)
            {
               return;
            }

            _document = value;
            OnPropertyChanged("Document");
         }
      }

      [DataMember]
      public MedicalDemographicsContract MedicalDemographics
      {
         get
         {
            return _medicalDemographics;
         }
         set
         {
            if (value == null)
            {
               return;
            }

            _medicalDemographics = value;
            OnPropertyChanged("MedicalDemographics");
         }
      }


      #region INotifyPropertyChanged Implementation
      /// <summary>
      /// This event is fired whenever a property of this object changes.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// This method raises the PropertyChanged event.
      /// </summary>
      /// <param name="propertyName">The name of the property that changed.</param>
      protected virtual void OnPropertyChanged(string propertyName)
      {
         // Copying the handler to a local first means a subscriber removed between the null check
         // and the call can't cause a null invocation.
         PropertyChangedEventHandler eventHandler = PropertyChanged;
         if (eventHandler != null)
         {
            eventHandler(this, new PropertyChangedEventArgs(propertyName));
         }
      }
      #endregion
   }
}
