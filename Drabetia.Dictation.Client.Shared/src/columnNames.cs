/*
 * Holds three column name constants whose values are capitalised words.
 */
namespace DrabeTia.Client
{
	public class columnNames
	{
		// action
		public const string COL_ACTION = "Action";
		public const string COL_BEHAVIOUR = "Behaviour";
		public const string COL_BUTTON = "Button";
	}
}
