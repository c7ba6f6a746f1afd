/*
 * Typist activity log entry in parm5 to parm11. EventType is a single char, and both dates are
 * non-nullable, so a date that was not sent reads back as DateTime.MinValue.
 */
namespace Drabetia.Dictation.Data.Requests
{
	using System;

	public class TypistLogParameters : UpdateDataParameters
	{
		[Parameter(5)]
		public DateTime EventDate { get; set; }

		[Parameter(6)]
		public char EventType { get; set; }

		[Parameter(7)]
		public int InactivitySeconds { get; set; }

		[Parameter(8)]
		public int BreakSeconds { get; set; }

		[Parameter(9)]
		public int JobNumber { get; set; }

		[Parameter(10)]
		public int TypingTime { get; set; }

		[Parameter(11)]
		public DateTime ClientDate { get; set; }
	}
}
