/*
 * Typist manager scope: none, group or facility; None is the zero default.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum TypistManagerTypeContract
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		GroupManager = 1,
		[EnumMember]
		FacilityManager = 2
	}
}
