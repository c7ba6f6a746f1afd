/*
 * Sign-in request. ClientVersion and LoggedOnComputer ride in parm6 and parm7. The other members
 * here have no Parameter number, so they move only through data contract serialization.
 */
namespace Drabetia.Dictation.Data.Requests
{
	using System.Runtime.Serialization;

	[DataContract]
	public class AuthenticateParameters : GetDataParameters
	{
		[DataMember]
		[Parameter(6)]
		public string ClientVersion { get; set; }

		[DataMember]
		[Parameter(7)]
		public string LoggedOnComputer { get; set; }

		[DataMember]
		public bool LogUserIn { get; set; }

		[DataMember]
		public string UserName { get; set; }

		/// <summary>
		/// A UserId of 0 counts as single sign-on; 0 is also the int default when parm1 is absent.
		/// </summary>
		public bool IsUsingSingleSignOn { get { return UserId == 0; } }

		[DataMember]
		public int FacilityId { get; set; }

		[DataMember]
		public bool IsUsingImporterSignOn { get; set; }
		[DataMember]
		public int DefaultImporterAuthorId { get; set; }
	}
}
