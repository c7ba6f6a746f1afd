/*
 * Job field edit with type and department in parm6 and parm7, then five user fields and notes in
 * parm8 to parm13. Notes come last here, but in UpdateJobDetailsByTypistParameters they sit before
 * the user fields.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class UpdateJobFieldsParameters : UpdateDataJobParameters
	{
		[Parameter(6)]
		public int JobType { get; set; }

		[Parameter(7)]
		public int Department { get; set; }
		[Parameter(8)]
		public string UserField1 { get; set; }
		[Parameter(9)]
		public string UserField2 { get; set; }
		[Parameter(10)]
		public string UserField3 { get; set; }
		[Parameter(11)]
		public string UserField4 { get; set; }
		[Parameter(12)]
		public string UserField5 { get; set; }
		[Parameter(13)]
		public string Notes { get; set; }
	}
}
