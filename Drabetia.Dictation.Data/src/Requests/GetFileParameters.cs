/*
 * File download request built directly on the user fields, with reason, file names and two flags
 * in parm4 to parm8.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class GetFileParameters : DataProviderParameters
	{
		[Parameter(4)]
		public JobDownloadReason JobDownloadReason { get; set; }

		[Parameter(5)]
		public string SourceFileName { get; set; }

		[Parameter(6)]
		public string DestinationFileName { get; set; }
		
		[Parameter(7)]
		public bool Parameter7 { get; set; }

		[Parameter(8)]
		public bool FirstTimeScriptsUser { get; set; }
	}
}
