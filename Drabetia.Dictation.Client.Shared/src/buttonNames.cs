/*
 * Holds seven button name constants whose values are capitalised words such as "Play", not their
 * BTN_-prefixed identifiers.
 */
namespace DrabeTia.Client
{
	public class buttonNames
	{
		// buttons.
		public const string BTN_FORWARD="Forward";
		public const string BTN_PAUSE="Pause";
		public const string BTN_PLAY="Play";
		public const string BTN_RECORD="Record";
		public const string BTN_RESUME="Resume";
		public const string BTN_REWIND="Rewind";
		public const string BTN_STOP="Stop";
	}
}
