/*
 * Allocation request that adds parm6 to parm8 after the inherited slots; both flags travel as 1 or
 * 0.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class AllocateToTypistParameters : UpdateDataJobParameters
	{
		[Parameter(6)]
		public int NewTypist { get; set; }

		[Parameter(7)]
		public bool IgnoreChecks { get; set; }

		[Parameter(8)]
		public bool IsRetypeRequest { get; set; }
	}
}
