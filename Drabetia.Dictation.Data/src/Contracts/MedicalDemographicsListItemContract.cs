/*
 * List-view form of MedicalDemographicsContract. It holds orders as OrderBaseContract, the patient
 * as a name contract, and the appointment as AppointmentBaseContract with only Id and SiteId.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class MedicalDemographicsListItemContract : SiteSpecificContract
    {
        [DataMember]
        public IList<OrderBaseContract> Orders { get; set; }

        [DataMember]
        public VisitListItemContract Visit { get; set; }

        [DataMember]
        public MedicalPersonNameContract Patient { get; set; }

        [DataMember]
        public AppointmentBaseContract Appointment { get; set; }
    }
}
