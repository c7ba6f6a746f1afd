using System;
using System.Collections.Generic;
using System.IO;
using unoidl.com.sun.star.beans;
using unoidl.com.sun.star.container;
using unoidl.com.sun.star.document;
using unoidl.com.sun.star.frame;
using unoidl.com.sun.star.lang;
using unoidl.com.sun.star.text;
using unoidl.com.sun.star.uno;
using unoidl.com.sun.star.util;
using uno.util;
using Drabetia.Client.Services.Composition;
using DrabeTia.Client.Services.DocumentManagement;
using DrabeTia.Libraries.Diagnostics;

namespace OpenOfficeBasic
{
    [AddIn("OpenOffice Basic", typeof(IDocumentManager), Version = "1.0.0.0", Description = "Provides integration support for OpenOffice v3.0", Publisher = "DrabeTia")]
    public class OpenOfficeBasicAddIn : IDocumentManager
    {
        #region Private members

        private XEventBroadcaster xComponent = null;
        private XTextDocument xTextDocument = null;

        private readonly string[] supportedProtocols = { "file", "http", "https", "ftp" };
        private readonly string supportedName = "OpenOffice Basic";
        private readonly string blankDocument = "private:factory/swriter";
        private readonly string onSaveDone = "OnSaveDone";
        private readonly string onUnload = "OnUnload";

        private MyDocumentListener documentEvents;

        // The client add-in state
        private State state = State.Initialized;

        private IJobInfo docInfo = null;

        // We need to make sure that we are unattached and disposed.
        private bool isDisposed = false;

        #endregion Private members

        #region Public properties

        /// <summary>
        /// The name of the document manager add-in.
        /// </summary>
        public string Name => supportedName;

        /// <summary>
        /// The document manager state.
        /// </summary>
        public State State => state;

        /// <summary>
        /// A string property that contains the path of the document that's attached
        /// to the document manager.
        /// </summary>
        public string DocumentURI
        {
            get
            {
                try
                {
                    if (isDisposed)
                    {
                        Logger.Debug("Object is disposed");
                        return string.Empty;
                    }

                    if (state != State.Open)
                    {
                        Logger.Debug("Document is not open");
                        return string.Empty;
                    }

                    XStorable xStorable = xTextDocument as XStorable;

                    if (xStorable == null)
                    {
                        Logger.Debug("Document is not open");
                        return string.Empty;
                    }

                    // For a document that has never been stored, getLocation returns an empty
                    // string, new Uri throws, and the catch block below returns an empty string.
                    Uri URI = new Uri(xStorable.getLocation());

                    if (URI.Scheme.ToLower() == "file")
                        return URI.LocalPath;
                    else
                        return URI.OriginalString;
                }
                catch (System.Exception e)
                {
                    Logger.Error(e.Message);
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// This is only appropriate for Word (where an ActiveDocument exists as soon as a
        /// <see cref="Drabetia.Dictation.Client.Core.Dictate.Document"/> instance is created), but for the current set of document
        /// managers this should always be true when this property is accessed.
        /// </summary>
        public bool Saved
        {
            get
            {
                try
                {
                    if (isDisposed)
                    {
                        Logger.Debug("Object is disposed");
                        return false;
                    }

                    if (state != State.Open)
                    {
                        Logger.Debug("Document is not open");
                        return false;
                    }

                    XStorable xStorable = xTextDocument as XStorable;

                    if (xStorable == null)
                    {
                        Logger.Error("There's no Text Document");
                        return false;
                    }

                    // Reports whether the document has a storage location, not whether it has
                    // unsaved changes; HasChanges covers the latter.
                    return xStorable.hasLocation();
                }
                catch (System.Exception e)
                {
                    Logger.Error(e.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Indicates whether the current document has changes or differences from LKG.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                try
                {
                    if (isDisposed)
                    {
                        Logger.Debug("Object is disposed");
                        return false;
                    }

                    if (state != State.Open)
                    {
                        Logger.Debug("Document is not open");
                        return false;
                    }

                    if (xTextDocument == null)
                    {
                        Logger.Error("No Text Document");
                        return false;
                    }

                    XModifiable xModifiable = xTextDocument as XModifiable;

                    if (xModifiable == null)
                    {
                        Logger.Error("No XModifiable service");
                        return false;
                    }

                    return xModifiable.isModified();
                }
                catch (System.Exception e)
                {
                    Logger.Error(e.Message);
                    return false;

                }
            }
        }

        /// <summary>
        /// Returns the number of characters within the current template.
        /// </summary>
        public int TemplateCharacterCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns the number of words in the current Template document.
        /// </summary>
        public int TemplateWordCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the number of characters within the current document.
        /// </summary>
        public int DocumentCharacterCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns the number of words in the current Document.
        /// </summary>
        public int DocumentWordCount
        {
            get { return 0; }
        }

        /// <summary>
        /// A list of supported document protocols.
        /// </summary>
        public IList<string> SupportedProtocols
        {
            get
            {
                IList<string> result = new List<string>();

                // Builds a new list on each call, so callers cannot change the protocol array by
                // modifying the returned list.
                for (int index = 0; index < supportedProtocols.GetLength(0); index++)
                {
                    result.Add(supportedProtocols[index]);
                }

                return result;
            }
        }

        /// <summary>
        /// Specifies which features an Add-In supports.
        /// </summary>
        public IFeatureSupport FeatureSupport => new featureSupport();

        /// <summary>
        /// Indicates whether add-in is configured.
        /// </summary>
        public bool IsConfigured => true;

        #endregion Public properties

        #region Events

        /// <summary>
        /// Raised when a document is opened.
        /// </summary>
        public event EventHandler<DocumentEventArgs> DocumentOpened;

        /// <summary>
        /// Raised when a document is closed.
        /// </summary>
        public event EventHandler<DocumentEventArgs> DocumentClosed;

        /// <summary>
        /// Raised when a document is saved.
        /// </summary>
        public event EventHandler<DocumentEventArgs> DocumentSaved;

        /// <summary>
        /// Raised when a event is triggered by the document.
        /// </summary>
        void MyDocumentListener_onNotify(string eventName)
        {
            if (eventName == onSaveDone)
            {
                DocumentSaved(this, new documentEventArgs(DocumentURI, docInfo.JobNumber));
            }
            else if (eventName == onUnload)
            {
                // DocumentURI is read before CleanUpOpenOffice clears xTextDocument, so the closed
                // event still carries the path; reversing these two lines would report an empty
                // string. Both branches raise the events without a null check, so a notification
                // with no subscriber throws here.
                DocumentClosed(this, new documentEventArgs(DocumentURI, docInfo.JobNumber));
                CleanUpOpenOffice();
            }
        }

        public void Dispose()
        {
            isDisposed = true;

            // We'll clean up just to be sure        
            CleanUpOpenOffice();
        }

        #endregion Events

        #region Public methods

        /// <summary>
        /// Opens a specified template document.
        /// </summary>
        /// <param name="docInfo">The document info instance, containing all the transcription details about the file.</param>
        /// <param name="TemplateURI">URI of the template to attach the document manager from.</param>
        public bool Open(IJobInfo docInfo, string TemplateURI)
        {
            // docInfo is read here, outside the try block, so a null docInfo throws to the caller
            // instead of returning false.
            Logger.Debug("Create a new document from template {0} for job number {1}", TemplateURI, docInfo.JobNumber);

            try
            {
                this.docInfo = docInfo;

                XComponentLoader xOO = GetComponentLoader();

                // An empty or whitespace-only template path loads a new blank Writer document. Any
                // other value must be an absolute URI, otherwise the Uri constructor throws and
                // the catch block below sets the Failed state. A null TemplateURI throws here as
                // well and ends up in the same catch block.
                if (TemplateURI.Trim() == string.Empty)
                {
                    TemplateURI = blankDocument;
                }
                else
                {
                    System.Uri URI = new System.Uri(TemplateURI);

                    TemplateURI = URI.AbsoluteUri;
                }

                Logger.Debug("The absolute template URI is {0}", TemplateURI);

                // The "_blank" target always opens a new frame. A result that does not implement
                // XEventBroadcaster arrives as null, and WireEvents then skips the listener.
                xComponent = xOO.loadComponentFromURL(TemplateURI, "_blank", 0, new PropertyValue[0]) as XEventBroadcaster;

                Logger.Debug("Document loaded");

                WireEvents();

                Logger.Debug("Events wired up");

                xTextDocument = xComponent as XTextDocument;

                if (xTextDocument == null)
                {
                    Logger.Error("XTextDocument is null");
                    CleanUpOpenOffice();
                    state = State.Failed;
                    return false;
                }

                state = State.Open;

                // DocumentOpened is raised once xTextDocument and state are set, so the event
                // carries the document's path (empty for a new document, which has none yet).
                DocumentOpened(this, new documentEventArgs(DocumentURI, docInfo.JobNumber));

                return true;
            }
            catch (System.Exception e)
            {
                Logger.Error(e.Message);

                CleanUpOpenOffice();
                state = State.Failed;
                return false;
            }
        }

        /// <summary>
        /// Opens a specified file.
        /// </summary>
        /// <param name="docURI">URI of the document to attach the document manager from.</param>
        /// <param name="docInfo">The document info instance, containing all the transcription details about the file.</param>
        public bool Open(string docURI, IJobInfo docInfo)
        {
            Logger.Debug("Attempting to open {0}", docURI);

            try
            {
                this.docInfo = docInfo;

                XComponentLoader xOO = GetComponentLoader();

                // docURI must be absolute; a relative path throws UriFormatException, which the
                // catch block turns into a false return and the Failed state.
                System.Uri URI = new System.Uri(docURI);

                docURI = URI.AbsoluteUri;

                Logger.Debug("The absolute URI is {0}", docURI);

                xComponent = xOO.loadComponentFromURL(docURI, "_blank", 0, new PropertyValue[0]) as XEventBroadcaster;

                WireEvents();

                xTextDocument = xComponent as XTextDocument;

                if (xTextDocument == null)
                {
                    Logger.Error("XTextDocument is null");
                    CleanUpOpenOffice();
                    state = State.Failed;
                    return false;
                }

                state = State.Open;

                DocumentOpened(this, new documentEventArgs(DocumentURI, docInfo.JobNumber));

                return true;
            }
            catch (System.Exception e)
            {
                Logger.Error(e.Message);
                CleanUpOpenOffice();
                state = State.Failed;
                return false;
            }
        }

        /// <summary>
        /// Indicates whether a specified URI is supported.
        /// </summary>
        /// <param name="docURI">A URI to be checked.</param>
        public bool SupportsURI(string docURI)
        {
            try
            {
                if (isDisposed)
                {
                    Logger.Debug("Object is disposed");
                    return false;
                }

                string protocol = new Uri(docURI).Scheme.ToLower();

                for (int index = 0; index < supportedProtocols.GetLength(0); index++)
                {
                    if (supportedProtocols[index].Equals(protocol))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (UriFormatException e)
            {
                Logger.Debug(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Closes the currently attached document, and performs a specified action on it.
        /// </summary>
        /// <param name="action">The action that will be taken on the document.</param>
        /// <param name="customAction">Custom action allowing for allow for display of status information, or document
        /// importing if the Word Processor performs server side dictation. Semi-colon separated list.</param>
        public bool Close(CloseAction action, string customAction)
        {
            try
            {
                if (isDisposed)
                {
                    Logger.Debug("Object is disposed");
                    return false;
                }

                if (state != State.Open)
                {
                    Logger.Debug("Document is not open");
                    return false;
                }

                if (xTextDocument == null)
                {
                    Logger.Debug("Document is not open");
                    return false;
                }

                // Any action other than the three handled here skips the close calls, but the
                // finally block still detaches the listener and sets the state to Closed, and the
                // method returns true.
                if (action == CloseAction.Save)
                {
                    SaveDocument();
                    Close();
                }
                else if (action == CloseAction.Discard)
                {
                    Close();
                }
                else if (action == CloseAction.Delete)
                {
                    // The path has to be captured before Close, because the OnUnload notification
                    // runs CleanUpOpenOffice, after which DocumentURI returns an empty string. For
                    // a document that is not stored locally, File.Exists is false and nothing is
                    // deleted.
                    string OpenDocPath = DocumentURI;
                    Close();
                    if (File.Exists(OpenDocPath))
                    {
                        File.Delete(OpenDocPath);
                    }
                }

                return true;
            }
            catch (System.Exception e)
            {
                Logger.Error(e.Message);
                return false;
            }
            finally
            {
                // Runs for every exit path, including the early false returns, so after this call
                // the state is always Closed, even when the document was never open.
                CleanUpOpenOffice();

                state = State.Closed;
            }
        }

        /// <summary>
        /// Copies the currently open document to the specified location, with the specified name.
        /// </summary>
        /// <param name="Path">Specifies the new path of the document.</param>
        /// <returns>true if copy is successful.</returns>
        public bool CopyDocument(string Path)
        {
            try
            {
                if (isDisposed)
                {
                    Logger.Debug("Object is disposed");
                    return false;
                }

                // Unlike the other members, this check also accepts the Closed state. Once the
                // document is closed, however, DocumentURI returns an empty string, so the length
                // check below returns false anyway.
                if (state == State.Failed || state == State.Initialized)
                {
                    Logger.Debug("Document is not open");
                    return false;
                }

                if (DocumentURI.Length <= 0)
                {
                    Logger.Debug("Document path is not set");
                    return false;
                }

                Uri URI = new Uri(DocumentURI);

                if (URI.Scheme.ToLower() != "file")
                {
                    return false;
                }

                // An existing file at the target path is deleted before the copy, because
                // File.Copy without the overwrite flag throws when the target exists. If the
                // source file is missing, nothing is copied and the method still returns true.
                if (File.Exists(DocumentURI))
                {
                    if (File.Exists(Path))
                    {
                        File.Delete(Path);
                    }

                    File.Copy(DocumentURI, Path);
                }

                return true;
            }
            catch (System.Exception e)
            {
                Logger.Error(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Method used to satisfy IDocumentManager.
        /// </summary>
        public bool Configure(string skinName)
        {
            return true;
        }

        #endregion Public methods

        #region Private methods

        private void SaveDocument()
        {
            XStorable xDocument = xTextDocument as XStorable;

            if (xDocument == null)
            {
                Logger.Error("There is no current Text Document");
                return;
            }

            xDocument.store();
        }

        #region Bootstrap UNO services

        /// <summary>
        /// Safe to call more than once: the listener is only detached while xComponent is set, and
        /// all fields end up null either way. It runs from Dispose, from the OnUnload notification,
        /// from failed opens and from the finally block of Close, so a single close can reach it
        /// twice.
        /// </summary>
        private void CleanUpOpenOffice()
        {
            if (xComponent != null)
            {
                Logger.Debug("Removing event listeners");

                xComponent.removeEventListener(documentEvents);
                documentEvents.onNotify -= MyDocumentListener_onNotify;
            }

            xComponent = null;
            xTextDocument = null;
            documentEvents = null;

            // Forces a collection and waits for finalizers so that released UNO proxies are
            // finalized now rather than whenever the runtime chooses.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private XComponentLoader GetComponentLoader()
        {
            XMultiServiceFactory xServiceManager;

            // Bootstraps a UNO context on every open, which connects to an office process and
            // starts one if none is running. Each loader is created fresh and is not cached.
            XComponentContext xContext = Bootstrap.bootstrap();
            xServiceManager = (XMultiServiceFactory)xContext.getServiceManager();
            return (XComponentLoader)xServiceManager.createInstance("com.sun.star.frame.Desktop");
        }

        private void WireEvents()
        {
            if (xComponent != null)
            {
                Logger.Debug("Adding event listeners");

                documentEvents = new MyDocumentListener();
                documentEvents.onNotify += MyDocumentListener_onNotify;
                xComponent.addEventListener(documentEvents);
            }
        }

        /// <summary>
        /// Calls close(true), which hands close ownership to the office so that a veto from a
        /// listener does not simply discard the request. Returns false without closing when the
        /// document does not implement XCloseable.
        /// </summary>
        private bool Close()
        {
            XCloseable closeable = xTextDocument as XCloseable;

            if (closeable == null)
            {
                Logger.Error("XClosable is null");
                return false;
            }

            closeable.close(true);

            return true;
        }

        #endregion Private methods

        #endregion Bootstrap UNO services

        #region Private classes

        /// <summary>
        /// A class that represts the support provided by .NET / COM add-in.
        /// </summary>
        protected class featureSupport : IFeatureSupport
        {
            public bool onDocumentOpened => true;

            public bool onDocumentClosed => true;

            public bool onDocumentSaved => true;

            public bool CopyDocument => true;

            public bool Saved => true;
            public bool HasChanges => true;

            public bool WordCount => false;
        }

        /// <summary>
        /// Represents document events that the client add-in raises.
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

            public override string DocumentURI => documentURI;

            public override int JobNumber => jobNumber;
        }

        #endregion Private classes

        /// <summary>
        /// Each document's listener has its own onNotify, so a document's events reach only the
        /// add-in that opened it. The onDisposed event is static, shared by every listener in the
        /// process. WireEvents adds the handler and CleanUpOpenOffice removes it.
        /// </summary>
        public class MyDocumentListener : unoidl.com.sun.star.document.XEventListener
        {
            public delegate void Notify(string eventName); public event Notify onNotify;
            public delegate void Disposed(); public static event Disposed onDisposed;

            public void notifyEvent(unoidl.com.sun.star.document.EventObject docEvent)
            {
                // Invokes onNotify without a null check, so an event that arrives after the last
                // handler has been removed throws inside the office callback.
                onNotify(docEvent.EventName);
            }

            public void disposing(unoidl.com.sun.star.lang.EventObject Source)
            {
                onDisposed?.Invoke();
            }
        }
    }
}
