/*
 * Kinds of user field value: alpha, numeric or voice, with None as zero.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum UserFieldTypeContract
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		Alpha = 1,
		[EnumMember]
		Numeric = 2,
		[EnumMember]
		Voice = 3
	}
}
