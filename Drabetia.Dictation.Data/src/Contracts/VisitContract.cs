#region Using Directives

using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

using Drabetia.Dictation.Data.Contracts.Speech;
using Drabetia.Dictation.Data.Contracts;

#endregion

namespace Drabetia.Dictation.Data.Contracts
{
	/// <summary>
	/// Extends the visit with location and doctors. Each doctor reference may be null.
	/// </summary>
	[DataContract]
	public class VisitContract: VisitBaseContract
	{
		#region Demographics

		/// <summary>
		/// Gets or sets the person client.
		/// </summary>
		/// <value>The person client.</value>
		[StringLength(21)]
		[DataMember]
		public virtual string PatientId { get; set; }
		
		/// <summary>
		/// Gets or sets the date discharged.
		/// </summary>
		/// <value>The date discharged.</value>
		[DataMember]
		public virtual DateTime? DateDischarged { get; set; }		

		/// <summary>
		/// Gets or sets the room.
		/// </summary>
		/// <value>The room.</value>
		[StringLength(4)]
		[DataMember]
		public virtual string Room { get; set; }

		/// <summary>
		/// Gets or sets the bed.
		/// </summary>
		/// <value>The bed.</value>
		[StringLength(4)]
		[DataMember]
		public virtual string Bed { get; set; }

		/// <summary>
		/// Gets or sets the location.
		/// </summary>
		/// <value>The location.</value>
		[StringLength(10)]
		[DataMember]
		public virtual string Location { get; set; }

		/// <summary>
		/// Gets or sets the type of the client.
		/// </summary>
		/// <value>The type of the client.</value>
		[StringLength(5)]
		[DataMember]
		public virtual string SubjectType { get; set; }

		/// <summary>
		/// Gets or sets the admitting diagnosis.
		/// </summary>
		/// <value>The admitting diagnosis.</value>
		[StringLength(60)]
		[DataMember]
		public virtual string AdmittingDiagnosis { get; set; }
		
		/// <summary>
		/// Gets or sets the preadmit number.
		/// </summary>
		/// <value>The preadmit number.</value>
		[StringLength(30)]
		[DataMember]
		public virtual string PreadmitNumber { get; set; }

		/// <summary>
		/// Gets or sets the admitting doc.
		/// </summary>
		/// <value>The admitting doc.</value>
		[DataMember]
		public virtual SiteDoctorContract AdmittingDoctor { get; set; }

		/// <summary>
		/// Gets or sets the attending doc.
		/// </summary>
		/// <value>The attending doc.</value>
		[DataMember]
		public virtual SiteDoctorContract AttendingDoctor { get; set; }

		/// <summary>
		/// Gets or sets the referring doc.
		/// </summary>
		/// <value>The referring doc.</value>
		[DataMember]
		public virtual SiteDoctorContract ReferringDoctor { get; set; }

		/// <summary>
		/// Gets or sets the consulting doc.
		/// </summary>
		/// <value>The consulting doc.</value>
		[DataMember]
		public virtual SiteDoctorContract ConsultingDoctor { get; set; }

		/// <summary>
		/// Gets or sets the primary care doc.
		/// </summary>
		/// <value>The primary care doc.</value>
		[DataMember]
		public virtual SiteDoctorContract PrimaryCareDoctor { get; set; }

		/// <summary>
		/// Gets or sets the last updated.
		/// </summary>
		/// <value>The last updated.</value>
		[DataMember]
		public virtual DateTime? LastUpdated { get; set; }

		/// <summary>
		/// Gets or sets the HL7 last update type.
		/// </summary>
		/// <value>The HL7 last update type.</value>
		[StringLength(4)]
		[DataMember]
		public virtual string Hl7LastUpdateType { get; set; }
		
		/// <summary>
		/// Gets or sets the user entered date.  This will be the RAD HL7 A04 date called DTR.  Equal to admittance, discharge or registration time as well as exam time.
		/// </summary>
		/// <value>The user date.</value>
		[DataMember]
		public virtual DateTime? UserDate { get; set; }

		/// <summary>
		/// Limited to a single character, for example "Y". This is enforced only by validation.
		/// </summary>
		[StringLength(1)]
        [DataMember]
		public string ConfidentialFlag { get; set; }

        /// <summary>
        /// Also limited to one character, and likewise enforced only by validation. Unlike the rest
        /// of the class, this property is not virtual.
        /// </summary>
        [StringLength(1)]
        [DataMember]
		public string DischargeDisposition { get; set; }
		#endregion
	}
}
