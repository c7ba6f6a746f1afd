/*
 * Defines string constants for department record fields, each equal to its own identifier.
 */
namespace DrabeTia.Client
{
	public class DeptTableFields
	{
		public const string D_DESC="D_DESC";
		public const string D_ID="D_ID";
	}
}
