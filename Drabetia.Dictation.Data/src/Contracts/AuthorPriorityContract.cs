/*
 * Author priority for serialized contracts; numbers don't follow rank: Medium 1, Low 2, High 3.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum AuthorPriorityContract
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		Medium = 1,
		[EnumMember]
		Low = 2,
		[EnumMember]
		High = 3
	}
}
