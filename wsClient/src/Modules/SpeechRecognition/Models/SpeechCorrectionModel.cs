/*
 * Holds the editing state for dictation correction around a WPF FlowDocument and reports each
 * change through PropertyChanged so views can bind to it. Assigning Document attaches a
 * content-change handler that raises HasUnsavedChanges. The constructor subscribes to keyboard
 * input language changes so that the current document is normalized. Plain-text and RTF export
 * both go through CopyToStream, which hides the playback position and unsets document-level
 * colours before saving a TextRange over the whole document; SaveXaml serializes the document
 * object directly. Undo and Redo run WPF application commands against CommandTarget, and
 * WordClicked is raised only when a caller invokes OnWordClicked.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml;

using DrabeTia.Client.Modules.SpeechRecognition.Document;
using DrabeTia.Client.Modules.SpeechRecognition.Views;

namespace DrabeTia.Client.Modules.SpeechRecognition.Models
{
    /// <summary>
    /// Editor state for correcting dictation. Each setter raises PropertyChanged only when the
    /// value actually changes.
    /// </summary>
    public class SpeechCorrectionModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The constructor applies these defaults through the property setters, so both highlight
        /// brushes start non-null.
        /// </summary>
        internal static readonly SolidColorBrush DefaultHighlightBackground = Brushes.Aquamarine;
        internal static readonly SolidColorBrush DefaultHighlightForeground = Brushes.Black;

        /// <summary>
        /// Backing fields, each written only by its own property setter, which compares the new
        /// value with the stored one first.
        /// </summary>
        private double audioPosition;
        private FlowDocument document;
        private int fontSize;
        private bool hasUnsavedChanges;
        private bool isSpellCheckEnabled;
        private SolidColorBrush highlightBackground;
        private SolidColorBrush highlightForeground;
        private string fontFamily;
        private bool isCorrectionDataMissing;
        private CultureInfo language;
        private bool isUndoEnabled;
        private bool isRedoEnabled;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised only through OnWordClicked; nothing in this class calls that method itself.
        /// </summary>
        public event EventHandler<WordClickedEventArgs> WordClicked;

        public SpeechCorrectionModel()
        {
            // Assigning through the setters raises PropertyChanged, but no handler can be attached
            // yet during construction.
            HighlightBackground = DefaultHighlightBackground;
            HighlightForeground = DefaultHighlightForeground;
            // -1 means no playback position.
            AudioPosition = -1;

            // Starts with the keyboard's current input language.
            Language = LanguageHelper.GetInputLanguage(InputLanguageManager.Current.CurrentInputLanguage);
            // Every input language change resets the language set on the document's elements.
            InputLanguageManager.Current.InputLanguageChanged += Current_InputLanguageChanged;
        }

        private void Current_InputLanguageChanged(object sender, InputLanguageEventArgs e)
        {
            // The handler is attached in the constructor before any Document is assigned, so the
            // null check skips the case where no document exists yet.
            document?.Normalize();
        }

        private void OnApplicationCultureChanged(CultureInfo culture)
        {
            document.Normalize();
        }

        public double AudioPosition
        {
            get { return audioPosition; }
            set
            {
                // double.Equals treats NaN as equal to NaN, unlike ==, so assigning NaN twice
                // raises PropertyChanged only once; assigning -1 while it is already -1 returns
                // here.
                if (value.Equals(audioPosition))
                    return;
                audioPosition = value;
                OnPropertyChanged(nameof(AudioPosition));
            }
        }

        public FlowDocument Document
        {
            get { return document; }
            set
            {
                // FlowDocument equality is by reference, so reassigning the same instance returns
                // early and does not attach a second Changed handler.
                if (value.Equals(document))
                    return;

                document = value;

                // Attached to each newly assigned document: any content change marks the model as
                // unsaved. Nothing in this class sets the flag back to false.
                new TextRange(document.ContentStart, document.ContentEnd)
                    .Changed += (sender, e) =>
                    {
                            // Each content edit lands here, including edits made by Undo and Redo.
                            // Because the setter ignores a repeated true, PropertyChanged fires
                            // only on the first edit after the flag was last false.
                            HasUnsavedChanges = true;
                    };

                OnPropertyChanged(nameof(Document));
            }
        }

        public CultureInfo Language
        {
            get { return language; }
            set
            {
                // CultureInfo.Equals compares the culture's name and compare info, so a separate
                // instance for the same culture does not raise any notification.
                if (value.Equals(language))
                    return;

                language = value;
                OnPropertyChanged(nameof(Language));
                // Also raised for XmlLanguage so that bindings on that name refresh together with
                // Language.
                OnPropertyChanged(nameof(XmlLanguage));
            }
        }

        public bool IsSpellCheckEnabled
        {
            get { return isSpellCheckEnabled; }
            set
            {
                if (isSpellCheckEnabled == value)
                    return;
                isSpellCheckEnabled = value;
                OnPropertyChanged(nameof(IsSpellCheckEnabled));
            }
        }

        public int FontSize
        {
            get { return fontSize; }
            set
            {
                if (value == fontSize)
                    return;
                fontSize = value;
                OnPropertyChanged(nameof(FontSize));
            }
        }

        public bool HasUnsavedChanges
        {
            get { return hasUnsavedChanges; }
            set
            {
                if (value == hasUnsavedChanges)
                    return;
                hasUnsavedChanges = value;
                OnPropertyChanged(nameof(HasUnsavedChanges));
            }
        }

        public bool IsUndoEnabled
        {
            get { return isUndoEnabled; }
            set
            {
                if (value == isUndoEnabled)
                    return;
                isUndoEnabled = value;
                OnPropertyChanged(nameof(IsUndoEnabled));
            }
        }

        public bool IsRedoEnabled
        {
            get { return isRedoEnabled; }
            set
            {
                if (value == isRedoEnabled)
                    return;
                isRedoEnabled = value;
                OnPropertyChanged(nameof(IsRedoEnabled));
            }
        }

        /// <summary>
        /// Target for Undo and Redo. With null, WPF routes the command to the element that has
        /// keyboard focus.
        /// </summary>
        public RichTextBox CommandTarget { get; set; }

        public SolidColorBrush HighlightBackground
        {
            get { return highlightBackground; }
            set
            {
                // The static Equals accepts null on either side. Brushes compare by reference, so
                // a new brush with the same colour still raises PropertyChanged.
                if (Equals(value, highlightBackground))
                    return;
                highlightBackground = value;
                OnPropertyChanged(nameof(HighlightBackground));
            }
        }

        public SolidColorBrush HighlightForeground
        {
            get { return highlightForeground; }
            set
            {
                if (Equals(value, highlightForeground))
                    return;
                highlightForeground = value;
                OnPropertyChanged(nameof(HighlightForeground));
            }
        }

        public bool IsMouseNavigationEnabled { get; set; }

        public string FontFamily
        {
            get { return fontFamily; }
            set
            {
                // Ordinal and null-safe comparison: changing "Arial" to "arial" counts as a change
                // and raises PropertyChanged.
                if (string.Equals(fontFamily, value))
                    return;
                fontFamily = value;
                OnPropertyChanged(nameof(FontFamily));
            }
        }

        public bool IsCorrectionDataMissing
        {
            get { return isCorrectionDataMissing; }
            set
            {
                if (isCorrectionDataMissing == value)
                    return;
                isCorrectionDataMissing = value;
                OnPropertyChanged(nameof(IsCorrectionDataMissing));
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void OnWordClicked(WordClickedEventArgs args)
        {
            // With no subscribers the call does nothing; the args are passed on unchanged.
            WordClicked?.Invoke(this, args);
        }

        private void CopyToStream(Stream stream, string format)
        {
            // The position is set to -1 during export and restored afterwards, so no playback
            // highlight goes into the output.
            var playbackPosition = AudioPosition;
            // This goes through the setter, so bound views receive PropertyChanged here and again
            // when the value is restored. There is no try/finally, so an exception from Save
            // leaves AudioPosition at -1.
            AudioPosition = -1;

            var textRange = new TextRange(document.ContentStart, document.ContentEnd);
            // Clears colours set on the document itself before saving.
            document.SetValue(TextElement.ForegroundProperty, DependencyProperty.UnsetValue);
            // Removing the local values makes the document fall back to inherited or default
            // colours; nothing here puts them back after the save.
            document.SetValue(TextElement.BackgroundProperty, DependencyProperty.UnsetValue);

            // The range covers the whole document, and the format string decides whether plain
            // text or RTF is written to the stream.
            textRange.Save(stream, format);

            AudioPosition = playbackPosition;
        }

        public void Undo()
        {
            // IsUndoEnabled and IsRedoEnabled are not checked here; the routed command decides on
            // its own whether it can run.
            ApplicationCommands.Undo.Execute(null, CommandTarget);
        }

        public void Redo()
        {
            ApplicationCommands.Redo.Execute(null, CommandTarget);
        }

        public string GetContents()
        {
            using (var memoryStream = new MemoryStream())
            {
                CopyToStream(memoryStream, DataFormats.Text);
                // ToArray copies the whole buffer whatever the stream position is, so there is no
                // need to seek back before decoding.
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        public void Save(string path)
        {
            // FileMode.Create overwrites an existing file. FileShare.Read lets other readers open
            // it while it is written.
            using (var fileStream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                // The file is written as RTF and closed when the using block ends, even if
                // CopyToStream throws.
                CopyToStream(fileStream, DataFormats.Rtf);
            }
        }

        internal void SaveXaml(string filename)
        {
            // Writes the whole FlowDocument as UTF-8 XAML. Unlike Save, it does not clear the
            // playback position or colours first.
            var xmlSettings = new XmlWriterSettings { Encoding = Encoding.UTF8 };

            using (var fileStream = File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read))
            using (var xmlWriter = XmlWriter.Create(fileStream, xmlSettings))
            {
                // The live document object tree is serialized, so locally set property values on
                // it stay in the output.
                XamlWriter.Save(document, xmlWriter);
            }
        }
    }
}
