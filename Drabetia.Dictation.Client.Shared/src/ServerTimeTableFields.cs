/*
 * Holds one key constant whose value differs in casing from its identifier.
 */
namespace DrabeTia.Client
{
	public class ServerTimeTableFields
	{
		public const string timeZoneOffset="TimeZoneOffset";
	}
}
