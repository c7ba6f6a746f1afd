/*
 * Builds a WPF FlowDocument from a sequence of concordance nodes by dispatching each node on its
 * NodeType to a typed VisitNode overload. Nodes that carry text become Runs appended to the
 * paragraph held in CurrentBlock. Newline and paragraph nodes add new paragraphs and move
 * CurrentBlock to the last one added. Word and transformation runs also get their start and end,
 * and words their confidence, through the Speech setters. Convert resets the state first, so each
 * call returns a fresh document and one converter can be reused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;

using DrabeTia.Client.Modules.SpeechRecognition.Xml;
using DrabeTia.Client.Modules.SpeechRecognition.Views;

namespace DrabeTia.Client.Modules.SpeechRecognition.Document
{
    internal class ConcordanceToDocumentConverter
    {
        /// <summary>
        /// Both properties are replaced on every Convert call; references taken after an earlier
        /// call keep pointing at the old document and paragraph.
        /// </summary>
        internal FlowDocument Document { get; private set; }
        internal Paragraph CurrentBlock { get; private set; }

        public ConcordanceToDocumentConverter()
        {
            Initialize();
        }

        private void Initialize()
        {
            Document = new FlowDocument();

            // Starting with one empty paragraph means InsertInlineText always has a CurrentBlock,
            // even when the first node is a word.
            CurrentBlock = new Paragraph();
            Document.Blocks.Add(CurrentBlock);
        }

        public FlowDocument Convert(IEnumerable<ConcordanceNode> nodes)
        {
            Initialize();

            foreach (var node in nodes)
            {
                // Each cast assumes NodeType matches the node's runtime class; a mismatch throws
                // InvalidCastException.
                switch (node.NodeType)
                {
                    case ConcordanceNodeType.Spaces:
                        VisitNode((SpaceNode)node);
                        break;
                    case ConcordanceNodeType.Paragraph:
                        VisitNode((ParagraphNode)node);
                        break;
                    case ConcordanceNodeType.Tabs:
                        VisitNode((TabNode)node);
                        break;
                    case ConcordanceNodeType.Newlines:
                        VisitNode((NewlineNode)node);
                        break;
                    case ConcordanceNodeType.Word:
                        VisitNode((WordNode)node);
                        break;
                    case ConcordanceNodeType.NoSpeech:
                        VisitNode((NoSpeechNode)node);
                        break;
                    case ConcordanceNodeType.AutoPunctuation:
                        VisitNode((AutoPunctuationNode)node);
                        break;
                    case ConcordanceNodeType.Transformation:
                        VisitNode((TransformationNode)node);
                        break;
                    // None nodes add nothing, while a NodeType value with no case here throws
                    // ArgumentOutOfRangeException, so each new node type needs its own case.
                    case ConcordanceNodeType.None:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return Document;
        }

        public Run VisitNode(TransformationNode node)
        {
            var run = InsertInlineText(node.Value);
            Speech.SetStart(run, node.Start);
            Speech.SetEnd(run, node.End);

            return run;
        }

        internal Run VisitNode(WordNode word)
        {
            var run = InsertInlineText(word.Value);
            Speech.SetStart(run, word.Start);
            Speech.SetEnd(run, word.End);
            // Only word runs carry a confidence; transformation runs get start and end alone.
            Speech.SetConfidence(run, word.Confidence);

            return run;
        }

        public Paragraph VisitNode(ParagraphNode node)
        {
            // A paragraph node adds two paragraphs: an empty one left between the text blocks,
            // then the one that receives the following text. A newline node adds only the second
            // kind.
            Document.Blocks.Add(new Paragraph());

            var paragraph = new Paragraph();
            Document.Blocks.Add(paragraph);

            CurrentBlock = paragraph;
            return paragraph;
        }

        internal Paragraph VisitNode(NewlineNode node)
        {
            var paragraph = new Paragraph();
            Document.Blocks.Add(paragraph);

            CurrentBlock = paragraph;
            return paragraph;
        }

        internal Run VisitNode(TabNode node)
        {

            return InsertInlineText(node.Value);
        }

        internal Run VisitNode(SpaceNode node)
        {
            return InsertInlineText(node.Value);
        }

        internal Run VisitNode(NoSpeechNode node)
        {
            return InsertInlineText(node.Value);
        }

        internal Run VisitNode(AutoPunctuationNode node)
        {
            return InsertInlineText(node.Value);
        }

        /// <summary>
        /// Text lands in whatever paragraph CurrentBlock holds at that moment, so node order
        /// decides which paragraph each run joins.
        /// </summary>
        private Run InsertInlineText(string value)
        {
            var run = new Run(value);
            CurrentBlock.Inlines.Add(run);
            return run;
        }
    }
}
