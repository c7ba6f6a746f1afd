/*
 * Visit summary for lists: site-specific base plus string id, bed, location, room, nullable admit
 * and discharge dates, and five doctors given only as names.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System;
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public class VisitListItemContract : SiteSpecificContract
	{
		/// <summary>
		/// Id is a string, unlike the int and long ids of correspondence and documents.
		/// </summary>
		[DataMember]
		public string Id { get; set; }

        [DataMember]
        public string Bed { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string Room { get; set; }

        [DataMember]
        public DateTime? DateAdmitted { get; set; }

        /// <summary>
        /// DateDischarged is nullable, so a visit with no discharge carries null.
        /// </summary>
        [DataMember]
        public DateTime? DateDischarged { get; set; }

        [DataMember]
        public MedicalPersonNameContract AdmittingDoctor { get; set; }

        [DataMember]
        public MedicalPersonNameContract ConsultingDoctor { get; set; }

        [DataMember]
        public MedicalPersonNameContract PrimaryCareDoctor { get; set; }

        [DataMember]
        public MedicalPersonNameContract ReferringDoctor { get; set; }

        [DataMember]
        public MedicalPersonNameContract AttendingDoctor { get; set; }
	}
}
