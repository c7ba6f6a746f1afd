/*
 * Data request for one job, whose number rides in parm6.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class GetDataJobParameters : GetDataParameters
	{
		[Parameter(6)]
		public virtual int JobNumber { get; set; }
	}
}
