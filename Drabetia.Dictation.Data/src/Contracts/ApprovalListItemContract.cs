/*
 * List-view form of ApprovalContract with the same four members. Both doctors are reduced to
 * MedicalPersonNameContract instead of SiteDoctorContract.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class ApprovalListItemContract
    {
        [DataMember]
        public ApprovalStatusContract ApprovalStatus { get; set; }

        [DataMember]
        public MedicalPersonNameContract ResponsibleDoctor { get; set; }

        [DataMember]
        public MedicalPersonNameContract SigningDoctor { get; set; }

        [DataMember]
        public DateTime? SignedTime { get; set; }
    }
}
