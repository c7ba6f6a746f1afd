/*
 * Serializable request that updates one correspondence, identified by CorrespondenceId, and
 * carries nested dictation, document and medical-demographics contracts.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Runtime.Serialization;

	[DataContract]
	public class UpdateCorrespondenceContract : SiteSpecificContract, IUpdateCorrespondenceContract
	{
		[DataMember]
		public int CorrespondenceId { get; set; }

		#region IUpdateCorrespondenceJobContract Members

		[DataMember]
		public string DictatingDoctorLicenseNumber { get; set; }

		/// <summary>
		/// ClientTime is a non-nullable DateTime, so it always serializes and is DateTime.MinValue
		/// when never set.
		/// </summary>
		[DataMember]
		public DateTime ClientTime { get; set; }

		#endregion

		#region IUpdateCorrespondenceDocumentContract Members

		[DataMember]
		public string ResourceUploadToken { get; set; }

		#endregion

		#region IUpdateCorrespondenceBaseContract Members

		/// <summary>
		/// These ids are strings here, unlike the int ids in other contracts.
		/// </summary>
		[DataMember]
		public string DepartmentId { get; set; }

		[DataMember]
		public string DocumentTypeId { get; set; }

		#endregion

		#region IUpdateCorrespondenceContract Members

		/// <summary>
		/// Each nested part is its own DataMember, so a request may omit any of them as null.
		/// </summary>
		[DataMember]
		public UpdateDictationContract Dictation { get; set; }

		[DataMember]
		public UpdateDocumentContract Document { get; set; }

		[DataMember]
		public UpdateMedicalDemographicsContract MedicalDemographics { get; set; }

		#endregion
	}
}
