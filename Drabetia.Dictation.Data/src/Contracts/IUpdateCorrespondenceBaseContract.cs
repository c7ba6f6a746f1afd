/*
 * Shared update request for correspondence: it refers to doctor, department and type by id or
 * license number instead of nested objects, with client time and an upload token.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System;
	using System.Runtime.Serialization;

	public interface IUpdateCorrespondenceBaseContract : ISiteBase
	{
		[DataMember]
		int CorrespondenceId { get; set; }

		[DataMember]
		string DictatingDoctorLicenseNumber { get; set; }

		/// <summary>
		/// ClientTime is not nullable, unlike the read-side dates.
		/// </summary>
		[DataMember]
		DateTime ClientTime { get; set; }

		[DataMember]
		string DepartmentId { get; set; }

		[DataMember]
		string DocumentTypeId { get; set; }

		[DataMember]
		string ResourceUploadToken { get; set; }

		[DataMember]
		UpdateMedicalDemographicsContract MedicalDemographics { get; set; }
	}
}
