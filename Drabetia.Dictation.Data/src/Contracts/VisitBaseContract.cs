using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Drabetia.Dictation.Data.Contracts
{
	/// <summary>
	/// The base of a visit. Id is a string of up to 30 characters, and both dates are optional.
	/// </summary>
	[DataContract]
	public class VisitBaseContract: SiteSpecificContract
	{
		/// <summary>
		/// Gets or sets the client ID.
		/// </summary>
		/// <value>The client ID.</value>
		[StringLength(30)]
		[DataMember]
		public virtual string Id { get; set; }

		/// <summary>
		/// Gets or sets the date admitted or the time the patient checked in to the site.
		/// </summary>
		/// <value>The date admitted.</value>
		[DataMember]
		public virtual DateTime? DateAdmitted { get; set; }

		/// <summary>
		/// Gets or sets the service date or the primary time the actual encounter occurred.
		/// Could be the admission date or time, exam date or time, or some other significant time in the visit.
		/// </summary>
		/// <value>The service date.</value>
		[DataMember]
		public virtual DateTime? ServiceDate { get; set; }

	}
}
