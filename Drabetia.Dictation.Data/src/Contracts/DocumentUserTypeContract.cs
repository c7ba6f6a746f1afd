/*
 * Document user roles numbered from 1, so the default zero matches none.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum DocumentUserTypeContract
	{
		[EnumMember]
		Author = 1,
		[EnumMember]
		Administrator = 2,
		[EnumMember]
		Typist = 3
	}
}
