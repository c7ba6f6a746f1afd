namespace MicrosoftWordBasic
{
    using System;
    using DrabeTia.Client.Shared;
    using DrabeTia.Libraries.Diagnostics;

    /// <summary>
    /// Starting and releasing Word, and filling a bookmark of the job's document.
    /// </summary>
    public partial class MicrosoftWordBasicAddIn
    {
        /// <summary>
        /// Starts Word (shown to the typist), reads its version and listens for the saves and
        /// closes of its documents; word stays null when Word cannot be started.
        /// </summary>
        private void CreateWordObject()
        {
            try
            {
                word = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(ComTypes.GetTypeFromProgID("Word.Application"));
                word.Visible = true;
                version = GetSafeOfficeVersion();
                word.DocumentBeforeClose += word_DocumentBeforeClose;
                word.DocumentBeforeSave += word_DocumentBeforeSave;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.CreateWordObject", e);
                word = null;
            }
        }

        /// <summary>
        /// Stops listening to Word and releases it; Word is quit only when no document is left
        /// open in it, so the typist's other documents stay.
        /// </summary>
        private void DestroyWordObject()
        {
            if (word == null)
                return;
            try
            {
                word.DocumentBeforeClose -= word_DocumentBeforeClose;
                word.DocumentBeforeSave -= word_DocumentBeforeSave;
                if (word.Documents.Count == 0)
                {
                    object saveChanges = false;
                    word.Quit(ref saveChanges, ref missing, ref missing);
                }
                ComTypes.ReleaseComObject(word);
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.DestroyWordObject", e);
            }
            finally
            {
                word = null;
            }
        }

        /// <summary>
        /// Puts the value in the document's bookmark of that name and keeps the bookmark around
        /// it; a document without the bookmark is left as it is. Rich text (the corrected speech
        /// recognition text) is inserted as a file, so Word converts its formatting.
        /// </summary>
        private void SetBookmark(string bookmarkName, string value, bool richText)
        {
            if (value == null || !doc.Bookmarks.Exists(bookmarkName))
                return;

            object name = bookmarkName;
            Microsoft.Office.Interop.Word.Range range = doc.Bookmarks.Item(ref name).Range;
            if (richText && value.Length > 0)
            {
                string rtfFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString() + ".rtf");
                System.IO.File.WriteAllText(rtfFile, value);
                try
                {
                    range.InsertFile(rtfFile, ref missing, ref missing, ref missing, ref missing);
                }
                finally
                {
                    System.IO.File.Delete(rtfFile);
                }
            }
            else
                range.Text = value;

            object bookmarkRange = range;
            doc.Bookmarks.Add(bookmarkName, ref bookmarkRange);
        }
    }
}
