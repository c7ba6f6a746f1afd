/*
 * List-item counterpart of the correspondence base, carrying a site id string rather than a site
 * object.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface ICorrespondenceBaseListItemContract : ISiteBase
	{
		[DataMember]
		int Id { get; set; }

		[DataMember]
		MedicalDemographicsListItemContract MedicalDemographics { get; set; }
	}
}
