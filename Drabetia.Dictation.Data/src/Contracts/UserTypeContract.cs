/*
 * User roles; Typist is 2 here but 3 in DocumentUserTypeContract, so values don't map directly.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum UserTypeContract
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		Author = 1,
		[EnumMember]
		Typist = 2,
		[EnumMember]
		Manager = 3
	}
}
