namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	/// <summary>
	/// The Audio Format Contract
	/// </summary>
	[DataContractAttribute]
	public enum AudioFormatContract
	{
		/// <summary>
		/// the none
		/// </summary>
		[EnumMember]
		None = 0,

		/// <summary>
		/// the vox8 k
		/// </summary>
		[EnumMember]
		Vox8K = 1,

		/// <summary>
		/// the gsm8 k
		/// </summary>
		[EnumMember]
		Gsm8K = 2,

		/// <summary>
		/// the gsm11 k
		/// </summary>
		[EnumMember]
		Gsm11K = 3,

		/// <summary>
		/// the gsm22 k
		/// </summary>
		[EnumMember]
		Gsm22K = 4,

		/// <summary>
		/// the speex low
		/// </summary>
		[EnumMember]
		SpeexLow = 5,

		/// <summary>
		/// the speex medium
		/// </summary>
		[EnumMember]
		SpeexMedium = 6,

		/// <summary>
		/// the speex high
		/// </summary>
		[EnumMember]
		SpeexHigh = 7
	}
}
