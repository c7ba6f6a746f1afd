namespace Drabetia.Dictation.Data.Requests
{
	/// <summary>
	/// Upload request with its own user fields and sparse slot numbers. Filename and FacilityId
	/// share slots 11 and 17 with ImportJobParameters, and FileUploadFlag shares slot 28 with
	/// UpdateJobParameters.
	/// </summary>
	public class JobUploadParameters
	{
		[Parameter(1)]
		public virtual int UserId { get; set; }

		[Parameter(2)]
		public virtual string Password { get; set; }

		[Parameter(3)]
		public JobUploadReason UploadReason { get; set; }

		[Parameter(8)]
		public virtual string DefaultLogonId { get; set; }

		[Parameter(11)]
		public virtual string Filename { get; set; }

		[Parameter(17)]
		public virtual int FacilityId { get; set; }

		[Parameter(28)]
		public int FileUploadFlag { get; set; }
	}
}
