/*
 * Approval state of a correspondence: its status, the responsible and signing doctors, and the
 * time of signing.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class ApprovalContract {
        [DataMember]
        public ApprovalStatusContract ApprovalStatus { get; set; }

        [DataMember]
        public SiteDoctorContract ResponsibleDoctor { get; set; }

        [DataMember]
        public SiteDoctorContract SigningDoctor { get; set; }

        /// <summary>
        /// Nullable, so an approval can carry no signing time.
        /// </summary>
        [DataMember]
        public DateTime? SignedTime { get; set; }
    }
}
