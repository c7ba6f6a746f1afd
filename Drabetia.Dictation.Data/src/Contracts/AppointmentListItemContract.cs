/*
 * Flattened appointment row for list views. It is serialized as a data contract, so only the
 * members marked DataMember travel, and it adds a HasDocuments flag.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class AppointmentListItemContract : SiteSpecificContract
    {
        /// <summary>
        /// Declared here rather than inherited from AppointmentBaseContract, so this type and the
        /// appointment contracts cannot be assigned to each other.
        /// </summary>
        [DataMember]
        public virtual long Id { get; set; }

        [DataMember]
        public virtual VisitListItemContract Visit { get; set; }

        [DataMember]
        public virtual PatientBaseContract Patient { get; set; }

        [DataMember]
        public virtual DateTime Start { get; set; }

        [DataMember]
        public virtual DateTime End { get; set; }

        /// <summary>
        /// Carries MedicalPersonNameContract, not the SiteDoctorContract that AppointmentContract
        /// holds.
        /// </summary>
        [DataMember]
        public virtual MedicalPersonNameContract ResponsibleDoctor { get; set; }

        [DataMember]
        public virtual string ExternalId { get; set; }

        [DataMember]
        public virtual bool HasDocuments { get; set; }
    }
}
