/*
 * Lists approval states for data contract serialization, where only members marked as enum members
 * can be sent.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum ApprovalStatusContract
	{
		[EnumMember]
		Waiting = 0,

		[EnumMember]
		DelaySigned = 1,

		[EnumMember]
		None = 2,

		[EnumMember]
		Unsigned = 3,

		[EnumMember]
		SignedAndComplete = 4,

		[EnumMember]
		Returned = 5,

		[EnumMember]
		Unknown = 6,

		[EnumMember]
		OrderRejected = 7,

		[EnumMember]
		OrderRejectedComplete = 8,

		[EnumMember]
		SigningOnHold = 9,

		/// <summary>
		/// SignSaveUpdate leaves the 0 to 9 run and sits at 100.
		/// </summary>
		[EnumMember]
		SignSaveUpdate = 100
	}
}
