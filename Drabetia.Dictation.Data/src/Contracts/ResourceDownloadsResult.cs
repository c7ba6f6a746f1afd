using System.ComponentModel;
using System.IO;
using System.ServiceModel;

namespace Drabetia.Dictation.Data.Contracts
{
   /// <summary>
   /// The stream is the only body member, as WCF streaming requires; the receiver must read it to
   /// the end and close it to release the connection.
   /// </summary>
   [MessageContract]
   public class ResourceDownloadsResult : INotifyPropertyChanged
   {
      [MessageBodyMember(Order = 1)]
      public Stream ByteStream;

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
