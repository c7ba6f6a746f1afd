/*
 * Root of document contracts; its id is a long, while correspondence ids are int.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface IDocumentBaseContract
	{
		[DataMember]
		long Id { get; set; }
	}
}
