/*
 * Logon outcomes with fixed explicit values, Ok 0 to Cancel 3.
 */
namespace Drabetia.Dictation.Client.Client2
{
	public enum LogonStatus
	{
		Ok = 0,
		Retry = 1,
		LockedOut = 2,
		Cancel = 3
	}
}
