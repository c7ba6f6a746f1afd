/*
 * Serializable correspondence type for a site that links a dictation type to a document type, with
 * department, typist group and speech recognition context values. Only the two type properties
 * raise PropertyChanged, and only when the new value differs from the stored one by Equals; the
 * other four are plain auto-properties.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class CorrespondenceTypeContract : SiteSpecificContract, INotifyPropertyChanged
   {
      private DictationTypeContract _dictationType;
      private DocumentTypeContract _documentType;
      [DataMember]
      public int DictationDepartmentId { get; set; }

      /// <summary>
      /// The department identifiers differ in type: the dictation side uses an int, the document
      /// side a string.
      /// </summary>
      [DataMember]
      public string DocumentDepartmentId { get; set; }

      [DataMember]
      public int TypistGroup { get; set; }

      [DataMember]
      public string SpeechRecognitionContext { get; set; }

      [DataMember]
      public DictationTypeContract DictationType
      {
         get
         {
            return _dictationType;
         }
         set
         {
            // Object.Equals treats two nulls as equal and otherwise calls the new value's Equals,
            // so unless that type overrides it only the same instance counts as unchanged.
            if (Equals(value, _dictationType))
            {
               return;
            }
            _dictationType = value;
            // Notified under the name "JobType" rather than "DictationType".
            OnPropertyChanged("JobType");
         }
      }

      [DataMember]
      public DocumentTypeContract DocumentType
      {
         get
         {
            return _documentType;
         }
         set
         {
            if (Equals(_documentType, value))
            {
               return;
            }
            _documentType = value;
            OnPropertyChanged("DocumentType");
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
         PropertyChangedEventHandler eventHandler = PropertyChanged;
         if (eventHandler != null)
         {
            eventHandler(this, new PropertyChangedEventArgs(propertyName));
         }
      }
      #endregion
   }
}
