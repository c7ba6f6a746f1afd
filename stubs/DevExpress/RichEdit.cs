// Stand-in for the DevExpress WinForms suite: the rich text editor on a RichTextBox, its document
// API (positions are character offsets of the text; the document ends with one paragraph mark,
// so Length is the text length + 1), RTF load and save, and exporters for other formats; and the
// spell checker, which checks words against the word lists it is given (Hunspell .dic stems, or
// plain word lists) and, in as-you-type mode, offers the closest words on a right click on a
// word it does not know.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Internal;
using DevExpress.XtraSpellChecker;

namespace DevExpress.XtraRichEdit
{
    /// <summary>A document format; formats other than RTF and plain text are those of registered exporters.</summary>
    public struct DocumentFormat : IEquatable<DocumentFormat>
    {
        private readonly int value;
        public DocumentFormat(int value) { this.value = value; }

        public static readonly DocumentFormat Undefined = new DocumentFormat(0);
        public static readonly DocumentFormat PlainText = new DocumentFormat(1);
        public static readonly DocumentFormat Rtf = new DocumentFormat(2);

        public bool Equals(DocumentFormat other) { return value == other.value; }
        public override bool Equals(object obj) { return obj is DocumentFormat other && Equals(other); }
        public override int GetHashCode() { return value; }
        public static bool operator ==(DocumentFormat a, DocumentFormat b) { return a.value == b.value; }
        public static bool operator !=(DocumentFormat a, DocumentFormat b) { return a.value != b.value; }
    }

    public class SpellCheckerOptions
    {
        public bool AutoDetectDocumentCulture { get; set; } = true;
        /// <summary>
        /// Only stored. Nothing here reads it, whereas DevExpress leaves text marked as not to be
        /// proofed unchecked when it is true.
        /// </summary>
        public bool IgnoreNoProof { get; set; }
    }

    public class RichEditControlOptions
    {
        public SpellCheckerOptions SpellChecker { get; } = new SpellCheckerOptions();
    }

    public class RichEditControl : RichTextBox
    {
        private readonly DocumentExportManager exporters = new DocumentExportManager();
        private ISpellChecker spellChecker;

        public RichEditControl() { Document = new Document(this, exporters); }

        public Document Document { get; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();

        /// <summary>The checker that, as you type, offers corrections for unknown words on a right click.</summary>
        public ISpellChecker SpellChecker
        {
            get { return spellChecker; }
            set { spellChecker = value; }
        }

        /// <summary>The control's services: the export manager.</summary>
        public T GetService<T>() where T : class { return exporters as T; }

        /// <summary>
        /// Any format other than Rtf is read as plain text, so a Word or HTML file shows as its raw
        /// bytes or markup, whereas DevExpress parses those formats.
        /// </summary>
        public void LoadDocument(string fileName, DocumentFormat format)
        {
            if (format == DocumentFormat.Rtf) LoadFile(fileName, RichTextBoxStreamType.RichText);
            else LoadFile(fileName, RichTextBoxStreamType.PlainText);
            Modified = false;
        }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            using (var stream = File.Create(fileName)) Document.SaveDocument(stream, format);
            Modified = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var checker = spellChecker as SpellChecker;
            if (e.Button != MouseButtons.Right || checker == null || checker.SpellCheckMode != SpellCheckMode.AsYouType) return;
            int index = GetCharIndexFromPosition(e.Location);
            var match = Regex.Matches(Text, @"[\w'-]+").Cast<Match>().FirstOrDefault(m => index >= m.Index && index <= m.Index + m.Length);
            if (match == null || checker.IsCorrect(match.Value)) return;
            var menu = new ContextMenuStrip();
            foreach (var word in checker.Suggestions(match.Value))
                menu.Items.Add(word, null, (s, a) => { Select(match.Index, match.Length); SelectedText = ((ToolStripItem)s).Text; });
            if (menu.Items.Count == 0) menu.Items.Add("(no suggestions)").Enabled = false;
            menu.Closed += (s, a) => BeginInvoke((Action)menu.Dispose);
            menu.Show(this, e.Location);
        }
    }
}

namespace DevExpress.XtraRichEdit.Internal
{
    /// <summary>Writes a document in one format; registered with the control's export manager.</summary>
    public interface IExporter
    {
        DocumentFormat Format { get; }
        void Export(Stream stream, Document document);
    }

    public interface IDocumentExportManagerService
    {
        void RegisterExporter(IExporter exporter);
    }

    internal sealed class DocumentExportManager : IDocumentExportManagerService
    {
        private readonly Dictionary<DocumentFormat, IExporter> exporters = new Dictionary<DocumentFormat, IExporter>();
        public void RegisterExporter(IExporter exporter) { exporters[exporter.Format] = exporter; }
        internal IExporter Find(DocumentFormat format) { return exporters.TryGetValue(format, out var exporter) ? exporter : null; }
    }
}


namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentPosition
    {
        private readonly int position;
        internal DocumentPosition(int position) { this.position = position; }
        public int ToInt() { return position; }
        public override string ToString() { return position.ToString(CultureInfo.InvariantCulture); }
    }

    public class DocumentRange
    {
        internal DocumentRange(int start, int length) { Start = new DocumentPosition(start); End = new DocumentPosition(start + length); Length = length; }
        public DocumentPosition Start { get; }
        public DocumentPosition End { get; }
        public int Length { get; }
    }

    public class CharacterProperties
    {
        internal CharacterProperties(int start, int length) { Start = start; Length = length; }
        internal readonly int Start, Length;
        public string FontName { get; set; }
        public float? FontSize { get; set; }
    }

    /// <summary>The text of a RichEditControl, addressed by character positions.</summary>
    public class Document
    {
        private readonly RichTextBox box;
        private readonly DocumentExportManager exporters;

        internal Document(RichTextBox box, DocumentExportManager exporters) { this.box = box; this.exporters = exporters; }

        public string Text { get { return box.Text; } }

        /// <summary>The positions of the document: the text and its closing paragraph mark.</summary>
        public int Length { get { return box.TextLength + 1; } }
        public DocumentRange Range { get { return new DocumentRange(0, Length); } }

        public DocumentRange Selection
        {
            get { return new DocumentRange(box.SelectionStart, box.SelectionLength); }
            set { box.Select(value.Start.ToInt(), value.Length); }
        }

        public DocumentRange CreateRange(int start, int length)
        {
            start = Math.Max(0, Math.Min(start, box.TextLength));
            return new DocumentRange(start, Math.Max(0, Math.Min(length, Length - start)));
        }

        public DocumentRange CreateRange(DocumentPosition start, int length) { return CreateRange(start.ToInt(), length); }

        public string GetText(DocumentRange range)
        {
            int start = Math.Min(range.Start.ToInt(), box.TextLength);
            return box.Text.Substring(start, Math.Min(range.Length, box.TextLength - start));
        }

        public void Replace(DocumentRange range, string text)
        {
            int start = Math.Min(range.Start.ToInt(), box.TextLength);
            box.Select(start, Math.Min(range.Length, box.TextLength - start));
            box.SelectedText = text;
        }

        public CharacterProperties BeginUpdateCharacters(int start, int length) { return new CharacterProperties(start, length); }

        /// <summary>Gives the characters the font name and size set.</summary>
        public void EndUpdateCharacters(CharacterProperties properties)
        {
            int selectionStart = box.SelectionStart, selectionLength = box.SelectionLength;
            box.Select(properties.Start, Math.Min(properties.Length, box.TextLength - properties.Start));
            var current = box.SelectionFont ?? box.Font;
            box.SelectionFont = new Font(properties.FontName ?? current.FontFamily.Name, properties.FontSize ?? current.Size, current.Style);
            box.Select(selectionStart, selectionLength);
        }

        /// <summary>Writes the document as RTF, as plain text or through the exporter registered for the format.</summary>
        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            if (format == DocumentFormat.Rtf)
            {
                var bytes = Encoding.Default.GetBytes(box.Rtf);
                stream.Write(bytes, 0, bytes.Length);
                return;
            }
            var exporter = exporters.Find(format);
            if (exporter != null) { exporter.Export(stream, this); return; }
            if (format != DocumentFormat.PlainText) throw new NotSupportedException("No exporter is registered for this document format.");
            var text = Encoding.UTF8.GetBytes(box.Text);
            stream.Write(text, 0, text.Length);
        }
    }
}

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType }

    /// <summary>What a rich edit control takes as its spell checker.</summary>
    public interface ISpellChecker { }

    public interface ISpellCheckerDictionary
    {
        CultureInfo Culture { get; }
        bool Contains(string word);
        IEnumerable<string> Words { get; }
    }

    /// <summary>A word list, one word per line.</summary>
    public class SpellCheckerDictionary : ISpellCheckerDictionary
    {
        private readonly string path;
        protected HashSet<string> words = new HashSet<string>(StringComparer.Ordinal);

        public SpellCheckerDictionary(string path, CultureInfo culture) { this.path = path; Culture = culture; }

        public CultureInfo Culture { get; }
        public bool CaseSensitive { get; set; }
        public IEnumerable<string> Words { get { return words; } }

        public virtual void Load() { Add(File.ReadAllLines(path, Encoding.UTF8)); }

        protected void Add(IEnumerable<string> lines)
        {
            foreach (var line in lines.Select(l => l.Trim()).Where(l => l.Length > 0)) words.Add(line);
        }

        /// <summary>Known as written; a capitalised word also as its lower-case form; without case sensitivity, any case.</summary>
        public bool Contains(string word)
        {
            if (words.Contains(word)) return true;
            if (word.Length > 1 && char.IsUpper(word[0]) && words.Contains(char.ToLower(word[0]) + word.Substring(1))) return true;
            return !CaseSensitive && words.Any(w => string.Equals(w, word, StringComparison.CurrentCultureIgnoreCase));
        }
    }

    /// <summary>A Hunspell dictionary: the word stems of its .dic file (affix rules of the .aff file are not applied).</summary>
    public class HunspellDictionary : SpellCheckerDictionary
    {
        private readonly string dictionaryPath;

        public HunspellDictionary(string dictionaryPath, string grammarPath, CultureInfo culture) : base(grammarPath, culture)
        {
            this.dictionaryPath = dictionaryPath;
            CaseSensitive = true;
        }

        public override void Load()
        {
            // The first line holds the word count; each entry is "stem/flags".
            Add(File.ReadLines(dictionaryPath, Encoding.UTF8).Skip(1).Select(l => l.Split('/')[0]));
        }
    }

    public class DictionaryCollection : List<ISpellCheckerDictionary> { }

    public class OptionsSpelling
    {
        /// <summary>
        /// IgnoreEmails, IgnoreUri and IgnoreRepeatedWords are stored, but IsCorrect never reads
        /// them, whereas DevExpress skips e-mail addresses, URIs and repeated words when they are
        /// set to True.
        /// </summary>
        public DefaultBoolean IgnoreEmails { get; set; }
        public DefaultBoolean IgnoreMixedCaseWords { get; set; }
        public DefaultBoolean IgnoreRepeatedWords { get; set; }
        public DefaultBoolean IgnoreUpperCaseWords { get; set; }
        public DefaultBoolean IgnoreUri { get; set; }
        public DefaultBoolean IgnoreWordsWithNumbers { get; set; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class CheckAsYouTypeOptions
    {
        /// <summary>
        /// Only stored. Nothing here reads it, whereas DevExpress also checks the other controls in
        /// the same parent container when it is true.
        /// </summary>
        public bool CheckControlsInParentContainer { get; set; }
    }

    /// <summary>Checks words against its dictionaries of its culture, skipping the kinds of word its options ignore.</summary>
    public class SpellChecker : Component, ISpellChecker
    {
        public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();
        public OptionsSpelling OptionsSpelling { get; } = new OptionsSpelling();
        public CheckAsYouTypeOptions CheckAsYouTypeOptions { get; } = new CheckAsYouTypeOptions();
        public SpellCheckMode SpellCheckMode { get; set; }
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;

        private IEnumerable<ISpellCheckerDictionary> InCulture
        {
            get { return Dictionaries.Where(d => d.Culture == null || Culture == null || d.Culture.Name == Culture.Name || d.Culture.TwoLetterISOLanguageName == Culture.TwoLetterISOLanguageName); }
        }

        internal bool IsCorrect(string word)
        {
            word = word.Trim('\'', '-');
            if (word.Length == 0) return true;
            if (OptionsSpelling.IgnoreWordsWithNumbers == DefaultBoolean.True && word.Any(char.IsDigit)) return true;
            if (OptionsSpelling.IgnoreUpperCaseWords == DefaultBoolean.True && word.All(c => !char.IsLetter(c) || char.IsUpper(c))) return true;
            if (OptionsSpelling.IgnoreMixedCaseWords == DefaultBoolean.True && word.Skip(1).Any(char.IsUpper) && word.Any(char.IsLower)) return true;
            var dictionaries = InCulture.ToList();
            return dictionaries.Count == 0 || dictionaries.Any(d => d.Contains(word));
        }

        /// <summary>The dictionary words closest to a word (at most two letters changed), closest first.</summary>
        internal IEnumerable<string> Suggestions(string word)
        {
            return InCulture.SelectMany(d => d.Words).Where(w => Math.Abs(w.Length - word.Length) <= 2)
                .Select(w => new { w, d = Distance(word.ToLowerInvariant(), w.ToLowerInvariant()) })
                .Where(x => x.d <= 2).OrderBy(x => x.d).Select(x => x.w).Distinct().Take(8).ToList();
        }

        private static int Distance(string a, string b)
        {
            var row = Enumerable.Range(0, b.Length + 1).ToArray();
            for (int i = 1; i <= a.Length; i++)
            {
                int previous = row[0];
                row[0] = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    int current = row[j];
                    row[j] = Math.Min(Math.Min(row[j] + 1, row[j - 1] + 1), previous + (a[i - 1] == b[j - 1] ? 0 : 1));
                    previous = current;
                }
            }
            return row[b.Length];
        }
    }
}

namespace DevExpress.XtraPrinting
{
    public enum PrintingSystemCommand { AutoFitToPagesWidth, ClosePreview, ScaleFactor, ZoomTrackBar }
    public enum CommandVisibility { None, Toolbar, Menu, All }

    public class PageHeaderArea
    {
        public List<string> Content { get; } = new List<string>();
        public Font Font { get; set; } = new Font("Tahoma", 10f);
    }

    public class PageFooterArea : PageHeaderArea { }

    public class PageHeaderFooter
    {
        public PageHeaderFooter(PageHeaderArea header, PageFooterArea footer) { Header = header; Footer = footer; }
        public PageHeaderArea Header { get; }
        public PageFooterArea Footer { get; }
    }

    public class PrintPreviewOptions
    {
        public string DefaultDirectory { get; set; }
        public string DefaultFileName { get; set; }
    }

    public class ExportOptions
    {
        public PrintPreviewOptions PrintPreview { get; } = new PrintPreviewOptions();
    }

    public class PrintingDocument
    {
        /// <summary>
        /// Only stored. Printing here never scales the table, whereas DevExpress fits the output to
        /// that many pages wide.
        /// </summary>
        public int AutoFitToPagesWidth { get; set; }
    }

    /// <summary>The print settings; previews show no toolbar, so command visibility is only kept.</summary>
    public class PrintingSystem : Component
    {
        public PrintingSystem() { }
        public PrintingSystem(IContainer container) { container?.Add(this); }

        public ExportOptions ExportOptions { get; } = new ExportOptions();
        public PrintingDocument Document { get; } = new PrintingDocument();
        /// <summary>
        /// Empty body, so the command's visibility is not even kept, whereas DevExpress shows or
        /// hides the command in its preview toolbar and menu.
        /// </summary>
        public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility visibility) { }
    }

    /// <summary>Prints a grid's shown rows as a table of text, under the page header, with the plain print dialogs.</summary>
    public class PrintableComponentLink : Component
    {
        private List<string[]> rows = new List<string[]>();

        public PrintableComponentLink() { }
        public PrintableComponentLink(IContainer container) { container?.Add(this); }

        public IComponent Component { get; set; }
        public PrintingSystem PrintingSystem { get; set; }
        public PageHeaderFooter PageHeaderFooter { get; set; }

        public void CreateDocument()
        {
            var view = (Component as XtraGrid.GridControl)?.MainView as XtraGrid.Views.Base.ColumnView;
            rows = view != null ? view.TextRows().ToList() : new List<string[]>();
        }

        /// <summary>
        /// The standard Windows Forms preview dialog, without the DevExpress preview's own toolbar
        /// and export commands.
        /// </summary>
        public void ShowPreview()
        {
            using (var document = MakeDocument())
            using (var preview = new PrintPreviewDialog { Document = document })
                preview.ShowDialog();
        }

        public void PrintDlg()
        {
            using (var document = MakeDocument())
            using (var dialog = new PrintDialog { Document = document })
                if (dialog.ShowDialog() == DialogResult.OK) document.Print();
        }

        public void Print(string printerName)
        {
            using (var document = MakeDocument())
            {
                document.PrinterSettings.PrinterName = printerName;
                document.Print();
            }
        }

        private System.Drawing.Printing.PrintDocument MakeDocument()
        {
            var document = new System.Drawing.Printing.PrintDocument();
            int next = 1;
            document.BeginPrint += (s, e) => next = 1;
            document.PrintPage += (s, e) =>
            {
                // Only the header is drawn. The Footer of PageHeaderFooter is never printed, and
                // "[Image 0]" is replaced with nothing, whereas DevExpress prints the footer too
                // and draws the link's image in that place.
                var header = PageHeaderFooter?.Header;
                var font = new Font("Tahoma", 8f);
                float y = e.MarginBounds.Top;
                if (header != null && header.Content.Count > 0)
                {
                    var text = string.Join("    ", header.Content.Select(c => c.Replace("[Date Printed]", DateTime.Now.ToShortDateString())
                        .Replace("[Time Printed]", DateTime.Now.ToShortTimeString()).Replace("[User Name]", Environment.UserName).Replace("[Image 0]", "")));
                    e.Graphics.DrawString(text, header.Font, Brushes.Black, e.MarginBounds.Left, y);
                    y += header.Font.GetHeight(e.Graphics) * 2;
                }
                int columns = rows.Count > 0 ? rows[0].Length : 0;
                float width = columns > 0 ? (float)e.MarginBounds.Width / columns : 0;
                float line = font.GetHeight(e.Graphics) + 2;
                if (rows.Count > 0) DrawRow(e.Graphics, rows[0], new Font(font, FontStyle.Bold), e.MarginBounds.Left, y, width, line);
                y += line;
                while (next < rows.Count && y + line <= e.MarginBounds.Bottom)
                {
                    DrawRow(e.Graphics, rows[next++], font, e.MarginBounds.Left, y, width, line);
                    y += line;
                }
                e.HasMorePages = next < rows.Count;
            };
            return document;
        }

        private static void DrawRow(Graphics g, string[] cells, Font font, float x, float y, float width, float height)
        {
            var format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
            for (int i = 0; i < cells.Length; i++) g.DrawString(cells[i] ?? "", font, Brushes.Black, new RectangleF(x + i * width, y, width, height), format);
        }
    }
}
