/*
 * Timing and confidence of one recognised word. The parser fills it with an object initializer,
 * using the parameterless constructor. Start and End already include the parser's offset.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    public class WordDefinition
    {
        public WordDefinition()
        {
        }

        public WordDefinition(int id, string value, double start, double end, int confidence)
        {
            Id = id;
            Confidence = confidence;
            Value = value;
            Start = start;
            End = end;
        }

        public int Id { get; set; }
        public int Confidence { get; set; }

        public string Value { get; set; }

        public double Start { get; set; }

        public double End { get; set; }
    }
}
