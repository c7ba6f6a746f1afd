/*
 * Document task kinds used in the task lists of document contracts; Unknown, zero, is the default.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum DocumentTaskTypeContract
	{
		[EnumMember]
		Unknown = 0,
		
		[EnumMember]
		Production = 1,
		
		[EnumMember]
		Esig = 2,
		
		[EnumMember]
		Review = 3,
		
		[EnumMember]
		ReviewLevel2 = 4,
		
		[EnumMember]
		ReviewLevel3 = 5
	}
}
