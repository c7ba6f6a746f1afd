/*
 * Turns recognition XML into a Concordance. The WRD elements under each UTT become word
 * definitions keyed by Id, with times shifted by offset. For example, a Start of 1.5 with offset
 * 10 becomes 11.5. The child elements of each RENDERING are then mapped to nodes by NodeSelector.
 * Duplicate word ids make ToDictionary throw. A missing Id, Start, End or C attribute makes its
 * numeric cast throw.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    public class ConcordanceParser
    {
        public Concordance Parse(string xml, double offset)
        {
            var concordance = new Concordance();
            var doc = XDocument.Parse(xml, LoadOptions.PreserveWhitespace | LoadOptions.SetLineInfo);
            concordance.Words = doc.Descendants("UTT").SelectMany(utterance => utterance.Descendants("WRD"), (utterance, word) => new WordDefinition
            {
                Id = (int)word.Attribute("Id"),
                Start = (double)word.Attribute("Start") + offset,
                End = (double)word.Attribute("End") + offset,
                Confidence = (int)word.Attribute("C"),
                Value = (string)word.Attribute("SRT")
            }).ToDictionary(x => x.Id);
            concordance.Nodes = doc.Descendants("RENDERING").Elements().Where(x => x.NodeType == XmlNodeType.Element).SelectConcordanceNodes(concordance.Words).ToList();
            return concordance;
        }
    }
}
