/*
 * Full job update request that does not inherit DataProviderParameters. User id and password keep
 * slots 1 and 2, but slot 3 carries the upload reason instead of a user type. Slots parm4 to
 * parm32 each hold one job field.
 */
namespace Drabetia.Dictation.Data.Requests
{
	using System;

	/// <summary>
	/// The values used to update a job
	/// </summary>
	public class UpdateJobParameters
	{
		[Parameter(1)]
		public virtual int UserId { get; set; }

		[Parameter(2)]
		public virtual string Password { get; set; }

		[Parameter(3)]
		public JobUploadReason UploadReason { get; set; }

		[Parameter(4)]
		public string FileName { get; set; }

		[Parameter(5)]
		public string AuthorReference { get; set; }

		[Parameter(6)]
		public int JobNumber { get; set; }

		[Parameter(7)]
		public string ComputerName { get; set; }

		[Parameter(8)]
		public int Department { get; set; }

		[Parameter(9)]
		public int JobType { get; set; }

		[Parameter(10)]
		public int Author { get; set; }

		/// <summary>
		/// Priority, SpeechRecognitionStatus and PreviousStatus are enums and travel as numbers.
		/// </summary>
		[Parameter(11)]
		public Entities.JobPriority Priority { get; set; }

		/// <summary>
		/// Bools travel as 1 or 0, and any nonzero integer reads back as true.
		/// </summary>
		[Parameter(12)]
		public bool PreTypeReviewRequired { get; set; }

		[Parameter(13)]
		public bool PostTypeReviewRequired { get; set; }

		[Parameter(14)]
		public string UserField1 { get; set; }

		[Parameter(15)]
		public string UserField2 { get; set; }

		[Parameter(16)]
		public string UserField3 { get; set; }

		[Parameter(17)]
		public string UserField4 { get; set; }

		[Parameter(18)]
		public string UserField5 { get; set; }

		[Parameter(19)]
		public string Notes { get; set; }

		[Parameter(20)]
		public bool ReviewComplete { get; set; }

		/// <summary>
		/// Null dates are sent as empty strings and read back as null.
		/// </summary>
		[Parameter(21)]
		public DateTime? DateCreated { get; set; }

		[Parameter(22)]
		public DateTime? DateClosed { get; set; }

		[Parameter(23)]
		public DateTime? ClientDate { get; set; }

		[Parameter(24)]
		public Entities.SpeechRecognitionStatus SpeechRecognitionStatus { get; set; }

		[Parameter(25)]
		public string SpeechRecognitionContext { get; set; }

		[Parameter(26)]
		public string SpeechRecognitionUserId { get; set; }

		[Parameter(27)]
		public Entities.JobStatus PreviousStatus { get; set; }

		/// <summary>
		/// Same slot number as FileUploadFlag in JobUploadParameters.
		/// </summary>
		[Parameter(28)]
		public int FileUploadFlag { get; set; }

		/// <summary>
		/// A string, unlike the int typist ids in the allocation requests.
		/// </summary>
		[Parameter(29)]
		public string TypistOrGroupId { get; set; }

		[Parameter(30)]
		public int RequiredBy { get; set; }

		[Parameter(31)]
		public string Hidden { get; set; }

		[Parameter(32)]
		public string SpeechKitGuid { get; set; }
	}
}
