/*
 * Typist job download request, laid out slot for slot like GetJobParameters in parm4 to parm6.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class TypistGetJobParameters : DataProviderParameters
	{
		/// <summary>
		/// Download reason.
		/// </summary>
		[Parameter(4)]
		public JobDownloadReason DownloadReason { get; set; }

		[Parameter(5)]
		public int JobNumber { get; set; }

		[Parameter(6)]
		public DataFormat DataFormat { get; set; }
	}
}
