// Stand-in for Nuance SpeechAnywhere's voice user interface controller and its text control
// contract: the controller attaches the text controls of a recognition document to the (absent)
// speech service.
namespace Nuance.SpeechAnywhere.Custom
{
    public delegate void TextChangedEvent(object sender, int start, int length, string newText, int selectionStart, int selectionLength, long ticks);

    public delegate void SelectionChangedEvent(object sender, int start, int length, long ticks);

    public delegate void FocusChangedEvent(object sender, bool focused, long ticks);

    /// <summary>A text control the speech service reads and writes.</summary>
    public interface ITextControl
    {
        bool Focused { get; set; }
        int TextLength { get; }
        string NewlineFormatString { get; }
        string ParagraphFormatString { get; }
        void GetSelection(ref int start, ref int length);
        string GetText(int start, int length);
        void ReplaceText(int start, int length, string newText);
        void SetSelection(int start, int length);
    }

    /// <summary>What a text control tells the speech service.</summary>
    public interface ITextControlEvents
    {
        event TextChangedEvent TextChanged;
        event SelectionChangedEvent SelectionChanged;
        event FocusChangedEvent FocusChanged;
    }
}

namespace Nuance.SpeechAnywhere.Custom.Internal
{
    using System;
    using System.Collections.Generic;

    public class InternalVuiController : IDisposable
    {
        private readonly Dictionary<object, string> fieldIds = new Dictionary<object, string>();
        private object[] controls;

        public string Language { get; set; }

        public string Topic { get; set; }

        public bool Focused { get; set; }

        /// <summary>The recognition document open, or null.</summary>
        public string DocumentId { get; private set; }

        public void SetDocumentFieldId(object control, string fieldId)
        {
            fieldIds[control] = fieldId;
        }

        public void Open(object[] controls)
        {
            Open(controls, Guid.NewGuid().ToString());
        }

        public void Open(object[] controls, string documentId)
        {
            this.controls = controls;
            DocumentId = documentId;
        }

        /// <summary>Takes up the controls again after the language or topic changed.</summary>
        public void Synchronize(object[] controls)
        {
            this.controls = controls;
        }

        public void Close()
        {
            Close(DocumentId);
        }

        public void Close(string documentId)
        {
            controls = null;
            DocumentId = null;
        }

        public void Dispose()
        {
            controls = null;
            fieldIds.Clear();
        }
    }
}
