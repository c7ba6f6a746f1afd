/*
 * Concordance node for an NL element, keeping its text as newlines.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal class NewlineNode : ConcordanceNode
    {
        public NewlineNode(string value)
            : base(ConcordanceNodeType.Newlines, value)
        {
        }
    }
}
