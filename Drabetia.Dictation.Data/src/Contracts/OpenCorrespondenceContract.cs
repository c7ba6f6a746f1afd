using System.ComponentModel;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   /// <summary>
   /// Request to open one correspondence that also raises PropertyChanged for bound views.
   /// </summary>
   [DataContract]
   public class OpenCorrespondenceContract : INotifyPropertyChanged
   {
      private int _correspondenceId;

      [DataMember]
      public int CorrespondenceId
      {
         get
         {
            return _correspondenceId;
         }
         set
         {
            // Assigning the current value raises no event.
            if (_correspondenceId == value)
            {
               return;
            }

            _correspondenceId = value;
            OnPropertyChanged("CorrespondenceId");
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
         // Copying the delegate to a local first means a handler removed between the check and the
         // call cannot cause a NullReferenceException.
         PropertyChangedEventHandler eventHandler = PropertyChanged;
         if (eventHandler != null)
         {
            eventHandler(this, new PropertyChangedEventArgs(propertyName));
         }
      }
      #endregion
   }
}
