/*
 * Clears locally set Language values from a flow document's blocks, inlines and list items, and
 * clears Foreground and Background on inlines and list items. It then gives the document the
 * language of the active keyboard input language. The walk starts at the first block and recurses
 * into each block's children before moving on to its next sibling. Clearing first matters, because
 * elements with no local Language inherit the value set on the document.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;

namespace DrabeTia.Client.Modules.SpeechRecognition.Document
{
    internal static class DocumentExtensions
    {
        public static void Normalize(this FlowDocument document)
        {
            // The language comes from the keyboard input language active now, converted through
            // its IETF tag, for example en-US.
            var culture = InputLanguageManager.Current.CurrentInputLanguage;
            var xmlLanguage = XmlLanguage.GetLanguage(culture.IetfLanguageTag);

            Normalize(document.Blocks.FirstBlock);

            // Set after the walk: with the per-element values unset, every element inherits this
            // document-level Language.
            document.Language = xmlLanguage;
        }
        
        /// <summary>
        /// Dispatches on runtime type to the Block, Inline or ListItem walkers; any other type only
        /// has its own Language cleared.
        /// </summary>
        public static void Normalize(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
                return;

            dependencyObject.SetValue(FrameworkElement.LanguageProperty, DependencyProperty.UnsetValue);

            if (dependencyObject is Block)
            {
                Normalize((Block) dependencyObject);
            }
            else if (dependencyObject is Inline)
            {
                Normalize((Inline) dependencyObject);
            }
            else if (dependencyObject is ListItem)
            {
                Normalize((ListItem)dependencyObject);
            }
        }

        public static void Normalize(Block block)
        {
            if (block == null)
                return;

            block.SetValue(FrameworkElement.LanguageProperty, DependencyProperty.UnsetValue);

            // Children are handled before the call on NextBlock, so the walk is depth-first
            // through paragraphs, sections and lists.
            if (block is Paragraph)
            {
                Normalize(((Paragraph) block).Inlines.FirstInline);
            }
            else if (block is Section)
            {
                Normalize(((Section) block).Blocks.FirstBlock);
            }
            else if (block is List)
            {
                Normalize(((List)block).ListItems.FirstListItem);
            }

            Normalize(block.NextBlock);
        }

        public static void Normalize(Inline inline)
        {
            if (inline == null)
                return;

            inline.SetValue(FrameworkElement.LanguageProperty, DependencyProperty.UnsetValue);
            // Clearing the local Foreground and Background lets each inline fall back to inherited
            // or styled colours.
            inline.SetValue(TextElement.ForegroundProperty, DependencyProperty.UnsetValue);
            inline.SetValue(TextElement.BackgroundProperty, DependencyProperty.UnsetValue);

            Normalize(inline.NextInline);
        }

        /// <summary>
        /// Clears the item and, through NextListItem, every later sibling; the blocks inside an
        /// item are not visited.
        /// </summary>
        private static void Normalize(ListItem item)
        {
            if (item == null)
                return;

            item.SetValue(FrameworkElement.LanguageProperty, DependencyProperty.UnsetValue);
            item.SetValue(TextElement.ForegroundProperty, DependencyProperty.UnsetValue);
            item.SetValue(TextElement.BackgroundProperty, DependencyProperty.UnsetValue);

            Normalize(item.NextListItem);
        }
    }
}
