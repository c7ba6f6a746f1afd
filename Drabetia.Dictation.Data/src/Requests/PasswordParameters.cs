/*
 * Password change request; the new password rides in parm5.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class PasswordParameters : UpdateDataParameters
	{
		[Parameter(5)]
		public string NewPassword { get; set; }
	}
}
