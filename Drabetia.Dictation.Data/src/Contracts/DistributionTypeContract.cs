namespace Drabetia.Dictation.Data.Contracts
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// The Distribution Type Contract
	/// </summary>
	[DataContractAttribute]
	[Flags]
	public enum DistributionTypeContract
	{
		/// <summary>
		/// the print
		/// </summary>
		[EnumMember]
		Print = 1,

		/// <summary>
		/// the transfer
		/// </summary>
		[EnumMember]
		Transfer = 2,

		/// <summary>
		/// the email
		/// </summary>
		[EnumMember]
		Email = 4,

		/// <summary>
		/// the fax
		/// </summary>
		[EnumMember]
		Fax = 8,

		/// <summary>
		/// the secure email
		/// </summary>
		[EnumMember]
		SecureEmail = 16,

		/// <summary>
		/// the physicians preference
		/// </summary>
		[EnumMember]
		PhysiciansPreference = 32
	}
}
