/*
 * Code-behind for a speech-recognition correction editor that keeps audio timing attached to the
 * text as the user edits. A key press over a selection records the selected word's start and end.
 * The following text change copies that timing onto the new text when it has none, and strips its
 * local colours. Mouse clicks report the clicked word's start time to the view model, while double
 * clicks trim the selection. The view model lives in DataContext, and its Document property change
 * replaces the editor's document.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using DrabeTia.Client.Modules.SpeechRecognition.Models;
namespace DrabeTia.Client.Modules.SpeechRecognition.Views
{
    /// <summary>
    /// Interaction logic for SpeechRecognitionCorrection.xaml
    /// </summary>
    public partial class SpeechRecognitionCorrection
    {
        /// <summary>
        /// Timing captured by OnPreviewKeyDown, used by OnTextChanged to carry audio positions over
        /// to typed text.
        /// </summary>
        private AudioPosition currentWord;
        public SpeechRecognitionCorrection(SpeechCorrectionModel model)
        {
            ViewModel = model;
            InitializeComponent();
            textBox.PreviewMouseLeftButtonDown += OnEditorMouseClick;
            textBox.MouseDoubleClick += OnMouseDoubleClick;
            textBox.PreviewKeyDown += OnPreviewKeyDown;
            textBox.TextChanged += OnTextChanged;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs args)
        {
            // Element holding the caret after the edit, which is where newly typed text lands.
            var parent = textBox.Selection.Start.Parent;
            if (parent == null)
                return;

            var start = Speech.GetStart(parent);
            // Typed text that has not inherited timing starts at -1. It takes the span of the word
            // being replaced, so audio navigation still finds it.
            if (start <= Speech.UnknownAudioPosition && currentWord != null)
            {
                Speech.SetStart(parent, currentWord.Start);
                Speech.SetEnd(parent, currentWord.End);
            }

            //remove color change for words that don't originate from nuance
            var localValues = parent.GetLocalValueEnumerator();
            // Nothing is set locally, so there are no colours to clear.
            if (localValues.Count == 0)
                return;

            while (localValues.MoveNext())
            {
                var entry = localValues.Current;
                // Clearing the local values lets foreground and background come from the parent
                // again.
                if (entry.Property.Equals(TextElement.ForegroundProperty) || entry.Property.Equals(TextElement.BackgroundProperty))
                    parent.SetValue(entry.Property, DependencyProperty.UnsetValue);
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs args)
        {
            // Only an edit over a selection replaces an existing word, so plain typing keeps the
            // previous capture.
            if (textBox.Selection.IsEmpty)
                return;

            var parent = textBox.Selection.Start.Parent;
            var start = Speech.GetStart(parent);
            // Elements without timing (start at -1) leave currentWord unchanged.
            if (start < 0)
                return;

            var end = Speech.GetEnd(parent);
            currentWord = new AudioPosition(start, end);
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs args)
        {
            if (textBox.Selection.IsEmpty)
                return;

            // Continues only if the selection holds a space after its first character. For
            // example, with "hello " the last space is at index 5, so the selection shrinks by one
            // symbol to "hello".
            if (textBox.Selection.Text.LastIndexOf(" ", System.StringComparison.Ordinal) <= 0)
                return;

            var start = textBox.Selection.Start;

            var end = textBox.Selection.End.GetPositionAtOffset(-1, LogicalDirection.Backward);
            if (end == null)
                return;

            textBox.Selection.Select(start, end);
        }

        /// <summary>
        /// Builds the editor with a new empty model.
        /// </summary>
        public SpeechRecognitionCorrection()
            : this(new SpeechCorrectionModel())
        {
        }

        private void OnEditorMouseClick(object sender, MouseButtonEventArgs args)
        {
            if (!ViewModel.IsMouseNavigationEnabled)
                return;

            // Passing true snaps to the nearest text position, so a click beside text still
            // resolves to a word.
            var position = textBox.GetPositionFromPoint(args.GetPosition(this), true);
            if (position == null || position.Parent == null)
                return;

            var start = Speech.GetStart(position.Parent);
            if (start < 0)
                return;

            // Only the start time is known here, so word id and confidence are sent as zero.
            const double confidence = 0;
            const int word = 0;
            ViewModel.OnWordClicked(new WordClickedEventArgs(word, start, confidence));
        }

        public SpeechCorrectionModel ViewModel
        {
            get { return DataContext as SpeechCorrectionModel; }
            set
            {
                // Unhooks the old model first so it can no longer push documents into this editor.
                if (DataContext != null && ViewModel != null)
                    ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;

                DataContext = value;

                if (value != null)
                    value.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only a document change is acted on; other property changes are ignored.
            if (args.PropertyName != "Document")
                return;

            if (ViewModel == null)
                return;

            textBox.Document = ViewModel.Document;
        }

        /// <summary>
        /// Mirrors whether the editor can undo, so the view model can enable or disable its undo
        /// control.
        /// </summary>
        private void UndoCommandOnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            ViewModel.IsUndoEnabled = e.CanExecute;
        }

        private void RedoCommandOnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            ViewModel.IsRedoEnabled = e.CanExecute;
        }

        /// <summary>
        /// Immutable snapshot of a word's start and end times.
        /// </summary>
        private class AudioPosition
        {
            public readonly double Start;
            public readonly double End;

            public AudioPosition(double start, double end)
            {
                Start = start;
                End = end;
            }
        }
    }
}
