/*
 * Document class, Visit or Order; Visit, being zero, is the unset default.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum DocumentClassContract
	{
		[EnumMember]
		Visit = 0,
		[EnumMember]
		Order = 1
	}
}
