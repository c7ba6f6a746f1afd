/*
 * Typing completion report for a job. Timing, state, position, a URI and two character counts fill
 * parm6 to parm11; all are numbers except the URI.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class TypingCompleteParameters : UpdateDataJobParameters
	{
		[Parameter(6)]
		public int TypingTimeInSeconds { get; set; }
		
		[Parameter(7)]
		public int TypingState { get; set; }

		[Parameter(8)]
		public int CurrentPosition { get; set; }

		[Parameter(9)]
		public string URI { get; set; }

		[Parameter(10)]
		public int TemplateCharacters { get; set; }

		[Parameter(11)]
		public int DocumentCharacters { get; set; }
	}
}
