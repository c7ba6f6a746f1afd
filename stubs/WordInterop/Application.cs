// Stand-in for Microsoft Word's automation server (Word.Application, CLSID
// 000209FF-0000-0000-C000-000000000046) as the Word add-in drives it: a Word without a window,
// version 14.0, holding its open documents, running no macros, and raising DocumentBeforeSave and
// DocumentBeforeClose before each save and close of a document, as Word does. The running
// instances are listed in Running, as Word's entry in the running object table would be.
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);

    public delegate void ApplicationEvents4_DocumentBeforeSaveEventHandler(Document Doc, ref bool SaveAsUI, ref bool Cancel);

    [ComVisible(true)]
    [Guid("000209FF-0000-0000-C000-000000000046")]
    [ProgId("Word.Application")]
    public class Application
    {
        private static readonly List<Application> running = new List<Application>();
        private int created;

        public Application()
        {
            Documents = new Documents(this);
            lock (running)
            {
                running.Add(this);
            }
        }

        /// <summary>The Word instances started and not quit yet.</summary>
        public static Application[] Running
        {
            get
            {
                lock (running)
                {
                    return running.ToArray();
                }
            }
        }

        public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;

        public event ApplicationEvents4_DocumentBeforeSaveEventHandler DocumentBeforeSave;

        public string Version
        {
            get { return "14.0"; }
        }

        public bool Visible { get; set; }

        public Documents Documents { get; private set; }

        /// <summary>The document made or opened last among those still open.</summary>
        public Document ActiveDocument
        {
            get
            {
                if (Documents.Count == 0)
                {
                    throw new COMException("This command is not available because no document is open.", unchecked((int)0x800A1066));
                }
                return Documents.Item(Documents.Count);
            }
        }

        public void Activate()
        {
        }

        /// <summary>No macros are installed, so every name is unknown to Word.</summary>
        public object Run(string MacroName, ref object varg1, ref object varg2, ref object varg3, ref object varg4, ref object varg5,
            ref object varg6, ref object varg7, ref object varg8, ref object varg9, ref object varg10, ref object varg11,
            ref object varg12, ref object varg13, ref object varg14, ref object varg15, ref object varg16, ref object varg17,
            ref object varg18, ref object varg19, ref object varg20, ref object varg21, ref object varg22, ref object varg23,
            ref object varg24, ref object varg25, ref object varg26, ref object varg27, ref object varg28, ref object varg29,
            ref object varg30)
        {
            throw new COMException("Unable to run the specified macro", unchecked((int)0x80020009));
        }

        /// <summary>Closes every document (saving each as SaveChanges says) and ends Word.</summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            while (Documents.Count > 0)
            {
                if (!Documents.Item(Documents.Count).Close(SaveChanges))
                {
                    return;
                }
            }
            lock (running)
            {
                running.Remove(this);
            }
        }

        /// <summary>A name no file has yet in the folder a new document is saved to.</summary>
        internal string NextName()
        {
            string name;
            do name = "Document" + ++created;
            while (System.IO.File.Exists(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name + ".docx")));
            return name;
        }

        /// <summary>Raises DocumentBeforeSave; true when no handler cancelled the save.</summary>
        internal bool BeforeSave(Document document, bool saveAsUI)
        {
            bool cancel = false;
            DocumentBeforeSave?.Invoke(document, ref saveAsUI, ref cancel);
            return !cancel;
        }

        /// <summary>Raises DocumentBeforeClose; true when no handler cancelled the close.</summary>
        internal bool BeforeClose(Document document)
        {
            bool cancel = false;
            DocumentBeforeClose?.Invoke(document, ref cancel);
            return !cancel;
        }
    }

    /// <summary>The open documents, numbered from 1 in the order they were made or opened.</summary>
    public class Documents
    {
        private readonly Application application;
        private readonly List<Document> open = new List<Document>();

        internal Documents(Application application)
        {
            this.application = application;
        }

        public int Count
        {
            get { return open.Count; }
        }

        public Document Item(int index)
        {
            return open[index - 1];
        }

        /// <summary>A new document, holding a copy of the template's text and bookmarks when one is given.</summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            var document = new Document(application, application.NextName());
            string template = Template as string;
            if (!string.IsNullOrEmpty(template))
            {
                document.Load(template);
            }
            open.Add(document);
            return document;
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            string fileName = System.IO.Path.GetFullPath((string)FileName);
            var document = new Document(application, System.IO.Path.GetFileName(fileName));
            document.Load(fileName);
            document.SetLocation(fileName);
            open.Add(document);
            return document;
        }

        internal void Remove(Document document)
        {
            open.Remove(document);
        }
    }
}
