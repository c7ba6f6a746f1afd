/*
 * Concordance node for a TAB element, holding its tabs.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal class TabNode : ConcordanceNode
    {
        public TabNode(string value)
            : base(ConcordanceNodeType.Tabs, value)
        {
        }
    }
}
