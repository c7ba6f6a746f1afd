/*
 * Version check request; the version string rides in parm5.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class CheckVersionParameters : UpdateDataParameters
	{
		[Parameter(5)]
		public string Version { get; set; }
	}
}
