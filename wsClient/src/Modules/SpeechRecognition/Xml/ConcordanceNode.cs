/*
 * Base for every concordance node kind; each subclass fixes the node type and passes the element's
 * text.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    public abstract class ConcordanceNode
    {
        public ConcordanceNode(ConcordanceNodeType type, string value)
        {
            this.Value = value;
            this.NodeType = type;
        }

        public ConcordanceNodeType NodeType { get; set; }

        public string Value { get; set; }
    }
}
