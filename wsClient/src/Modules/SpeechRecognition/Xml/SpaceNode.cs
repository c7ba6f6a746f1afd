/*
 * Concordance node for an SPC element, holding its spaces.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal class SpaceNode : ConcordanceNode
    {
        public SpaceNode(string value)
            : base(ConcordanceNodeType.Spaces, value)
        {
        }
    }
}
