/*
 * Full correspondence that adds a document; restating ISiteContract adds no members.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface ICorrespondenceDocumentContract : ICorrespondenceBaseContract, ISiteContract
	{
		[DataMember]
		DocumentContract Document { get; set; }
	}
}
