/*
 * Update request for one job; its subclasses number their own slots from parm6 onward.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class UpdateDataJobParameters : UpdateDataParameters
	{
		[Parameter(5)]
		public int JobNumber { get; set; }
	}
}
