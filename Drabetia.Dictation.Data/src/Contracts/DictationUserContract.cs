#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace Drabetia.Dictation.Data.Contracts
{
	/// <summary>
	/// Data Transfer Object to the UserProfile database table.
	/// </summary>
	[DataContract]
	public class DictationUserContract
	{
		/// <summary>
		/// Author Properties
		/// </summary>
		#region Demographics

		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>The id.</value>
		[DataMember]
		public virtual int Id { get; set; }

		/// <summary>
		/// Gets or sets the author user name.
		/// </summary>
		/// <value>The user name.</value>
		[DataMember]
		public virtual string UserName { get; set; }

		/// <summary>
		/// Gets or sets the type of the user.
		/// </summary>
		/// <value>The type of the user.</value>
		[DataMember]
		public virtual UserTypeContract UserType { get; set; }

		/// <summary>
		/// Gets or sets the department id.
		/// </summary>
		/// <value>The department id.</value>
		[DataMember]
		public virtual int DepartmentId { get; set; }

		/// <summary>
		/// Site Id
		/// </summary>
		[DataMember]
		public virtual int FacilityId { get; set; }

		/// <summary>
		/// Site Name
		/// </summary>
		[DataMember]
		public virtual string FacilityName { get; set; }

		/// <summary>
		/// The author's email address
		/// </summary>
		[DataMember]
		public virtual string EmailAddress { get; set; }

		/// <summary>
		/// NT user name of the current logged in user.
		/// </summary>
		[DataMember]
		public virtual string NTUser { get; set; }

		#endregion

		/// <summary>
		/// Reports a state. It is a plain flag carried over the wire.
		/// </summary>
		[DataMember]
		public virtual bool IsLoggedOn { get; set; }

		/// <summary>
		/// Gets or sets the last access date.
		/// </summary>
		/// <value>The last access date.</value>
		[DataMember]
		public virtual DateTime? LastAccessDate { get; set; }

		/// <summary>
		/// Gets or sets the salutation.
		/// </summary>
		/// <value>The salutation.</value>
		[DataMember]
		public virtual string Salutation { get; set; }

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>The title.</value>
		[DataMember]
		public virtual string Title { get; set; }

		/// <summary>
		/// There is no length limit here, unlike SiteDoctorContract's 30-character name fields.
		/// </summary>
		[DataMember]
		public virtual string FirstName { get; set; }

		/// <summary>
		/// There is no length limit here either.
		/// </summary>
		[DataMember]
		public virtual string LastName { get; set; }

		/// <summary>
		/// The phone members are free text with no format check.
		/// </summary>
		[DataMember]
		public virtual string WorkPhone { get; set; }

		/// <summary>
		/// Free text, as above.
		/// </summary>
		[DataMember]
		public virtual string Mobile { get; set; }

		/// <summary>
		/// Free text, as above.
		/// </summary>
		[DataMember]
		public virtual string Fax { get; set; }

		/// <summary>
		/// Free text, as above.
		/// </summary>
		[DataMember]
		public virtual string Pager { get; set; }

		/// <summary>
		/// Free text, with no limit.
		/// </summary>
		[DataMember]
		public virtual string Notes { get; set; }

		/// <summary>
		/// Null means no mailbox is assigned.
		/// </summary>
		[DataMember]
		public virtual int? Mailbox { get; set; }

		/// <summary>
		/// Free text, with no limit.
		/// </summary>
		[DataMember]
		public virtual string Language { get; set; }
	}
}
