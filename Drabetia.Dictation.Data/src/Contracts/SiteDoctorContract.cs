using System.Collections.Generic;

using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Drabetia.Dictation.Data.Contracts
{
	/// <summary>
	/// A site doctor. Several fields are length-limited, and Addresses may be null.
	/// </summary>
	[DataContract]
	public class SiteDoctorContract : SiteSpecificContract, IPersonNameContract
	{
		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>The id.</value>
		[DataMember]
		[StringLength(21)]
		public virtual string Id { get; set; }

		/// <summary>
		/// Gets or sets the addresses.
		/// </summary>
		/// <value>The addresses.</value>
		[DataMember]
		public IList<AddressContract> Addresses { get; set; }

		/// <summary>
		/// Gets or sets the license number.
		/// </summary>
		/// <value>The license number.</value>
		[DataMember]
		[StringLength(24)]
		public virtual string LicenseNumber { get; set; }

		/// <summary>
		/// Gets or sets the name of the first.
		/// </summary>
		/// <value>The name of the first.</value>
		[DataMember]
		[StringLength(30)]
		public virtual string FirstName { get; set; }

		/// <summary>
		/// Gets or sets the name of the middle.
		/// </summary>
		/// <value>The name of the middle.</value>
		[DataMember]
		[StringLength(30)]
		public virtual string MiddleName { get; set; }

		/// <summary>
		/// Gets or sets the name of the last.
		/// </summary>
		/// <value>The name of the last.</value>
		[DataMember]
		[StringLength(30)]
		public virtual string LastName { get; set; }

		/// <summary>
		/// Gets or sets the speciality.
		/// </summary>
		/// <value>The speciality.</value>
		[DataMember]
		public virtual string Specialty { get; set; }

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>The title.</value>
		[DataMember]
		[StringLength(60)]
		public virtual string Title { get; set; }

		/// <summary>
		/// Gets or sets the prefix.
		/// </summary>
		/// <value>The prefix.</value>
		[DataMember]
		[StringLength(20)]
		public virtual string Prefix { get; set; }

		/// <summary>
		/// Gets or sets the suffix.
		/// </summary>
		/// <value>The suffix.</value>
		[DataMember]
		[StringLength(20)]
		public virtual string Suffix { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance can electronically sign.
		/// </summary>
		/// <value><c>true</c> if this instance can sign electronically; otherwise, <c>false</c>.</value>
		[DataMember]
		public virtual bool CanElectronicallySign { get; set; }

		/// <summary>
		/// Gets or sets the electronic signature priority.
		/// </summary>
		/// <value>The electronic signature priority.</value>
		[DataMember]
		public virtual int ElectronicSignaturePriority { get; set; }

		/// <summary>
		/// Gets or sets the external id.
		/// </summary>
		/// <value>The external id.</value>
		[DataMember]
		[StringLength(21)]
		public virtual string ExternalId { get; set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether this instance is active.
		/// </summary>
		/// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
		[DataMember]
		public virtual bool IsActive { get; set; }

		/// <summary>
		/// Gets or sets the HL7 last update type.
		/// </summary>
		/// <value>The HL7 last update type.</value>
		[DataMember]
		[StringLength(3)]
		public virtual string Hl7LastUpdateType { get; set; }
	}
}
