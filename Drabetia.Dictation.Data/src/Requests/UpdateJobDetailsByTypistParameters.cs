/*
 * Typist edit of a job's type, department, priority, target offset, notes and five user fields, in
 * parm6 to parm15.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class UpdateJobDetailsByTypistParameters : UpdateDataJobParameters
	{
		[Parameter(6)]
		public int JobType { get; set; }

		[Parameter(7)]
		public int Department { get; set; }

		/// <summary>
		/// Priority here is a plain int, not the JobPriority enum used by UpdateJobParameters.
		/// </summary>
		[Parameter(8)]
		public int Priority { get; set; }

		[Parameter(9)]
		public int TargetDateMinsAfterReadyDate { get; set; }

		[Parameter(10)]
		public string Notes { get; set; }
		[Parameter(11)]
		public string UserField1 { get; set; }
		[Parameter(12)]
		public string UserField2 { get; set; }
		[Parameter(13)]
		public string UserField3 { get; set; }
		[Parameter(14)]
		public string UserField4 { get; set; }
		[Parameter(15)]
		public string UserField5 { get; set; }
	}
}
