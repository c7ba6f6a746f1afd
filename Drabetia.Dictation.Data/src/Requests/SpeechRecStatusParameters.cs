/*
 * Speech recognition status update naming a file and a job, with the status enum sent as its
 * number.
 */
namespace Drabetia.Dictation.Data.Requests
{
	using Drabetia.Dictation.Data.Entities;

	public class SpeechRecStatusParameters : UpdateDataParameters
	{
		[Parameter(5)]
		public string SMFileName { get; set; }

		[Parameter(6)]
		public int JobNumber { get; set; }

		[Parameter(7)]
		public SpeechRecognitionStatus SpeechRecognitionStatus { get; set; }
	}
}
