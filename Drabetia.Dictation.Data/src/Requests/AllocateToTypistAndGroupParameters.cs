/*
 * Job allocation request that reads parm6 to parm8, after the inherited parm1 to parm5.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class AllocateToTypistAndGroupParameters : UpdateDataJobParameters
	{
		[Parameter(6)]
		public int NewTypist { get; set; }

		[Parameter(7)]
		public int TypistGroup { get; set; }

		[Parameter(8)]
		public bool IgnoreChecks { get; set; }
	}
}
