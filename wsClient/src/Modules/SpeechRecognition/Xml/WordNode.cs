/*
 * Concordance node for a REF element, copying timing and confidence from its word definition. With
 * no definition found, these stay 0.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal class WordNode : ConcordanceNode
    {
        public int Id { get; private set; }
        public WordNode(int id, string value, WordDefinition word)
            : base(ConcordanceNodeType.Word, value)
        {
            Id = id;
            if (word == null)
                return;

            Start = word.Start;
            End = word.End;
            Confidence = word.Confidence;
        }

        public int Confidence { get; set; }

        public double End { get; set; }

        public double Start { get; set; }
    }
}
