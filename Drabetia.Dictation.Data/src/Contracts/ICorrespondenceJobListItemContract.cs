/*
 * List-item correspondence pairing the base id and demographics with a dictation summary.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface ICorrespondenceJobListItemContract : ICorrespondenceBaseListItemContract, ISiteBase
	{
		[DataMember]
		DictationListItemContract Dictation { get; set; }
	}
}
