/*
 * Viewing progress from unopened through opened to finished; None, zero, marks no status.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum ViewedStatusContract
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		Unopened = 1,
		
		[EnumMember]
		Opened = 2,
		
		[EnumMember]
		Finished = 3
	}
}
