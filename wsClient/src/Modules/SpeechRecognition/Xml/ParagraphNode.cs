/*
 * Concordance node for an NP element, marking a paragraph break.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal class ParagraphNode : ConcordanceNode
    {
        public ParagraphNode(string value)
            : base(ConcordanceNodeType.Paragraph, value)
        {
        }
    }
}
