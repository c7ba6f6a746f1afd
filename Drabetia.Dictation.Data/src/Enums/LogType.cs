/*
 * None is zero, so a default LogType is neither Started nor Completed.
 */
namespace Drabetia.Dictation.Data.Enums
{
	public enum LogType : int
	{
		None = 0,
		Started = 1,
		Completed = 2
	}
}
