/*
 * Dictation priority with High as zero, the default for an unset field.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum DictationPriorityContract
	{
		[EnumMember]
		High = 0,
		[EnumMember]
		Normal = 1
	}
}
