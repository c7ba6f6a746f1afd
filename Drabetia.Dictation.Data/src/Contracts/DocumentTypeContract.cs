/*
 * Extends the base document type with five Cc flags for admitting, attending, primary care,
 * consulting and referring doctors, plus the department Id and a template update time.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
   public class DocumentTypeContract : DocumentTypeBaseContract
    {
        [DataMember]
        public virtual bool CcAdmittingDoctor { get; set; }

        [DataMember]
        public virtual bool CcAttendingDoctor { get; set; }

        [DataMember]
        public virtual bool CcPrimaryCareDoctor { get; set; }

        [DataMember]
        public virtual bool CcConsultingDoctor { get; set; }

        [DataMember]
        public virtual bool CcReferringDoctor { get; set; }

        [DataMember]
        public string DepartmentId { get; set; }

        /// <summary>
        /// Nullable, so a type with no recorded template update carries null.
        /// </summary>
        [DataMember]
        public DateTime? TemplateLastUpdated { get; set; }
    }
}
