/*
 * Concordance node for a NOSPEECH element, keeping its element text.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal class NoSpeechNode : ConcordanceNode
    {
        public NoSpeechNode(string value)
            : base(ConcordanceNodeType.NoSpeech, value)
        {
        }
    }
}
