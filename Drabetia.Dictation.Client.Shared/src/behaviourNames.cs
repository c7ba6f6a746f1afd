/*
 * Holds three capitalised word constants; unlike the field key classes, the values differ from
 * their identifiers.
 */
namespace DrabeTia.Client
{
	public class behaviourNames
	{
		// behaviour column values.
		public const string BEHAV_MOMENTARY = "Momentary";
		public const string BEHAV_TOGGLE = "Toggle";
		public const string BEHAV_TRIGGER = "Trigger";
	}
}
