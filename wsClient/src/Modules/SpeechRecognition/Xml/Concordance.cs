/*
 * Parsed result: rendering nodes in document order plus word definitions keyed by word id.
 */
using System.Collections.Generic;
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    public class Concordance
    {
        public IList<ConcordanceNode> Nodes { get; set; }

        public Dictionary<int, WordDefinition> Words { get; set; }
    }
}
