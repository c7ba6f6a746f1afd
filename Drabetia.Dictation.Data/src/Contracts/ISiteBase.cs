/*
 * Marks a contract as site-scoped by a plain site id string.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface ISiteBase
	{
		[DataMember]
		string SiteId { get; set; }
	}
}
