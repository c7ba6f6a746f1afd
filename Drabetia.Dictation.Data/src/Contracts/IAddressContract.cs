namespace Drabetia.Dictation.Data.Contracts
{
	/// <summary>
	/// The i address contract.
	/// </summary>
	public interface IAddressContract
	{
		/// <summary>
		/// Gets or sets the address type id.
		/// </summary>
		int AddressTypeId { get; set; }

		/// <summary>
		/// Gets or sets the parent id.
		/// </summary>
		string ParentId { get; set; }

		/// <summary>
		/// Gets or sets the address line 1.
		/// </summary>
		string AddressLine1 { get; set; }

		/// <summary>
		/// Gets or sets the address line 2.
		/// </summary>
		string AddressLine2 { get; set; }

		/// <summary>
		/// Gets or sets the address line 3.
		/// </summary>
		string AddressLine3 { get; set; }

		/// <summary>
		/// Gets or sets the address line 4.
		/// </summary>
		string AddressLine4 { get; set; }

		/// <summary>
		/// Gets or sets the city.
		/// </summary>
		string City { get; set; }

		/// <summary>
		/// Gets or sets the state.
		/// </summary>
		string State { get; set; }

		/// <summary>
		/// Gets or sets the zip.
		/// </summary>
		string Zip { get; set; }

		/// <summary>
		/// Gets or sets the phone number.
		/// </summary>
		string PhoneNumber { get; set; }

		/// <summary>
		/// Gets or sets the phone extension.
		/// </summary>
		string PhoneExtension { get; set; }

		/// <summary>
		/// Gets or sets the fax number.
		/// </summary>
		string FaxNumber { get; set; }

		/// <summary>
		/// Gets or sets the distribution type.
		/// </summary>
		DistributionTypeContract? DistributionType { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether is local address.
		/// </summary>
		bool? IsLocalAddress { get; set; }

		/// <summary>
		/// Gets or sets the home phone.
		/// </summary>
		string HomePhone { get; set; }

		/// <summary>
		/// Gets or sets the email.
		/// </summary>
		string Email { get; set; }
	}
}
