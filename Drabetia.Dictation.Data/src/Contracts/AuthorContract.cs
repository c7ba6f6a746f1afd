#region Using Directives

using System.Runtime.Serialization;

using Drabetia.Dictation.Data;

#endregion

namespace Drabetia.Dictation.Data.Contracts
{
	/// <summary>
	/// Extends the dictation user with author defaults. Every member is virtual, so subclasses may
	/// override them.
	/// </summary>
	[DataContract]
	public class AuthorContract : DictationUserContract
	{
		#region Statistics

		/// <summary>
		/// Difficulty is a double here, while DictationTypeContract uses float?.
		/// </summary>
		[DataMember]
		public virtual double Difficulty { get; set; }

		/// <summary>
		/// The preferred typist for the Author
		/// </summary>
		[DataMember]
		public virtual int? PreferredTypistId { get; set; }

		/// <summary>
		/// The alternative (last typist) for the Author
		/// </summary>
		[DataMember]
		public virtual int? AlternativeTypistId { get; set; }

		/// <summary>
		/// The job type to be used as the default for the author
		/// </summary>
		[DataMember]
		public virtual int DefaultJobTypeId { get; set; }

		/// <summary>
		/// The job priority to be used as the default for the author
		/// </summary>
		[DataMember]
		public virtual AuthorPriorityContract DefaultJobPriority { get; set; }
		#endregion
		
		/// <summary>
		/// May be null when not supplied. Its contents are defined elsewhere.
		/// </summary>
		[DataMember]
		public virtual AuthorPermissionsContract Permissions { get; set; }

		/// <summary>
		/// May be null when not supplied.
		/// </summary>
		[DataMember]
		public virtual AuthorSettingsContract Settings { get; set; }
	}
}
