/*
 * Request holding one correspondence id, which raises PropertyChanged only when the id actually
 * changes.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetCorrespondenceContract : INotifyPropertyChanged
    {
        private int _correspondenceId;
        
        [DataMember]
        public int CorrespondenceId
        {
            get { return _correspondenceId; }
            set
            {
                // An equal value returns early, so setting 5 twice raises one event, not two.
                if (_correspondenceId == value) return;
                _correspondenceId = value;
                OnPropertyChanged("CorrespondenceId");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps the call from hitting null if the last handler detaches between
            // the check and the invocation.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
