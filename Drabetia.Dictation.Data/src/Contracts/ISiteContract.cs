/*
 * Carries a whole site object, where ISiteBase carries only its id.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface ISiteContract
	{
		[DataMember]
		SiteContract Site { get; set; }
	}
}
