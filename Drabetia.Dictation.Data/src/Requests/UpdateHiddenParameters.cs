/*
 * Job update that carries one string, Hidden, in parm6.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class UpdateHiddenParameters : UpdateDataJobParameters
	{
		[Parameter(6)]
		public string Hidden { get; set; }
	}
}
