/*
 * Site-scoped, paged correspondence search with filters for MRN, job number, patient names,
 * department and document type.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetCorrespondencesContract : SiteSpecificContract, IPaginatedRequest
    {
        [DataMember]
        public string Mrn { get; set; }

        /// <summary>
        /// Nullable, so a request can carry no job number.
        /// </summary>
        [DataMember]
        public int? JobNumber { get; set; }

        [DataMember]
        public string PatientFirstName { get; set; }

        [DataMember]
        public string PatientMiddleName { get; set; }

        [DataMember]
        public string PatientLastName { get; set; }

        [DataMember]
        public string DepartmentId { get; set; }

        [DataMember]
        public string DocumentTypeId { get; set; }

        /// <summary>
        /// Take and Skip are plain ints with no range check, so zero or negative values pass
        /// through unchanged.
        /// </summary>
        [DataMember]
        public int Take { get; set; }

        [DataMember]
        public int Skip { get; set; }
    }
}
