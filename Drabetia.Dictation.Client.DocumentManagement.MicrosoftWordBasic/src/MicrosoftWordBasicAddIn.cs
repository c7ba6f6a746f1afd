/*
 * Adapts Microsoft Word automation to the IDocumentManager contract. It opens a new document,
 * either from a template or from a macro, or it opens an existing file. It fills job bookmarks,
 * keeps character and word counts for change detection, raises opened, saved and closed events,
 * and closes with save, discard or delete. The state field gates every query: the Open methods set
 * State.Open, and closing paths set State.Closed. For Word version 11 and later, the
 * DocumentBeforeSave and DocumentBeforeClose handlers cancel Word's own action and route it
 * through CompatibilitySave and CompatibilityClose. Two ignore flags make the nested Word events
 * return at once.
 */
namespace MicrosoftWordBasic
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
    using Drabetia.Client.Services.Composition;
    using DrabeTia.Client.Services.DocumentManagement;
    using DrabeTia.Libraries.Diagnostics;

	#region Microsoft Word 2000 Add-In.

    [AddIn("Microsoft Word Basic", typeof(IDocumentManager), Version = "1.0.0.0",
        Description = "Provides integration support for Microsoft Word 2003 - 2010",
        Publisher = "DrabeTia")]
    public partial class MicrosoftWordBasicAddIn : IDocumentManager
    {
		#region Private Fields

		/// <summary>
		/// Compared with COMException.ErrorCode in CompatibilitySave. Only this code leads to the
		/// hidden-window Retry/Cancel prompt; any other COM error ends the save attempt at once.
		/// </summary>
		private const int ComInsufficientPermissionErrorCode = -2146823132;

        /// <summary>
        /// URI carried in the document events. Open from a template sets it to doc.Name, the other
        /// Open sets it to the caller's URI, and GetDocumentStates replaces it with GetURI() on
        /// each save or close.
        /// </summary>
        private string documentURI = string.Empty;
        /// <summary>
        /// Passed by ref for every optional COM parameter so Word applies its defaults. It is a
        /// field because the interop signatures need ref object variables.
        /// </summary>
        private object missing = System.Type.Missing;

        #region Compatibility Check

        //Compatibility with microsoft office versions
        private const decimal OFFICE_2010 = 14.0m;
        private const decimal OFFICE_2007 = 12.0m;
        private const decimal OFFICE_2003 = 11.0m;
        /// <summary>
        /// Returned by GetSafeOfficeVersion when Word's version cannot be converted. Because 14.0
        /// &gt;= OFFICE_2003, a failed check selects the newer save and close paths.
        /// </summary>
        private const decimal DEFAULT_OFFICE = 14.0m; //Default setting if version check fails

        #endregion
        /// <summary>
        /// Matched by SupportsURI and copied out by SupportedProtocols. The entries are lower case
        /// because the parsed scheme is lowered before comparison.
        /// </summary>
        private readonly string[] supportedProtocols = { "file", "http", "https", "ftp" };

        #endregion Private Fields

        #region Private Members

        /// <summary>
        /// The one document this instance manages. The Word event handlers compare the event's
        /// document to it by Name and Path, so events for other open documents are ignored.
        /// </summary>
        private Microsoft.Office.Interop.Word._Document doc;
        private IJobInfo jobInfo;
        private bool isDisposed;
        /// <summary>
        /// Character count taken at open and refreshed by GetDocumentStates on each save or close.
        /// HasChanges compares the live count with this baseline.
        /// </summary>
        private int lastSaveCharacters;
        private State state;
        /// <summary>
        /// Both template counts are captured right after a template or macro open and reset to zero
        /// when an existing file is opened.
        /// </summary>
        private int templateCharacterCount;
        private int templateWordCount;
        private Microsoft.Office.Interop.Word.Application word;
        #endregion

        #region Properties

        public string Name
        {
            get { return "Microsoft Word Basic"; }
        }

        public State State
        {
            get { return state; }
        }

        /// <summary>
        /// The document has been saved since the last Character Count.
        /// </summary>
        public bool Saved
        {
            // Reports true when nothing is open, so a closed manager reads as saved. It reports
            // false if Word throws.
            get { return getSaved(); }
        }

        /// <summary>
        /// Whether Changes have been made since the last Character Count.
        /// </summary>
        public bool HasChanges
        {
            // Only the character total is compared. Replacing "a" with "b" keeps 1 == 1 and
            // reports no change, while typing one character into a 120-character document gives
            // 121 != 120 and reports a change.
            get { return hasDocumentBeenChanged(); }
        }

        /// <summary>
        /// Returns the number of characters in the loaded template.
        /// </summary>
        public int TemplateCharacterCount
        {
            get { return templateCharacterCount; }
        }

        /// <summary>
        /// Returns the number of words in the loaded template.
        /// </summary>
        public int TemplateWordCount
        {
            get { return templateWordCount; }
        }

        public int DocumentCharacterCount
        {
            get { return getCharacterCount(); }
        }

        public int DocumentWordCount
        {
            get { return getWordCount(); }
        }

        /// <summary>
        /// does this document require any settings to be set.
        /// </summary>
        public bool IsConfigured
        {
            get { return true; }
        }

        /// <summary>
        /// Get this documents URI.
        /// </summary>
        public string DocumentURI
        {
            get
            {
                try
                {
                    // The checks run before any Word call, so a disposed, empty or closed manager
                    // returns an empty string without touching COM.
                    if (isDisposed)
                        return string.Empty;
                    if (doc == null)
                        return string.Empty;
                    if (state != State.Open)
                        return string.Empty;

                    // A saved document has a non-empty Path and gets its full location from
                    // GetURI. A new document that was never saved has an empty Path, so only its
                    // Word name is returned, and CopyDocument then finds no such file.
                    return doc.Path.Length > 0 ? GetURI() : doc.Name;
                }
                catch (Exception e)
                {
                    Logger.Error(string.Format("Couldn't get DocumentURI: {0}", e.Message), e);
                    return string.Empty;
                }
            }
        }
        public IList<string> SupportedProtocols
        {
            get
            {
                IList<string> protocols = new List<string>();
                // A new list is built on each call, so callers can change it without affecting
                // supportedProtocols.
                for (int i = 0; i < supportedProtocols.GetLength(0); i++)
                {
                    protocols.Add(supportedProtocols[i]);
                }
                return protocols;
            }
        }
        public IFeatureSupport FeatureSupport
        {
            // A fresh instance is returned on each access; every flag it reports is constant true.
            get { return new featureSupport(); }
        }
        #endregion

        #region Events

        protected virtual void OnDocumentOpened(DocumentEventArgs e)
        {
            if (DocumentOpened != null)
                DocumentOpened(this, e);
        }

        protected virtual void OnDocumentClosed(DocumentEventArgs e)
        {
            if (DocumentClosed != null)
                DocumentClosed(this, e);
        }

        protected virtual void OnDocumentSaved(DocumentEventArgs e)
        {
            if (DocumentSaved != null)
                DocumentSaved(this, e);
        }

        public event EventHandler<DocumentEventArgs> DocumentOpened;
        public event EventHandler<DocumentEventArgs> DocumentClosed;
        public event EventHandler<DocumentEventArgs> DocumentSaved;

        #endregion Events

        #region Methods

        /// <summary>
        /// The flag is set first, so every public method's isDisposed check fails from here on,
        /// even if DestroyWordObject throws.
        /// </summary>
        public void Dispose()
        {
            // indicate we have disposed of our state...
            isDisposed = true;
            DestroyWordObject();
        }

        public bool SupportsURI(string documentUri)
        {
            try
            {
                if (isDisposed)
                    return false;
                // A relative or malformed string throws UriFormatException, caught below as false.
                // A null argument throws ArgumentNullException, which is not caught. A local path
                // such as C:\a.doc parses with scheme "file" and is accepted.
                string protocol = new Uri(documentUri).Scheme.ToLower();
                for (int i = 0; i < supportedProtocols.GetLength(0); i++)
                {
                    if (supportedProtocols[i].Equals(protocol))
                        return true;
                }
                return false;
            }
            catch (UriFormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a new document for a job. It first tries the job's macro and falls back to
        /// adding a document from TemplateURI, or a blank document when TemplateURI is empty. It
        /// then records the template baseline counts and raises DocumentOpened.
        /// </summary>
        public bool Open(IJobInfo docInfo, string TemplateURI)
        {
            try
            {
                Logger.Debug("MicrosoftWordBasicAddin Open");
                if (isDisposed)
                    return false;

                if (word == null)
                    CreateWordObject();
                // Creating Word can leave the field null; in that case the method returns false
                // without raising an event.
                if (word == null)
                    return false;

                jobInfo = docInfo;
                object templateURI = TemplateURI;
                // Counted before the macro runs so that the macro's effect can be detected by a
                // change in the document count.
                int currentDocumentCount = word.Documents.Count;

                Logger.Debug("MicrosoftWordBasicAddin jobInfo.Macro=" + jobInfo.Macro);

                // The macro path needs three things: a non-empty jobInfo.Macro, a Run call that
                // does not throw, and a changed document count. For example, 2 documents before
                // and 3 after means the macro created the active document. Otherwise a document is
                // added.
                if (RunMacro(jobInfo.Macro) && word.Documents.Count != currentDocumentCount)
                {
                    doc = word.ActiveDocument;
                    PopulateBookmarks(docInfo);
                    // A follow-up macro named with a "Loaded" suffix runs after bookmarks are
                    // filled (for example "Letter" then "LetterLoaded"). Its result is ignored.
                    RunMacro(jobInfo.Macro + "Loaded");
                }
                else
                {
                    doc = TemplateURI.Length > 0
                        ? word.Documents.Add(ref templateURI, ref missing, ref missing, ref missing)
                        : word.Documents.Add(ref missing, ref missing, ref missing, ref missing);
                    PopulateBookmarks(docInfo);
                }

                // Makes the new document the active one and brings Word to the foreground.
                doc.Activate();
                doc.Application.Activate();

                // done
                state = State.Open;
                // record that - so that we can tell wehn the document has any changes.
                templateCharacterCount = getCharacterCount();
                // These counts must follow the state = State.Open line, because getCharacterCount
                // and getWordCount return 0 in any other state. They also follow
                // PopulateBookmarks, so inserted job data is part of the template baseline.
                templateWordCount = getWordCount();
                lastSaveCharacters = getCharacterCount();

                // A new document has no path yet, so its Word name is used as the URI for the
                // event.
                documentURI = doc.Name;
                OnDocumentOpened(new documentEventArgs(documentURI, docInfo.JobNumber));
                return true;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.Open", e);
                // On any failure the state is set to Closed and the Word object is dropped. The
                // caller gets false and no DocumentOpened event.
                state = State.Closed;
                DestroyWordObject();
                return false;
            }
        }

        /// <summary>
        /// Opens an existing file by URI, with every other Open option left to Word's defaults. No
        /// macro or bookmarks run, and the template counts are set to zero.
        /// </summary>
        public bool Open(string documentUri, IJobInfo docInfo)
        {
            try
            {
                if (isDisposed)
                    return false;

                if (word == null)
                    CreateWordObject();
                if (word == null)
                    return false;

                jobInfo = docInfo;
                object uri = documentUri;
                doc = word.Documents.Open(ref uri, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                // The state must be Open before counting; otherwise getCharacterCount would return
                // 0 as the baseline.
                state = State.Open;
                lastSaveCharacters = getCharacterCount();

                templateWordCount = 0;
                templateCharacterCount = 0;

                // The caller's URI is kept as given, not Word's name or path.
                documentURI = documentUri;
                doc.Activate();
                doc.Application.Activate();
                OnDocumentOpened(new documentEventArgs(documentURI, docInfo.JobNumber));
                return true;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.Open (existing)", e);
                DestroyWordObject();
                state = State.Closed;
                return false;
            }
        }

        /// <summary>
        /// Closes the open document according to action. The finally block calls DestroyWordObject
        /// on every call, including the early false returns for a disposed, empty or closed
        /// manager.
        /// </summary>
        public bool Close(CloseAction action, string customAction)
        {
            try
            {
                if (isDisposed)
                    return false;

                // don't bother if nothing is loaded.
                if (doc == null)
                    return false;

                // don't bother if we already have.
                if (state != State.Open)
                    return false;

                // Both objects are passed as Word's SaveChanges argument. promptUser holds true,
                // which means save, and saveChanges holds false, which means discard.
                // CompatibilityClose casts the value to bool.
                object saveChanges = false;
                object promptUser = true;
                switch (action)
                {
                    case CloseAction.Save:
                        CompatibilityClose(ref promptUser, ref missing, ref missing);
                        break;
                    case CloseAction.Discard:
                        CompatibilityClose(ref saveChanges, ref missing, ref missing);
                        break;
                    case CloseAction.Delete:
                        // The path is read before closing, because GetURI returns an empty string
                        // once doc is gone or the state is no longer Open.
                        string delPath = GetURI();
                        CompatibilityClose(ref saveChanges, ref missing, ref missing);
                        // Only an existing local file is deleted. A web path or an empty path
                        // fails File.Exists, so nothing is removed.
                        if (System.IO.File.Exists(delPath))
                            System.IO.File.Delete(delPath);
                        break;
                }
                // An action matching no case closes nothing and still returns true.
                return true;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.Open (existing)", e);
                return false;
            }
            finally
            {
                DestroyWordObject();
            }
        }

        public bool CopyDocument(string Path)
        {
            try
            {
                if (isDisposed)
                    return false;

                // Only an open document can be copied; Closed and Initialized are rejected.
                if (state == State.Closed || state == State.Initialized)
                    return false;

                // Each DocumentURI access queries Word again through the property's checks.
                if (DocumentURI.Length <= 0)
                    return false;

                // A copy happens only when the URI is an existing local file. A web URI, or an
                // unsaved document's bare name, skips the copy and still returns true.
                if (System.IO.File.Exists(DocumentURI))
                {
                    // The existing target is deleted first, because File.Copy without overwrite
                    // throws when the destination exists.
                    if (System.IO.File.Exists(Path))
                        System.IO.File.Delete(Path);
                    System.IO.File.Copy(DocumentURI, Path);
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.CopyDocument", e);
                return false;
            }
        }

        /// <summary>
        /// Reports every optional feature as supported.
        /// </summary>
        protected class featureSupport : IFeatureSupport
        {
            public bool onDocumentOpened
            {
                get { return true; }
            }

            public bool onDocumentClosed
            {
                get { return true; }
            }

            public bool onDocumentSaved
            {
                get { return true; }
            }

            public bool CopyDocument
            {
                get { return true; }
            }

            public bool Saved
            {
                get { return true; }
            }

            public bool HasChanges
            {
                get { return true; }
            }

            public bool WordCount
            {
                get { return true; }
            }
        }

        /// <summary>
        /// Nothing is configured here. The method always succeeds, which matches IsConfigured
        /// returning true.
        /// </summary>
        public bool Configure(string SkinName)
        {
            return true;
        }

        /// <summary>
        /// Immutable event arguments: the URI and job number are fixed when the instance is
        /// created.
        /// </summary>
        protected class documentEventArgs : DocumentEventArgs
        {
            private int jobNumber;
            private string documentURI = string.Empty;

            public documentEventArgs(string DocumentURI, int JobNumber)
            {
                documentURI = DocumentURI;
                jobNumber = JobNumber;
            }

            public override string DocumentURI
            {
                get { return documentURI; }
            }

            public override int JobNumber
            {
                get { return jobNumber; }
            }
        }

        /// <summary>
        /// Wraps a raw window handle so it can be passed as the owner window to MessageBox.Show.
        /// </summary>
        protected class WindowWrapper : System.Windows.Forms.IWin32Window
        {
            private IntPtr _hwnd;

            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle
            {
                get { return _hwnd; }
            }
        }

        #endregion Methods

        #region Private Methods

        /// <summary>
        /// Writes job fields into named bookmarks; only CorrectedText passes true as the third
        /// argument. One try covers all the calls, so an exception skips the remaining bookmarks
        /// and is swallowed, and Open carries on.
        /// </summary>
        private void PopulateBookmarks(IJobInfo docInfo)
        {
            try
            {
                SetBookmark("AuthorName", AuthorName(docInfo), false);
                SetBookmark("AuthorPhone", docInfo.AuthorPhone, false);
                SetBookmark("AuthorEmail", docInfo.AuthorEmail, false);
                SetBookmark("AuthorTitle", docInfo.AuthorTitle, false);
                SetBookmark("AuthorMobile", docInfo.AuthorMobile, false);
                SetBookmark("Jobnumber", docInfo.JobNumber.ToString(), false);
                SetBookmark("Department", docInfo.DepartmentDescription, false);
                SetBookmark("Jobtype", docInfo.JobTypeDescription, false);
                SetBookmark("Notes", docInfo.Notes, false);
                SetBookmark("Key", docInfo.KeyField, false);
                SetBookmark("User1", docInfo.User1, false);
                SetBookmark("User2", docInfo.User2, false);
                SetBookmark("User3", docInfo.User3, false);
                SetBookmark("User4", docInfo.User4, false);
                SetBookmark("User5", docInfo.User5, false);
                SetBookmark("UserDesc1", docInfo.User1Desc, false);
                SetBookmark("UserDesc2", docInfo.User2Desc, false);
                SetBookmark("UserDesc3", docInfo.User3Desc, false);
                SetBookmark("UserDesc4", docInfo.User4Desc, false);
                SetBookmark("UserDesc5", docInfo.User5Desc, false);
                SetBookmark("Typist", docInfo.TypistName, false);
                SetBookmark("CorrectedText", docInfo.RecognizedText, true);
                SetBookmark("Data1", docInfo.Data1, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Joins the salutation, first name and last name, skipping null or empty parts. For
        /// example, " Dr ", "Ann" and null give "Dr Ann " after appending, and the final Trim
        /// removes the trailing space.
        /// </summary>
        private string AuthorName(IJobInfo docInfo)
        {
            System.Text.StringBuilder name = new System.Text.StringBuilder();
            if (!String.IsNullOrEmpty(docInfo.AuthorSalutation))
                name.Append(docInfo.AuthorSalutation.Trim() + " ");
            if (!String.IsNullOrEmpty(docInfo.AuthorFirstName))
                name.Append(docInfo.AuthorFirstName.Trim() + " ");
            if (!String.IsNullOrEmpty(docInfo.AuthorLastName))
                name.Append(docInfo.AuthorLastName.Trim());
            return name.ToString().Trim();
        }
        
        /// <summary>
        /// Returns true only when the name is non-empty and Word's Run does not throw. A null name
        /// throws inside the try and returns false. The name is followed by 30 optional arguments,
        /// all left missing.
        /// </summary>
        private bool RunMacro(string macro)
        {
            try
            {
                if (macro.Length > 0)
                {
                    word.Run(
                        macro,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing,
                        ref missing);
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns 0 when no document is loaded, when it is not open, or when Word throws. Callers
        /// therefore cannot tell an empty document from a failure.
        /// </summary>
        private int getCharacterCount()
        {
            try
            {
                if (doc == null)
                    return 0;

                if (state != State.Open)
                    return 0;

                return doc.Characters.Count;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.documentCharacterCount", e);
                return 0;
            }
        }

        /// <summary>
        /// Same guards as getCharacterCount, but it reads Word's Words collection count.
        /// </summary>
        private int getWordCount()
        {
            try
            {
                if (doc == null)
                    return 0;

                if (state != State.Open)
                    return 0;

                return doc.Words.Count;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.documentCharacterCount", e);
                return 0;
            }
        }

        /// <summary>
        /// Compares the live character count with lastSaveCharacters. Any COM error reads as no
        /// change.
        /// </summary>
        private bool hasDocumentBeenChanged()
        {
            try
            {
                // if nothing is open, then it cannot have been changed.
                if (doc == null)
                    return false;

                // in anything but the open state characters is likely to have been changed
                // (as is currently the case while the document is closing) - so get out first
                if (state != State.Open)
                    return false;

                // if there are more characters than when last called
                if (doc.Characters.Count != lastSaveCharacters)
                    return true;

                // it really doesn't look like it has been changed
                return false;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.hasDocumentBeenChanged", e);
                return false;
            }
        }

        /// <summary>
        /// True when nothing is open, Word's Saved flag when open, and false if reading it throws.
        /// </summary>
        private bool getSaved()
        {
            try
            {
                if (doc == null)
                    return true;
                if (state != State.Open)
                    return true;

                return doc.Saved;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.getSaved", e);
                return false;
            }
        }

        private string GetURI()
        {
            if (doc == null)
                return string.Empty;

            if (state != State.Open)
                return string.Empty;

            // Web folders, http or https, are joined with "/"; every other path is joined as a
            // local path with a backslash.
            if (doc.Path.ToLower().StartsWith("http:") || doc.Path.ToLower().StartsWith("https:"))
                return doc.Path + "/" + doc.Name;

            string path = doc.Path + @"\";
            return System.IO.Path.Combine(path, doc.Name);
        }

        /// <summary>
        /// Refreshes the URI and the change baseline. It needs doc to be non-null, and it yields an
        /// empty URI unless the state is still Open.
        /// </summary>
        private void GetDocumentStates()
        {
            documentURI = GetURI();
            lastSaveCharacters = doc.Characters.Count;
        }

        /// <summary>
        /// The baseline is refreshed before the event, so Saved handlers see HasChanges as false.
        /// </summary>
        private void DocumentSaving()
        {
            GetDocumentStates();
            OnDocumentSaved(new documentEventArgs(documentURI, jobInfo.JobNumber));
        }

        /// <summary>
        /// The event fires while the state is still Open, so GetURI returns the real path. Only
        /// then is the state set to Closed and the Word object dropped.
        /// </summary>
        private void DocumentClosing()
        {
            GetDocumentStates();
            OnDocumentClosed(new documentEventArgs(documentURI, jobInfo.JobNumber));
            state = State.Closed;
            DestroyWordObject();
        }

        #region Event Subscription
        /// <summary>
        /// Set by CompatibilitySave and CompatibilityClose while they act on Word themselves, so
        /// the handlers below return at once for the nested events. Each flag is cleared again in
        /// finally blocks.
        /// </summary>
        private bool compatibilityIgnoreEventsOnSave;
        private bool compatibilityIgnoreEventsOnClose;
        /// <summary>
        /// Compared with OFFICE_2003 to choose between the interception paths and the pass-through
        /// paths.
        /// </summary>
        private decimal version;

        /// <summary>
        /// Handler with Word's DocumentBeforeClose signature. For version 11 and later it cancels
        /// closing an unsaved document and asks the user to save, discard or keep it. A close that
        /// is not cancelled runs DocumentClosing.
        /// </summary>
        void word_DocumentBeforeClose(Microsoft.Office.Interop.Word.Document Doc, ref bool Cancel)
        {
            object saveChanges = false;
            object promptUser = true;
            // Returning here skips the finally below, so the flag stays set until
            // CompatibilityClose's own finally clears it.
            if (compatibilityIgnoreEventsOnClose)
                return;
            try
            {
                if (Doc.Name == doc.Name && Doc.Path == doc.Path)
                {
	                if (version >= OFFICE_2003 && Doc.Saved == false)
	                {
	                    // Cancel is set before the prompt, so Word neither closes nor asks on its
	                    // own. Any close then happens through CompatibilityClose.
	                    Cancel = true;
	                    // The main window of the first WINWORD process found becomes the owner of
	                    // the prompt.
	                    System.Diagnostics.Process [] procs = System.Diagnostics.Process.GetProcessesByName("WINWORD");
	                    string fileName = doc.Name;
	                    // The extension is stripped for display. For example, Report.v2.docx
	                    // becomes Report.v2, while a name whose only dot is at index 0 stays
	                    // whole.
	                    if (fileName.LastIndexOf('.')>0)
	                        fileName = fileName.Remove(fileName.LastIndexOf('.'));
	                    switch (System.Windows.Forms.MessageBox.Show(new WindowWrapper(procs[0].MainWindowHandle), String.Format(DrabeTia.Client.Resources.LangStrings.WordSaveDiscardChangesConfirm, fileName), DrabeTia.Client.Resources.LangStrings.WordSaveDiscardChangesConfirmTitle + " - " + DrabeTia.Client.Resources.LangStrings.ClientProductName, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1))
	                    {
	                        case System.Windows.Forms.DialogResult.Yes:
	                            CompatibilityClose(ref promptUser, ref missing, ref missing);
	                            break;
	                        case System.Windows.Forms.DialogResult.Cancel:
	                            // On Cancel the document stays open; the URI and baseline are
	                            // refreshed.
	                            GetDocumentStates();
	                            break;
	                        case System.Windows.Forms.DialogResult.No:
	                            CompatibilityClose(ref saveChanges, ref missing, ref missing);
	                            DestroyWordObject();
	                            break;
	                    }
	                }

                    // Cancel is still false when the document was already saved or the version is
                    // below 11, so Word's close goes ahead and DocumentClosing reports it.
                    if (Cancel == false)
	                    DocumentClosing();
                }
            } catch (Exception e) {
                Logger.Error("Exception in MicrosoftWordBasic.word_DocumentBeforeClose", e);
            }
            finally 
            {
                compatibilityIgnoreEventsOnClose = false;
            }
        }

        /// <summary>
        /// Handler with Word's DocumentBeforeSave signature. For version 11 and later it replaces a
        /// plain save of a saved document with CompatibilitySave, and it leaves save-as cases to
        /// Word.
        /// </summary>
        private void word_DocumentBeforeSave(Microsoft.Office.Interop.Word.Document Doc, ref bool SaveAsUI, ref bool Cancel)
        {
            if (compatibilityIgnoreEventsOnSave)
                return;
            try
            {
                if (Doc.Name == doc.Name && Doc.Path == doc.Path)
                {
                    // Below version 11, Word's save proceeds and DocumentSaving runs only if no
                    // earlier handler set Cancel.
                    if (version >= OFFICE_2003)
                    {
                        // Both early returns leave Cancel false, so Word's own save or save-as
                        // runs and DocumentSaving is not called from here.
                        if (Doc.Path.Equals(string.Empty) && !SaveAsUI)//prevent it doing save recursively when a save as pops up
                            return;
                        if (!Doc.Path.Equals(string.Empty) & SaveAsUI)//prevent it doing save recursively when a save as pops up
                            return;
                        // Word's save is cancelled and redone through CompatibilitySave. That
                        // method's ignore flag makes the nested save event return at once.
                        Cancel = true;
                        CompatibilitySave();
                    }
                    else if (Cancel == false)
                        DocumentSaving();
                }
            }
            catch (Exception e)
            {
                Logger.Error("Exception in MicrosoftWordBasic.word_DocumentBeforeSave", e);
            }
            finally
            {
                compatibilityIgnoreEventsOnSave = false;
            }
        }
        

        /// <summary>
        /// For version 11 and later the document is closed with saving turned off, after an
        /// optional explicit save, so the closed event and State.Closed are set before Word
        /// drops the document; older versions pass saveChanges straight to Word.
        /// </summary>
        private void CompatibilityClose(ref object saveChanges, ref object orignalFormat, ref object routeDocument) {
            try
            {
                if (version >= OFFICE_2003)
                {
                    // Passed as Word's SaveChanges so that Word itself neither saves nor prompts
                    // during Close.
                    object recovery = false;
                    compatibilityIgnoreEventsOnClose = true;
                    if ((bool)saveChanges)
                    {
                        // A failed save returns before anything is closed; the document stays open
                        // and the finally still clears the flag.
                        if (!CompatibilitySave())
                            return;
                        GetDocumentStates();
                    }

                    // Raised before Close, while the document and jobInfo are still readable.
                    OnDocumentClosed(new documentEventArgs(documentURI, jobInfo.JobNumber));
                    state = State.Closed;
                    doc.Close(ref recovery, ref orignalFormat, ref routeDocument);
                    // Saved reads doc after Close, and with State.Closed already set it returns
                    // true through getSaved, so the Word object is released.
                    if (Saved || (bool)saveChanges)
                        DestroyWordObject();
                }
                else
                    doc.Close(ref saveChanges, ref orignalFormat, ref routeDocument);
            }
            finally 
            {
                compatibilityIgnoreEventsOnClose = false;            
            }
        }
        /// <summary>
        /// Returns false when the last save attempt raised a COM error; a permission error hides
        /// the window, tells the user and tries again while the user chooses Retry.
        /// </summary>
        private bool CompatibilitySave() {
            // Starts as true, so an older-version save that throws nothing reports success.
            bool saved = true;
            try
            {
                if (version >= OFFICE_2003)
                {
                    compatibilityIgnoreEventsOnSave = true;
                    bool retry = true;
                    while (retry) {
                        try
                        {
                            // retry is reset before each attempt, so only the permission branch
                            // can loop.
                            retry = false;
                            doc.Save();
                            saved = true;
                        }
                        catch (System.Runtime.InteropServices.COMException e)
                        {
                            Logger.Debug("Save Blocked by user caused Exception in MicrosoftWordBasic.CompatibilitySave", e);
                            saved = false;
                            // Any other COM error leaves retry false, so the loop ends with saved
                            // false.
                            if (e.ErrorCode == ComInsufficientPermissionErrorCode)
                            {
                                // The document window is hidden while the message box is shown and
                                // made visible again afterwards.
                                doc.ActiveWindow.Visible = false;
                                retry = System.Windows.Forms.MessageBox.Show("Unable to save to the given location due to insufficient write privileges.", "Drabetia", System.Windows.Forms.MessageBoxButtons.RetryCancel) == System.Windows.Forms.DialogResult.Retry;
                                doc.ActiveWindow.Visible = true;
                            }
                        }
                    }
                    // Runs after the loop whatever the outcome, refreshing the baseline and
                    // raising DocumentSaved.
                    DocumentSaving();
                }
                else {
                    try
                    {
                        // Older versions get one attempt with no retry prompt and no
                        // DocumentSaving call here.
                        doc.Save();
                    }
                    catch (System.Runtime.InteropServices.COMException e)
                    {
                        Logger.Debug("Save Blocked by user caused Exception in MicrosoftWordBasic.CompatibilitySave", e);
                        saved = false;
                    }
                }
            }
            finally
            {
                compatibilityIgnoreEventsOnSave = false;            
            }
            return saved;
        }

        #endregion

        private decimal GetSafeOfficeVersion()
        {
            try
            {
                // Word's version string is converted to a decimal, so "14.0" becomes 14.0m. Any
                // conversion or COM failure falls back to DEFAULT_OFFICE.
                return Convert.ToDecimal(word.Version);
            }
            catch (Exception exc)
            {
                Logger.Warning("Exception in MicrosoftWordBasic.CreateWordObject getting Office version", exc);
                return DEFAULT_OFFICE;
            }
        }

		#endregion
	}

    #endregion
}
