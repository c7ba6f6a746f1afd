/*
 * Shared shape of full correspondence contracts: id, permission and medical demographics, plus a
 * site object from ISiteContract.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface ICorrespondenceBaseContract : ISiteContract
	{
		[DataMember]
		OpenCorrespondencePermission Permission { get; set; }
		
		[DataMember]
		int Id { get; set; }

		[DataMember]
		MedicalDemographicsContract MedicalDemographics { get; set; }
	}
}
