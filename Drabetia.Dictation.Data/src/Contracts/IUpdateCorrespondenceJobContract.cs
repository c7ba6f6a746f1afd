/*
 * Update request adding dictation changes to the shared correspondence update fields.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface IUpdateCorrespondenceJobContract : IUpdateCorrespondenceBaseContract, ISiteBase
	{
		[DataMember]
		UpdateDictationContract Dictation { get; set; }
	}
}
