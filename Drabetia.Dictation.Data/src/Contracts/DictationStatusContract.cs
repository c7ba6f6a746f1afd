/*
 * Dictation workflow statuses numbered 1 to 11 with no zero member, so an unset value matches no
 * named status.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum DictationStatusContract
	{
		[EnumMember]
		Authoring = 1,
		[EnumMember]
		Open = 2,
		/// <summary>
		/// Review stages come in waiting and active pairs, before and after typing.
		/// </summary>
		[EnumMember]
		WaitPreTypeReview = 3,
		[EnumMember]
		PreTypeReview = 4,
		[EnumMember]
		WaitForTyping = 5,
		[EnumMember]
		WaitFurtherInfo = 6,
		[EnumMember]
		InTypistQueue = 7,
		[EnumMember]
		BeingTyped = 8,
		[EnumMember]
		WaitPostTypeReview = 9,
		[EnumMember]
		PostTypeReview = 10,
		[EnumMember]
		Completed = 11
	}
}
