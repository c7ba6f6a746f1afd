/*
 * Correspondence that carries its document and medical demographics, tagged with its full site and
 * an edit and sign permission. Document and MedicalDemographics raise PropertyChanged on each
 * non-null assignment, so bound views refresh. A null assignment is dropped: the previous value
 * stays and no event is raised.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using Drabetia.Dictation.Core.Data;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class CorrespondenceDocumentContract : FullSiteSpecificContract, INotifyPropertyChanged, ICorrespondenceDocumentContract
    {
        [DataMember]
        public OpenCorrespondencePermission Permission { get; set; }

        [DataMember]
        public int Id { get; set; }

        private DocumentContract _document;
        [DataMember]
        public DocumentContract Document
        {
            get { return _document; }
            set
            {
                // Because null is ignored, setting a document and then null leaves the first
                // document in place and raises only one event.
                if (value == null) return;
                _document = value;
                // The string must match the property name exactly for bindings to pick up the
                // change.
                OnPropertyChanged("Document");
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
        /// Copying the delegate first means it cannot become null between the check and the call if
        /// the last handler unsubscribes in between.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
