using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Drabetia.Dictation.Data.Contracts
{
	/// <summary>
	/// A lookup request. PatientId is a public field, not a property, and DataMember serializes
	/// fields just the same.
	/// </summary>
	[DataContract]
	public class GetPatientByIdContract : SiteSpecificContract
	{
		/// <summary>
		/// Gets or sets the patient id.
		/// </summary>
		/// <value>The patient id.</value>
		[DataMember]
		public string PatientId;
	}

	/// <summary>
	/// Inherits PatientId, so a request carries both ids.
	/// </summary>
	[DataContract]
	public class GetVisitByVisitIdAndPatientIdContract : GetPatientByIdContract
	{
		/// <summary>
		/// Gets or sets the visit id.
		/// </summary>
		/// <value>The visit id.</value>
		[DataMember]
		public string VisitId { get; set; }
	}

	/// <summary>
	/// Carries the same two ids as GetVisitByVisitIdAndPatientIdContract but does not derive from
	/// GetPatientByIdContract.
	/// </summary>
	[DataContract]
	public class GetVisitByVisitIdContract : SiteSpecificContract
	{
		/// <summary>
		/// Gets or sets the visit id.
		/// </summary>
		/// <value>The visit id.</value>
		[DataMember]
		public string VisitId { get; set; }

		/// <summary>
		/// Gets or sets the person id.
		/// </summary>
		/// <value>The person id.</value>
		[DataMember]
		public string PatientId { get; set; }
	}
}
