/*
 * Job download request; parm4 to parm6 hold reason, job number and data format, with no
 * constructor default for the format.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class GetJobParameters : DataProviderParameters
	{
		[Parameter(4)]
		public JobDownloadReason DownloadReason { get; set; }

		[Parameter(5)]
		public int JobNumber { get; set; }

		[Parameter(6)]
		public DataFormat DataFormat { get; set; }
	}
}
