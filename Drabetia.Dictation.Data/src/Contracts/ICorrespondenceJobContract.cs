/*
 * Full correspondence that adds a dictation job to the shared base members.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface ICorrespondenceJobContract : ICorrespondenceBaseContract, ISiteContract
	{
		[DataMember]
		DictationContract Dictation { get; set; }
	}
}
