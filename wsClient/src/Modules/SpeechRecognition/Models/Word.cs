/*
 * Holds one recognized token with its utterance and id, float start and end times, and an integer
 * confidence.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Models
{
    public class Word
    {
        public int Utterance { get; set; }
        public int Id { get; set; }
        public float Start { get; set; }
        public float End { get; set; }
        public int Confidence { get; set; }
        public string Token { get; set; }
    }
}
