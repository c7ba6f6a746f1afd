/*
 * Counts existence as none, one or many, with None as default.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum ExistenceContract
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		One = 1,
		[EnumMember]
		Many = 2
	}
}
