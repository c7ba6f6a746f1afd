// Stand-in for Microsoft Word's document objects (Document, Bookmarks, Range, the character and
// word counts, the document window) as the Word add-in uses them. A document is its text and its
// bookmarks (named spans of the text). Its file is UTF-8 text in which a bookmark stands as
// [[Name]] (empty) or [[Name|text]]; templates are such files too. A document never saved has no
// Path, and saving it stores it, as a user taking the Save As dialog's proposal would, in the
// user's documents folder under its name with the extension .docx.
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    public interface _Document
    {
        string Name { get; }
        string Path { get; }
        bool Saved { get; set; }
        Application Application { get; }
        Characters Characters { get; }
        Words Words { get; }
        Window ActiveWindow { get; }
        Bookmarks Bookmarks { get; }
        Range Content { get; }
        void Activate();
        void Save();
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Document : _Document
    {
        private static readonly Regex Marker = new Regex(@"\[\[(\w+)(?:\|(.*?))?\]\]", RegexOptions.Singleline);

        private readonly StringBuilder text = new StringBuilder();
        // Each bookmark's span as [start, end) in the text; Word's names are case-insensitive.
        internal readonly Dictionary<string, int[]> Spans = new Dictionary<string, int[]>(StringComparer.OrdinalIgnoreCase);

        internal Document(Application application, string name)
        {
            Application = application;
            Name = name;
            Path = string.Empty;
            Saved = true;
            ActiveWindow = new Window();
        }

        public string Name { get; private set; }

        /// <summary>The folder the document is stored in; empty until it is saved.</summary>
        public string Path { get; private set; }

        /// <summary>True when there are no changes since the document was made, opened or saved.</summary>
        public bool Saved { get; set; }

        public Application Application { get; private set; }

        public Window ActiveWindow { get; private set; }

        public Characters Characters
        {
            get { return new Characters(text.Length); }
        }

        public Words Words
        {
            get { return new Words(text.ToString().Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Length); }
        }

        public Bookmarks Bookmarks
        {
            get { return new Bookmarks(this); }
        }

        /// <summary>The whole text; typing into the document is setting or extending its text.</summary>
        public Range Content
        {
            get { return new Range(this, 0, text.Length); }
        }

        public void Activate()
        {
        }

        /// <summary>
        /// Raises DocumentBeforeSave (Save As dialog wanted when the document has no file yet) and,
        /// unless a handler cancels, writes the file.
        /// </summary>
        public void Save()
        {
            if (!Application.BeforeSave(this, Path.Length == 0))
            {
                return;
            }
            string file = Path.Length == 0
                ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Name + ".docx")
                : System.IO.Path.Combine(Path, Name);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            File.WriteAllText(file, ToFileText(), new UTF8Encoding(false));
            SetLocation(file);
            Saved = true;
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            Close(SaveChanges);
        }

        /// <summary>
        /// Raises DocumentBeforeClose and, unless a handler cancels, saves the changes when asked
        /// (true or wdSaveChanges, -1) and closes the document; false when cancelled.
        /// </summary>
        internal bool Close(object saveChanges)
        {
            if (!Application.BeforeClose(this))
            {
                return false;
            }
            bool save = saveChanges is bool ? (bool)saveChanges : saveChanges is int && (int)saveChanges == -1;
            if (save && !Saved)
            {
                Save();
            }
            Application.Documents.Remove(this);
            return true;
        }

        internal string Text
        {
            get { return text.ToString(); }
        }

        internal void SetLocation(string file)
        {
            Path = System.IO.Path.GetDirectoryName(file);
            Name = System.IO.Path.GetFileName(file);
        }

        internal void Load(string file)
        {
            string content = File.ReadAllText(file);
            int taken = 0;
            foreach (Match match in Marker.Matches(content))
            {
                text.Append(content, taken, match.Index - taken);
                int start = text.Length;
                text.Append(match.Groups[2].Value);
                Spans[match.Groups[1].Value] = new[] { start, text.Length };
                taken = match.Index + match.Length;
            }
            text.Append(content, taken, content.Length - taken);
        }

        /// <summary>Puts the text in place of the span [start, end); bookmarks around or after it follow.</summary>
        internal void Replace(int start, int end, string value)
        {
            value = value ?? string.Empty;
            text.Remove(start, end - start).Insert(start, value);
            foreach (int[] span in Spans.Values)
            {
                for (int i = 0; i < 2; i++)
                {
                    if (span[i] >= end)
                    {
                        span[i] += value.Length - (end - start);
                    }
                    else if (span[i] > start + value.Length)
                    {
                        span[i] = start + value.Length;
                    }
                }
            }
            Saved = false;
        }

        private string ToFileText()
        {
            var file = new StringBuilder(text.ToString());
            // Written from the end, so the positions of the earlier ones still hold.
            foreach (var bookmark in Spans.OrderByDescending(b => b.Value[0]).ThenByDescending(b => b.Value[1]))
            {
                int[] span = bookmark.Value;
                file.Insert(span[1], "]]");
                file.Insert(span[0], "[[" + bookmark.Key + (span[1] > span[0] ? "|" : string.Empty));
            }
            return file.ToString();
        }
    }

    public class Bookmarks
    {
        private readonly Document document;

        internal Bookmarks(Document document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return document.Spans.Count; }
        }

        public bool Exists(string Name)
        {
            return document.Spans.ContainsKey(Name);
        }

        public Bookmark Item(ref object Index)
        {
            string name = (string)Index;
            if (!Exists(name))
            {
                throw new System.Runtime.InteropServices.COMException("The requested member of the collection does not exist.", unchecked((int)0x800A16CC));
            }
            return new Bookmark(document, document.Spans.Keys.First(key => string.Equals(key, name, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>Marks the range with the bookmark, in place of where it stood before.</summary>
        public Bookmark Add(string Name, ref object Range)
        {
            var range = (Range)Range;
            document.Spans[Name] = new[] { range.Start, range.End };
            return new Bookmark(document, Name);
        }
    }

    public class Bookmark
    {
        private readonly Document document;

        internal Bookmark(Document document, string name)
        {
            this.document = document;
            Name = name;
        }

        public string Name { get; private set; }

        public Range Range
        {
            get
            {
                int[] span = document.Spans[Name];
                return new Range(document, span[0], span[1]);
            }
        }
    }

    /// <summary>A span [Start, End) of a document's text.</summary>
    public class Range
    {
        private readonly Document document;

        internal Range(Document document, int start, int end)
        {
            this.document = document;
            Start = start;
            End = end;
        }

        public int Start { get; private set; }

        public int End { get; private set; }

        public string Text
        {
            get { return document.Text.Substring(Start, End - Start); }
            set
            {
                document.Replace(Start, End, value);
                End = Start + (value ?? string.Empty).Length;
            }
        }

        public void InsertAfter(string Text)
        {
            document.Replace(End, End, Text);
            End += Text.Length;
        }

        /// <summary>
        /// Puts a file's text in place of the range; a rich text (RTF) file gives its plain text,
        /// as Word converts it.
        /// </summary>
        public void InsertFile(string FileName, ref object Range, ref object ConfirmConversions, ref object Link, ref object Attachment)
        {
            string content = File.ReadAllText(FileName);
            if (content.StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                using (var rtf = new System.Windows.Forms.RichTextBox())
                {
                    rtf.Rtf = content;
                    content = rtf.Text;
                }
            }
            Text = content;
        }
    }

    public class Characters
    {
        internal Characters(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }

    public class Words
    {
        internal Words(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }

    /// <summary>The document's window; Word shows none here.</summary>
    public class Window
    {
        public bool Visible { get; set; }
    }
}
