/*
 * Job import request that does not inherit the user fields and numbers its own slots parm1 to
 * parm24.
 */
namespace Drabetia.Dictation.Data.Requests
{
	using System;

	using Drabetia.Dictation.Data.Entities;

	public class ImportJobParameters
	{
		[Parameter(1)]
		public string Author { get; set; }

		[Parameter(2)]
		public int JobType { get; set; }

		[Parameter(3)]
		public JobUploadReason UploadReason { get; set; }

		/// <summary>
		/// bool? has type code Object, so ParameterSerializer writes it through the nullable
		/// converter as True or False, not 1 or 0, and reads it back the same way. A null value
		/// becomes an empty string and is skipped on read.
		/// </summary>
		[Parameter(4)]
		public bool? PriorityJob { get; set; }

		/// <summary>
		/// A null date is written as an empty string, so reading leaves it null.
		/// </summary>
		[Parameter(5)]
		public DateTime? DateCreated { get; set; }

		[Parameter(6)]
		public string SpeechRecognitionUserId { get; set; }

		[Parameter(7)]
		public string SpeechRecognitionContext { get; set; }

		[Parameter(8)]
		public int DefaultAuthorId { get; set; }

		[Parameter(9)]
		public int DefaultJobType { get; set; }
		
		[Parameter(10)]
		public bool? PriorityAuthor { get; set; }
		
		[Parameter(11)]
		public string FileName { get; set; }

		[Parameter(12)]
		public SpeechRecognitionStatus SpeechRecognitionStatus { get; set; }

		[Parameter(13)]
		public string ComputerName { get; set; }

		[Parameter(14)]
		public DateTime? ClientDate { get; set; }

		[Parameter(15)]
		public string KeyField { get; set; }

		[Parameter(16)]
		public string DefaultKeyField { get; set; }

		[Parameter(17)]
		public int FacilityId { get; set; }

		[Parameter(18)]
		public string UserField1 { get; set; }

		[Parameter(19)]
		public string UserField2 { get; set; }

		[Parameter(20)]
		public string UserField3 { get; set; }

		[Parameter(21)]
		public string UserField4 { get; set; }

		[Parameter(22)]
		public string Notes { get; set; }

		[Parameter(23)]
		public string Hidden { get; set; }

		/// <summary>
		/// Plain bool, written as 1 or 0.
		/// </summary>
		[Parameter(24)]
		public bool IsConfidential { get; set; }
	}
}
