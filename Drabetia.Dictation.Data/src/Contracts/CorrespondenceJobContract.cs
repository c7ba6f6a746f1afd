/*
 * Correspondence that carries its dictation and medical demographics, tagged with its full site
 * and an edit and sign permission. Both properties raise PropertyChanged on assignment. A null is
 * dropped, which keeps the old value and raises nothing.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using Drabetia.Dictation.Core.Data;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class CorrespondenceJobContract : FullSiteSpecificContract, INotifyPropertyChanged, ICorrespondenceJobContract
    {
        [DataMember]
        public OpenCorrespondencePermission Permission { get; set; }

        [DataMember]
        public int Id { get; set; }

        private DictationContract _dictation;
        [DataMember]
        public DictationContract Dictation
        {
            get { return _dictation; }
            set
            {
                // Only null is filtered, so assigning the same non-null object again still raises
                // the event.
                if (value == null) return;
                _dictation = value;
                OnPropertyChanged("Job");
            }
        }

        private MedicalDemographicsContract _medicalDemographics;
        [DataMember]
        public MedicalDemographicsContract MedicalDemographics
        {
            get { return _medicalDemographics; }
            set
            {
                if (value == null) return;
                _medicalDemographics = value;
                OnPropertyChanged("MedicalDemographics");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local so a concurrent unsubscribe of the last handler cannot
        /// null it between the check and the invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
