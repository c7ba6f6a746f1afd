using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Client.TemplateManager;
using Word = Microsoft.Office.Interop.Word;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// The add-ins as the program has loaded them: the typist's word processor and template
    /// manager, a job opened from the queue and the document the word processor holds for it.
    /// </summary>
    public sealed partial class ProgramHost
    {
        /// <summary>
        /// Chooses the document manager and the template manager by their add-in names and points
        /// the template manager at the folder, as the typist does in the options; returns the
        /// facility the typist works for.
        /// </summary>
        public string UseAddIns(string documentManager, string templateManager, string templateFolder)
        {
            return OnUi(() =>
            {
                FindAddInsInProgramFolder();
                var settings = Field<TypistSettings>("clsTypistSettings");
                settings.WordProcessor = documentManager;
                settings.WordTemplate = templateManager;
                AddIn<ITemplateManager>(templateManager).SetTemplatePath(templateFolder);
                return settings.GetFacilityName;
            });
        }

        /// <summary>Opens the job of the queue as the typist does, without waiting for it to load.</summary>
        public void OpenJob(int jobNumber)
        {
            WaitForLookupTables();
            form.BeginInvoke(new Action(() =>
            {
                var jobs = (Field<DevExpress.XtraGrid.GridControl>("gridJobs").DataSource as DataView).Table;
                var row = jobs.Rows.Cast<DataRow>().Single(job => Convert.ToInt32(job["J_JNUMBER"]) == jobNumber);
                Call("StartJob", jobNumber, row);
            }));
        }

        /// <summary>
        /// The text of the document Word holds for the job, once it is open, and then the text of
        /// each bookmark named.
        /// </summary>
        public string[] WaitForWordDocument(params string[] bookmarks)
        {
            var document = WaitFor(() => OnUi(() => Word.Application.Running.Select(word => word.Documents.Count > 0 ? word.ActiveDocument : null).FirstOrDefault()));
            return OnUi(() => new[] { document.Content.Text }.Concat(bookmarks.Select(name =>
            {
                object item = name;
                return document.Bookmarks.Exists(name) ? document.Bookmarks.Item(ref item).Range.Text : null;
            })).ToArray());
        }

        /// <summary>The typist types at the end of Word's document and saves it; its file name is returned.</summary>
        public string TypeAndSaveInWord(string text)
        {
            return OnUi(() =>
            {
                var document = Word.Application.Running.Single().ActiveDocument;
                document.Content.InsertAfter(text);
                document.Save();
                return System.IO.Path.Combine(document.Path, document.Name);
            });
        }

        /// <summary>The typist closes the document in Word.</summary>
        public void CloseInWord()
        {
            OnUi(() =>
            {
                object doNotSave = false;
                object missing = Type.Missing;
                Word.Application.Running.Single().ActiveDocument.Close(ref doNotSave, ref missing, ref missing);
            });
        }

        /// <summary>The text of the document Writer holds for the job, once it is open.</summary>
        public string WaitForWriterDocument()
        {
            var document = WaitFor(() => OnUi(() => uno.util.TextDocument.Loaded.SingleOrDefault()));
            return OnUi(() => document.Text);
        }

        /// <summary>
        /// The typist types at the end of Writer's document and saves it, under the file name
        /// given when the document has no file yet (Save As).
        /// </summary>
        public void TypeAndSaveInWriter(string text, string file)
        {
            OnUi(() =>
            {
                var document = uno.util.TextDocument.Loaded.Single();
                document.Text += text;
                if (document.hasLocation())
                {
                    document.store();
                }
                else
                {
                    document.storeAsURL(new Uri(file).AbsoluteUri, new unoidl.com.sun.star.beans.PropertyValue[0]);
                }
            });
        }

        /// <summary>The typist closes the document in Writer.</summary>
        public void CloseInWriter()
        {
            OnUi(() => uno.util.TextDocument.Loaded.Single().close(true));
        }

        /// <summary>The document file the job kept from its document manager's last close.</summary>
        public string ClosedDocumentURI
        {
            get { return OnUi(() => Field<string>(typeof(TypistCurrentJob), Field<TypistCurrentJob>("currentJob"), "_DocumentURI")); }
        }

        /// <summary>
        /// Loads the importer add-in as the program does at its start for a typist the server lets
        /// import jobs: it is given the lookup tables and starts watching for recorders.
        /// </summary>
        public void LoadImporter()
        {
            WaitForLookupTables();
            OnUi(() =>
            {
                FindAddInsInProgramFolder();
                Call("LoadImporter");
            });
        }

        /// <summary>Whether Home > Import shows.</summary>
        public bool ImportShown
        {
            get { return OnUi(() => Field<DevExpress.XtraBars.BarItem>("barSubItemImport").Visibility != DevExpress.XtraBars.BarItemVisibility.Never); }
        }

        /// <summary>
        /// Clicks that importer in Home > Import, as the typist does; returns the title of the
        /// import form it brings up, then closes the form (which hides it).
        /// </summary>
        public string OpenImport(string importer)
        {
            OnUi(() => Field<DevExpress.XtraBars.BarSubItem>("barSubItemImport").ItemLinks.Single(link => link.Item.Caption == importer).Item.PerformClick());
            var shown = WaitFor(() => OnUi(() => ImportForm != null && ImportForm.Visible ? ImportForm : null));
            return OnUi(() =>
            {
                var title = shown.Text;
                shown.Close();
                return title;
            });
        }

        /// <summary>The files the import form lists, once it shows some.</summary>
        public string[] WaitForImportFiles()
        {
            return WaitFor(() => OnUi(() =>
            {
                var files = ImportForm == null ? new string[0] : Field<System.Collections.ArrayList>(ImportForm.GetType(), ImportForm, "audioFiles").Cast<object>()
                    .Select(file => (string)file.GetType().GetProperty("FileName").GetValue(file)).ToArray();
                return files.Length > 0 && ImportForm.Visible ? files : null;
            }));
        }

        /// <summary>What the import form's layout hides (Hidden, as it opens: not scrolled): its fields and captions.</summary>
        public string[] ImportFormHidden
        {
            get { return OnUi(() => Hidden((System.Windows.Forms.ScrollableControl)ImportForm.Controls.Find("layoutControl1", true).Single(), false).ToArray()); }
        }

        /// <summary>
        /// Waits for the lookup tables (authors, departments, job types...), which the program
        /// loads after the job list: a job's details and the importer come from them.
        /// </summary>
        private void WaitForLookupTables()
        {
            WaitUntil(() => OnUi(() => Field<DataSet>("dsLocalLookupData").Tables.Contains("JOBTYPE") && Field<DataSet>("dsLocalLookupData").Tables["JOBTYPE"].Rows.Count > 0));
        }

        private System.Windows.Forms.Form ImportForm
        {
            get { return System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(open => open.GetType().Name == "FormImport"); }
        }

        /// <summary>The state of the current job's document, as the job reads it from its document manager.</summary>
        public string DocumentState
        {
            get { return JobDocument("DocumentState")[0]; }
        }

        /// <summary>
        /// What the job knows of its document (the values it sends with the job when it ends):
        /// its file, its character count, the template's character count and whether it is saved.
        /// </summary>
        public string[] DocumentReport
        {
            get { return JobDocument("DocumentURI", "DocumentCharacterCount", "TemplateCharacterCount", "DocumentSaved"); }
        }

        private string[] JobDocument(params string[] properties)
        {
            return OnUi(() => properties.Select(name => Convert.ToString(typeof(TypistCurrentJob).GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(Field<TypistCurrentJob>("currentJob")))).ToArray());
        }

        /// <summary>
        /// Adds the program's folder to the folders its AddInsManager searches: run inside the test
        /// runner, the program's start-up path is the runner's folder, not the program's.
        /// </summary>
        private void FindAddInsInProgramFolder()
        {
            var manager = Field<AddInsManager>("addInsManager");
            var folder = System.IO.Path.GetDirectoryName(typeof(FormMain).Assembly.Location);
            if (!manager.AddInsFolderPaths.Contains(folder))
            {
                manager.AddInsFolderPaths.Add(folder);
                manager.Initialize();
            }
        }

        private T AddIn<T>(string name) where T : class
        {
            return Field<AddInsManager>("addInsManager").FindAddIns<T>().Single(addIn => addIn.Metadata.Name == name).Value;
        }
    }
}
