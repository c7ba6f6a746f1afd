using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;


namespace Drabetia.Dictation.Data.Contracts
{
	/// <summary>
	/// A patient with demographic data. The StringLength limits are metadata only and take effect
	/// only under validation.
	/// </summary>
	[DataContract]
	public class PatientContract: PatientBaseContract
	{
		/// <summary>
		/// Gets or sets the address.
		/// </summary>
		/// <value>The address.</value>
		[DataMember]
		public AddressContract Address { get; set; }
			
		/// <summary>
		/// Gets or sets the SSN.
		/// </summary>
		/// <value>The SSN.</value>
		[DataMember]
		[StringLength(15)]
		public virtual string SocialSecurityNumber { get; set; }

        /// <summary>
        /// Gets or sets the last updated.
        /// </summary>
        /// <value>The last updated.</value>
        [DataMember]
        public virtual DateTime? LastUpdated { get; set; }

        /// <summary>
        /// Gets or sets the preferred language.
        /// </summary>
        /// <value>The preferred language.</value>
        [DataMember]
        [StringLength(100)]
        public virtual string PreferredLanguage { get; set; }

        /// <summary>
        /// Gets or sets the race.
        /// </summary>
        /// <value>The race.</value>
        [DataMember]
        [StringLength(50)]
        public virtual string Race { get; set; }

        /// <summary>
        /// Gets or sets the ethnicity.
        /// </summary>
        /// <value>The ethnicity.</value>
        [DataMember]
        [StringLength(50)]
        public virtual string Ethnicity { get; set; }

        /// <summary>
        /// Gets or sets the smoking status.
        /// </summary>
        /// <value>The smoking status.</value>
        [DataMember]
        public virtual bool? SmokingStatus { get; set; }

		/// <summary>
		/// Gets or sets the external id.
		/// </summary>
		/// <value>The external id.</value>
		[DataMember]
		[StringLength(21)]
		public virtual string ExternalId { get; set; }

		/// <summary>
		/// Gets or sets the HL7 last update type.
		/// </summary>
		/// <value>The HL7 last update type.</value>
		[DataMember]
		[StringLength(4)]
		public virtual string Hl7LastUpdateType { get; set; }
	}

	/// <summary>
	/// Pairs a patient with its visits. Visits may be null or empty, and nothing here ties each
	/// visit to the patient.
	/// </summary>
	[DataContract]
	public class PatientWithVisitBaseContract
	{
		/// <summary>
		/// Gets or sets the patient.
		/// </summary>
		/// <value>The patient.</value>
		[DataMember]
		public PatientContract Patient { get; set; }
		
		/// <summary>
		/// Gets or sets the visits.
		/// </summary>
		/// <value>The visits.</value>
		[DataMember]
		public IList<VisitBaseContract> Visits { get; set; }
	}
}
