/*
 * Site-scoped update that names the patient, visit, orders and an optional appointment by their
 * ids, not by full contracts, with orders given as OrderId values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    public class UpdateMedicalDemographicsContract: SiteSpecificContract
    {
        [DataMember]
        public string PatientId { get; set; }

        [DataMember]
        public string VisitId { get; set; }

        [DataMember]
        public IList<OrderId> Orders { get; set; }

        /// <summary>
        /// Nullable, so an update can name no appointment.
        /// </summary>
        [DataMember]
        public long? AppointmentId { get; set; }
    }
}
