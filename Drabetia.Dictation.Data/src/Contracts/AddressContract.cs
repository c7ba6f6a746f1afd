namespace Drabetia.Dictation.Data.Contracts
{
	using System.ComponentModel.DataAnnotations;

	using System.Runtime.Serialization;

	/// <summary>
	/// The StringLength limits are DataAnnotations metadata. DataContractSerializer ignores them,
	/// so they only take effect where a validator runs over the object.
	/// </summary>
	[DataContract]
	public class AddressContract : IAddressContract
	{
		/// <summary>
		/// A non-nullable int, so an omitted value reads as 0.
		/// </summary>
		[DataMember]
		public int AddressTypeId { get; set; }

		/// <summary>
		/// Gets or sets the parent id.
		/// </summary>
		/// <value>The parent id.</value>
		[DataMember]
		[StringLength(24)]
		public string ParentId { get; set; }

		/// <summary>
		/// Gets or sets the first line of the address.
		/// </summary>
		/// <value>The first line of the address.</value>
		[DataMember]
		[StringLength(60)]
		public string AddressLine1 { get; set; }

		/// <summary>
		/// Gets or sets the second line of the address.
		/// </summary>
		/// <value>The second line of the address.</value>
		[DataMember]
		[StringLength(60)]
		public string AddressLine2 { get; set; }

		/// <summary>
		/// Gets or sets the third line of the address.
		/// </summary>
		/// <value>The third line of the address.</value>
		[DataMember]
		[StringLength(60)]
		public string AddressLine3 { get; set; }

		/// <summary>
		/// Gets or sets the fourth line of the address.
		/// </summary>
		/// <value>The fourth line of the address.</value>
		[DataMember]
		[StringLength(60)]
		public string AddressLine4 { get; set; }

		/// <summary>
		/// Gets or sets the city.
		/// </summary>
		/// <value>The city.</value>
		[DataMember]
		[StringLength(30)]
		public string City { get; set; }

		/// <summary>
		/// Gets or sets the state.
		/// </summary>
		/// <value>The state.</value>
		[DataMember]
		[StringLength(30)]
		public string State { get; set; }

		/// <summary>
		/// Gets or sets the zipcode.
		/// </summary>
		/// <value>The zipcode.</value>
		[DataMember]
		[StringLength(9)]
		public string Zip { get; set; }

		/// <summary>
		/// Gets or sets the phone number.
		/// </summary>
		/// <value>The phone number.</value>
		[DataMember]
		[StringLength(15)]
		public string PhoneNumber { get; set; }

		/// <summary>
		/// Gets or sets the phone extension amount.
		/// </summary>
		/// <value>The phone extension amount.</value>
		[DataMember]
		[StringLength(6)]
		public string PhoneExtension { get; set; }

		/// <summary>
		/// Gets or sets the fax number.
		/// </summary>
		/// <value>The fax number.</value>
		[DataMember]
		[StringLength(20)]
		public string FaxNumber { get; set; }

		/// <summary>
		/// Gets or sets the distribution type.
		/// </summary>
		/// <value>The distribution type.</value>
		[DataMember]
		public DistributionTypeContract? DistributionType { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [is local address].
		/// </summary>
		/// <value><c>true</c> if [is local address]; otherwise, <c>false</c>.</value>
		[DataMember]
		public bool? IsLocalAddress { get; set; }

        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        /// <value>The phone number.</value>
        [DataMember]
        [StringLength(20)]
        public string HomePhone { get; set; }
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        [DataMember]
        [StringLength(255)]
        public string Email { get; set; }
	}
}
