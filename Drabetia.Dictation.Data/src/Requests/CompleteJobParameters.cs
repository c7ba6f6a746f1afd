/*
 * Job completion request; the author id sits in parm7, and parm6 is unused by this class.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class CompleteJobParameters : UpdateDataJobParameters
	{
		[Parameter(7)]
		public int AuthorId { get; set; }
	}
}
