/*
 * Update request adding document changes to the shared correspondence update fields.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

    public interface IUpdateCorrespondenceDocumentContract : IUpdateCorrespondenceBaseContract, ISiteBase
	{
		[DataMember]
        UpdateDocumentContract Document { get; set; }
	}
}
