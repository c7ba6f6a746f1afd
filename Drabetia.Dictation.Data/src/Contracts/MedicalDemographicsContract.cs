/*
 * Site-scoped bundle of a patient with its visit, appointment and orders, all as full contracts.
 * MedicalDemographicsListItemContract is its reduced list form.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class MedicalDemographicsContract : SiteSpecificContract
    {
        [DataMember]
        public IList<OrderContract> Orders { get; set; }

        [DataMember]
        public VisitContract Visit { get; set; }

        [DataMember]
        public PatientContract Patient { get; set; }

        [DataMember]
        public AppointmentContract Appointment { get; set; }
    }
}
