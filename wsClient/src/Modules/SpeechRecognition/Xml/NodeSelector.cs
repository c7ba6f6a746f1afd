/*
 * Maps rendering elements to typed concordance nodes lazily, in document order, and skips element
 * names it does not know. SPC, TAB, NP, NL, NOSPEECH and AP just wrap the element's text. REF
 * looks up its word definition by the WRD_Id attribute. TRN builds a transformation whose text
 * comes from its OUT child. Its time span covers the words referenced inside its INP child.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal static class NodeSelector
    {
        public static IEnumerable<ConcordanceNode> SelectConcordanceNodes(this IEnumerable<XElement> nodes, IDictionary<int, WordDefinition> words)
        {
            foreach (var node in nodes)
            {
                if (node.NodeType != XmlNodeType.Element) continue;

                switch (node.Name.LocalName)
                {
                    case "SPC":
                        yield return new SpaceNode(node.Value);
                        break;
                    case "TAB":
                        yield return new TabNode(node.Value);
                        break;
                    case "NP":
                        yield return new ParagraphNode(node.Value);
                        break;
                    case "NL":
                        yield return new NewlineNode(node.Value);
                        break;
                    case "TRN":
                        // A missing Type attribute gives null, which ParseTransformationType maps
                        // to None.
                        var type = (string)node.Attribute("Type");
                        var outputNode = node.Element("OUT");
                        var transformationNode = outputNode == null
                            ? new TransformationNode(string.Empty, type)
                            : new TransformationNode(outputNode.Value, type);

                        var inputNode = node.Element("INP");
                        if (inputNode != null)
                        {
                            // Recursing over the REF children always yields WordNode instances, so
                            // the cast holds.
                            var wordNodes = SelectConcordanceNodes(inputNode.Elements("REF"), words).Cast<WordNode>().ToList();
                            // The span runs from the earliest start to the latest end. For
                            // example, words at 1.2–1.5 and 1.6–2.0 give 1.2–2.0.
                            transformationNode.Start = wordNodes.Min(x => x.Start);
                            transformationNode.End = wordNodes.Max(x => x.End);
                        }
                        yield return transformationNode;
                        break;
                    case "REF":
                        var wordId = (int)node.Attribute("WRD_Id");
                        WordDefinition word = null;
                        // An id that is not in the dictionary leaves word null, so the node keeps
                        // zero timing and confidence.
                        words.TryGetValue(wordId, out word);
                        yield return new WordNode(wordId, node.Value, word);
                        break;
                    case "NOSPEECH":
                        yield return new NoSpeechNode(node.Value);
                        break;
                    case "AP":
                        yield return new AutoPunctuationNode(node.Value);
                        break;
                }
            }
        }
    }
}
