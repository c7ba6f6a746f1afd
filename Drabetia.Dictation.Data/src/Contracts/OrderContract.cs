using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Drabetia.Dictation.Data.Contracts
{
	/// <summary>
	/// Identifies an order by group, order and visit, all as strings scoped to a site. None of
	/// these ids has a length limit.
	/// </summary>
	[DataContract]
	public class OrderBaseContract: SiteSpecificContract
	{
		/// <summary>
		/// Gets or sets the group id.
		/// </summary>
		/// <value>The group id.</value>
		[DataMember]
		public virtual string GroupId { get; set; }

		/// <summary>
		/// Gets or sets the order id.
		/// </summary>
		/// <value>The order id.</value>
		[DataMember]
		public virtual string OrderId { get; set; }

		/// <summary>
		/// Gets or sets the visit id.
		/// </summary>
		/// <value>The visit id.</value>
		[DataMember]
		public virtual string VisitId { get; set; }

	}

	/// <summary>
	/// A full order record. Every member is virtual and nullable or a reference, so any member may
	/// be absent.
	/// </summary>
	[DataContract]
	public class OrderContract: OrderBaseContract
	{
		/// <summary>
		/// Null means no exam date is known.
		/// </summary>
		[DataMember]
		public virtual DateTime? ExamDate { get; set; }

		/// <summary>
		/// Gets or sets the service identifier.
		/// </summary>
		/// <value>The service identifier.</value>
		[DataMember]
		public virtual string ServiceId { get; set; }

		/// <summary>
		/// Gets or sets the ordering doctor.
		/// </summary>
		/// <value>The ordering doctor.</value>
		[DataMember]
		public virtual SiteDoctorContract OrderingSiteDoctor { get; set; }

		/// <summary>
		/// Gets or sets the reason.
		/// </summary>
		/// <value>The reason.</value>
		[DataMember]
		public virtual string Reason { get; set; }

		/// <summary>
		/// Gets or sets the name of the universal service text.
		/// </summary>
		/// <value>The name of the universal service text.</value>
		[DataMember]
		public virtual string UniversalServiceText { get; set; }

		/// <summary>
		/// Gets or sets the request date.
		/// </summary>
		/// <value>The request date.</value>
		[DataMember]
		public virtual DateTime? RequestDate { get; set; }

		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>The status.</value>
		[DataMember]
		public virtual string Status { get; set; }
		
		/// <summary>
		/// Gets or sets the order flag.
		/// </summary>
		/// <value>The order flag.</value>
		[DataMember]
		public virtual string OrderFlag { get; set; }
		
		/// <summary>
		/// Gets or sets the last update.
		/// </summary>
		/// <value>The last update.</value>
		[DataMember]
		public virtual DateTime? LastUpdate { get; set; }

	}
}
