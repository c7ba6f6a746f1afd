/*
 * Speech recognition engine choice; None, zero, is the unset default.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public enum SpeechRecognitionTypeContract
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		Wsr = 1,
		[EnumMember]
		Dragon = 2
	}
}
