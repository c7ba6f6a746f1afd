namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;
	using System.ComponentModel.DataAnnotations;
    
	/// <summary>
	/// Describes one configurable user field. Name is limited to 20 characters and Mask to 256,
	/// though these limits only apply where a validator runs.
	/// </summary>
	[DataContract]
	public class UserFieldContract
	{
		/// <summary>
		/// Gets or sets the type of the user field.
		/// </summary>
		/// <value>The type of the user field.</value>
		[DataMember]
		public UserFieldTypeContract Type { get; set; }

		/// <summary>
		/// Gets or sets the name of the user field.
		/// </summary>
		/// <value>The name of the usre field.</value>
		[DataMember]
		[StringLength(20)]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the length of the fields.
		/// </summary>
		/// <value>The length of the fields.</value>
		[DataMember]
		public int? Length { get; set; }

		/// <summary>
		/// Gets or sets the mask for the field.
		/// </summary>
		/// <value>The mask for the field.</value>
		[DataMember]
		[StringLength(256)]
		public string Mask { get; set; }
	}
}
