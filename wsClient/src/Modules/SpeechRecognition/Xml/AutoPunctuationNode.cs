/*
 * Concordance node for an AP element, holding its text as auto-punctuation.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal class AutoPunctuationNode : ConcordanceNode
    {
        public AutoPunctuationNode(string value)
            : base(ConcordanceNodeType.AutoPunctuation, value)
        {
        }
    }
}
