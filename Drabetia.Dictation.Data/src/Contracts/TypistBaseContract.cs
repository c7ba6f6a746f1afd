namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;
	
	/// <summary>
	/// A minimal typist reference embedded in DictationContract.
	/// </summary>
	[DataContract]
	public class TypistBaseContract
	{
		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>The id.</value>
		[DataMember]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the first name.
		/// </summary>
		/// <value>The first name.</value>
		[DataMember]
		public string FirstName { get; set; }

		/// <summary>
		/// Gets or sets the last name.
		/// </summary>
		/// <value>The last name.</value>
		[DataMember]
		public string LastName { get; set; }
		
		/// <summary>
		/// Gets or sets the access.
		/// </summary>
		/// <value>The access.</value>
		[DataMember]
		public int? Access { get; set; }

		/// <summary>
		/// Gets or sets the department.
		/// </summary>
		/// <value>The department.</value>
		[DataMember]
		public int Department { get; set; }
	}
}
