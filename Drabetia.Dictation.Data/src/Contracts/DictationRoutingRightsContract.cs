/*
 * Routing rights a dictation user may hold; None, zero, is the default when unset.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum DictationRoutingRightsContract
	{
		[EnumMember]
		None = 0,

		[EnumMember]
		CanChangeJobRouting = 1,

		[EnumMember]
		AdvancedJobRouting = 2
	}
}
