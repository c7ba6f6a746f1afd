/*
 * List-item correspondence that adds a document summary to the base id, demographics and site id.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface ICorrespondenceDocumentListItemContract : ICorrespondenceBaseListItemContract, ISiteBase
	{
		[DataMember]
		DocumentListItemContract Document { get; set; }
	}
}
