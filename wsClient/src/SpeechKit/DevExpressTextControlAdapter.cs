using System;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Nuance.SpeechAnywhere.Custom;
using DrabeTia.Libraries.Diagnostics;
using System.Windows.Forms;
using System.Text;
using Drabetia.Dictation.Core.Threading;

namespace DrabeTia.Client.SpeechKit
{
  /// <summary>
  /// A text control adapter for the DevExpress Rich Text Editor control.
  /// </summary>
  public class DevExpressTextControlAdapter : ITextControl, ITextControlEvents, IDisposable
  {
    /// <summary>
    /// The DevExpress rich edit control.
    /// </summary>
    private readonly RichEditControl _richEdit;
    private readonly Document _document;
    private bool removedSpace = false;

    private bool _disposed;

    private readonly LazyMethodInvoker _textUpdates;

    /// <summary>
    /// Whether the control scrolls to the caret after the selection is set.
    /// </summary>
    public bool AutoScroll = true;

    /// <summary>
    /// Initializes a new instance of the <see cref="DevExpressTextControlAdapter"/> class.
    /// </summary>
    /// <param name="richEdit">The rich edit.</param>
    public DevExpressTextControlAdapter(RichEditControl richEdit)
    {
      Logger.Debug("Creating TextControlAdapter for DevExpress");
      _textUpdates = new LazyMethodInvoker();
      _richEdit = richEdit;
      _document = richEdit.Document;

      _richEdit.GotFocus += OnGotFocus;
      _richEdit.LostFocus += OnLostFocus;

      _richEdit.SelectionChanged += OnSelectionChanged;

      _richEdit.TextChanged += OnTextChanged;
    }

    private void OnGotFocus(object sender, EventArgs e)
    {
      // GotFocus is raised before FocusChanged.
      if (GotFocus != null) GotFocus(this);

      if (FocusChanged != null) FocusChanged(this, true, GetTicks());
    }

    /// <summary>
    /// Gets the focus.
    /// </summary>
    /// <value>The focus.</value>
    /// 
    public bool Focused
    {
      get
      {
        return _richEdit.Focused;
      }
      // The assigned value is ignored. Any assignment moves focus to the control.
      set
      {
        _richEdit.Focus();
      }
    }

    /// <summary>
    /// Gets the text control length.
    /// </summary>
    /// <value>The length.</value>
    public int TextLength
    {
      get { return _document.Length; }
    }

    /// <summary>
    /// Gets the newline format string.
    /// </summary>
    /// <value>The newline format string.</value>
    public string NewlineFormatString
    {
      // Dictated line breaks are a single "\n", and paragraph breaks are two of them.
      get { return "\n"; }
    }

    /// <summary>
    /// Gets the paragraph format string.
    /// </summary>
    /// <value>The paragraph format string.</value>
    public string ParagraphFormatString
    {
      get { return "\n\n"; }
    }

    /// <summary>
    /// Occurs when the text control gets the focus.
    /// </summary>
    public event Action<Object> GotFocus;

    /// <summary>
    /// Gets the selection.
    /// </summary>
    /// <param name="start">The start.</param>
    /// <param name="length">The length.</param>
    public void GetSelection(ref int start, ref int length)
    {
      var sel = _document.Selection;
      start = sel.Start.ToInt();
      length = sel.Length;

      Logger.Debug("DevExpressTCI GetSelection - start=" + start + " length=" + length + " totalDoc=" + _document.Range.End.ToInt());
    }

    /// <summary>
    /// Gets the text.
    /// </summary>
    /// <param name="start">The start.</param>
    /// <param name="length">The length.</param>
    /// <returns>System.String.</returns>
    public string GetText(int start, int length)
    {
      Logger.Debug("DevExpressTCI GetText- start=" + start + " length=" + length);

      var result = string.Empty;

      string document = GetRichEditRawContent();
      // A length of -1 means the whole document, and start is then ignored.
      var fullRange = length == -1;

      if (fullRange)
      {
        if (document.Length > 0)
        {
          result = document.Substring(0, Math.Max(0, document.Length));
        }
        return result;
      }

      if (start < 0)
      {
        Logger.Debug("DevExpressTCI GetText Invalid start location start=" + start + " resetting to 0");
        start = 0;
      }
      if (length < 0)
      {
        Logger.Debug("DevExpressTCI GetText Invalid length location length=" + length + " resetting to 0");
        length = 0;
      }

      // A start past the end is moved to the end, and a range that overruns the end is cut to what
      // remains. Out-of-range requests therefore return a shorter string or an empty one instead
      // of throwing.
      if (start > document.Length)
      {
        start = Math.Max(0, document.Length);
      }

      if (start + length > document.Length)
      {
        result = document.Substring(start, Math.Max(0, (document.Length - start)));
      }
      else
      {
        result = document.Substring(start, length);
      }

      Logger.Debug("DevExpressTCI GetText - Result - Partial Document" + result);
      return result;
    }

    /// <summary>
    /// Replaces the text.
    /// </summary>
    /// <param name="start">The start.</param>
    /// <param name="length">The length.</param>
    /// <param name="newText">The new text.</param>
    public void ReplaceText(int start, int length, string newText)
    {
      Logger.Debug("DevExpressTCI ReplaceText - start=" + start + " length=" + length + " newText=>" + newText + "<=");

      // A replacement starting with two spaces loses one of them. The flag makes the next
      // SetSelection move the caret back by one to match the shorter text, so SetSelection must
      // follow this call.
      if (newText.StartsWith("  "))
      {
        Logger.Debug("DevExpressTCI ReplaceText remove one leading space");

        newText = newText.Substring(1, newText.Length - 1);

        removedSpace = true;
      }

      if (start < 0)
      {
        Logger.Debug("DevExpressTCI ReplaceText Invalid start location start=" + start + " resetting to 0");
        start = 0;
      }
      if (length < 0)
      {
        Logger.Debug("DevExpressTCI ReplaceText Invalid length location length=" + length + " resetting to 0");
        length = 0;
      }
      // Start and end are kept below Range.Length - 1, so the last position of the document is
      // never part of a replaced range. Example: with Range.Length 20, start 25 and length 3,
      // start becomes 19 and length becomes 0.
      if (start > _document.Range.Length - 1)
      {
        var newStart = _document.Range.Length - 1;
        Logger.Debug("DevExpressTCI ReplaceText Invalid start location start=" + start + " resetting to " + newStart);
        start = newStart;
      }

      if (start + length > _document.Range.Length - 1)
      {
        var newLength = (_document.Range.Length - 1) - start;
        Logger.Debug("DevExpressTCI ReplaceText Invalid length location length=" + length + " for start=" + start + " resetting length=" + newLength);
        length = newLength;
      }
      var range = _document.CreateRange(start, length);
      _document.Replace(range, newText);
    }

    /// <summary>
    /// Sets the selection.
    /// </summary>
    /// <param name="start">The start.</param>
    /// <param name="length">The length.</param>
    public void SetSelection(int start, int length)
    {
      Logger.Debug("DevExpressTCI SetSelection - start=" + start + " length=" + length);

      if (start < 0)
      {
        Logger.Debug("DevExpressTCI SetSelection Invalid start location start=" + start + " resetting to 0");
        start = 0;
      }
      if (length < 0)
      {
        Logger.Debug("DevExpressTCI SetSelection Invalid length length=" + length + " resetting to 0");
        length = 0;
      }

      // The flag is cleared whether or not start is moved, so only the selection right after a
      // shortened replacement is shifted.
      if (removedSpace)
      { //Only fix cursor if we removed the leading space
        removedSpace = false;

        if (start > 0)
        {
          start--;
        }
      }

      _document.Selection = _document.CreateRange(start, length);
      if (AutoScroll)
      {
        _richEdit.ScrollToCaret();
      }
    }

    /// <summary>
    /// Occurs when the text in the control is changed.
    /// </summary>
    public event TextChangedEvent TextChanged;

    /// <summary>
    /// Occurs when the selection in the text control is changed.
    /// </summary>
    public event SelectionChangedEvent SelectionChanged;

    /// <summary>
    /// Occurs when the focus in the text control is changed.
    /// </summary>
    public event FocusChangedEvent FocusChanged;

    private static long GetTicks()
    {
      // This converts the timestamp to milliseconds. Multiplying before dividing keeps the
      // sub-second part that dividing first would drop.
      var ticks = Stopwatch.GetTimestamp() * 1000 / Stopwatch.Frequency;
      return ticks;
    }

    private void OnLostFocus(object sender, EventArgs e)
    {
      if (FocusChanged != null) FocusChanged(this, false, GetTicks());
    }

    private void OnSelectionChanged(object sender, EventArgs e)
    {
      if (SelectionChanged != null)
      {
        SelectionChanged(this, 
          _richEdit.Document.Selection.Start.ToInt(), 
          _richEdit.Document.Selection.Length, 
          GetTicks());
      }
    }

    private void OnTextChanged(object sender, EventArgs e)
    {
      // The full document text is always reported (start 0, length -1), together with the current
      // selection.
      _textUpdates.Invoke(() =>
      {
        if (TextChanged != null)
          TextChanged(this,
            0,
            -1,
            GetText(0, -1),
            _richEdit.Document.Selection.Start.ToInt(),
            _richEdit.Document.Selection.Length,
            GetTicks());
      });
    }
    
    private string GetRichEditRawContent()
    {
      Logger.Debug("DevExpressTCI GetRichEditRawContent");
      using (var m = new MemoryStream(_document.Length))
      {
        // The raw text export is decoded as UTF-16 little-endian below, and its first 2 bytes are
        // skipped as the byte order mark.
        _document.SaveDocument(m, RawTextDocumentExporter.RawTextDocumentFormat);
        var buffer = m.GetBuffer();
        int totalBytesToUse = (int)m.Length;

        //get rid of unicode byte order mark
        int spaceForByteOrderMark = 2;
        // GetBuffer returns the whole backing array, which can be longer than the written data.
        // The clamp keeps the 2-byte offset plus the count inside it. Example: 10 bytes written
        // into a 10-byte buffer gives a count of 8, so 4 characters are decoded.
        if (totalBytesToUse + spaceForByteOrderMark > buffer.Length)
        {
          totalBytesToUse = buffer.Length - spaceForByteOrderMark;
        }

        var chars = Encoding.Unicode.GetChars(buffer,
          index: spaceForByteOrderMark,
          count: Math.Max(0, Math.Min(totalBytesToUse, buffer.Length)));
        var str = new string(chars);

        // Unused buffer bytes past the written data are zero, so any decoded past the content show
        // up as trailing '\0' characters and are removed here.
        str = str.TrimEnd('\0');

        return str;
      }

    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
    protected virtual void Dispose(bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
        {

          _richEdit.GotFocus -= OnGotFocus;
          _richEdit.LostFocus -= OnLostFocus;
          _richEdit.SelectionChanged -= OnSelectionChanged;
          _richEdit.TextChanged -= OnTextChanged;
        }
        _disposed = true;
      }
    }

    /// <summary>
    /// Releases all resources used by this <see cref="DevExpressTextControlAdapter" />.
    /// </summary>
    public void Dispose()
    {
      // Dispose of unmanaged resources.
      Dispose(true);
      // Suppress finalization.
      GC.SuppressFinalize(this);
    }

  }
}
