/*
 * Review completion request; the flag travels as 1 or 0 in parm6.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class ReviewCompleteParameters : UpdateDataJobParameters
	{
		[Parameter(6)]
		public bool IsJobReviewComplete { get; set; }
		
		[Parameter(7)]
		public int PreviousStatus { get; set; }
	}
}
