namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	/// <summary>
	/// The Gender Contract
	/// </summary>
	[DataContractAttribute]
	public enum GenderContract
	{
		/// <summary>
		/// the unknown
		/// </summary>
		[EnumMember]
		Unknown = 0,

		/// <summary>
		/// the male
		/// </summary>
		[EnumMember]
		Male = 1,

		/// <summary>
		/// the female
		/// </summary>
		[EnumMember]
		Female = 2
	}
}
