/*
 * Licence request; the requested licence function rides in parm5.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class LicenseParameters : UpdateDataParameters
	{
		[Parameter(5)]
		public LicenseRequest LicenseFunction { get; set; }
	}
}
