using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Drabetia.Client.Services.JobImport;
using DrabeTia.Client.Models;
using DrabeTia.Client.Services.DocumentManagement;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Client.TemplateManager;
using DrabeTia.Tests.App;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.AddIns
{
    /// <summary>
    /// The add-ins as the program's AddInsManager finds them in its folder, and the typist's jobs
    /// done through them from the program's start against the stand-in server and the stand-in
    /// word processors.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class DocumentManagerTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        [Fact]
        public void AddInsManagerFindsTheFourAddInsInTheProgramsFolder()
        {
            var manager = new AddInsManager(AppDomain.CurrentDomain.BaseDirectory);
            manager.Initialize();

            Assert.Equal(new[] { "Microsoft Word Basic", "OpenOffice Basic" }, manager.FindAddIns<IDocumentManager>().Select(addIn => addIn.Metadata.Name).OrderBy(name => name));
            Assert.Equal("Folder Storage", manager.FindAddIns<ITemplateManager>().Single().Metadata.Name);
            Assert.Equal("Import to Mobile Web Service", manager.FindAddIns<IImporter>().Single().Metadata.Name);
        }

        /// <summary>
        /// Two OpenOffice add-ins (of two add-in managers) each hold a document: the document the
        /// typist closes in Writer is reported closed by the add-in that opened it, and the other
        /// add-in keeps its own document open.
        /// </summary>
        [Fact]
        public void ADocumentClosedInWriterIsReportedOnlyByTheAddInThatOpenedIt()
        {
            var closed = new List<string>();
            Func<string, IDocumentManager> open = name =>
            {
                var manager = new AddInsManager(AppDomain.CurrentDomain.BaseDirectory);
                manager.Initialize();
                var openOffice = manager.FindAddIns<IDocumentManager>().Single(addIn => addIn.Metadata.Name == "OpenOffice Basic").Value;
                openOffice.DocumentOpened += (sender, e) => { };
                openOffice.DocumentSaved += (sender, e) => { };
                openOffice.DocumentClosed += (sender, e) => closed.Add(name);
                Assert.True(openOffice.Open(new JobInfo { jobNumber = 1001 }, string.Empty));
                return openOffice;
            };
            var earlier = uno.util.TextDocument.Loaded;
            var first = open("first");
            var firstDocument = uno.util.TextDocument.Loaded.Except(earlier).Single();
            var second = open("second");
            try
            {
                firstDocument.close(true);

                Assert.Equal(new[] { "first" }, closed);
                Assert.True(second.Close(CloseAction.Discard, string.Empty));
                Assert.Equal(new[] { "first", "second" }, closed);
            }
            finally
            {
                first.Dispose();
                second.Dispose();
            }
        }

        [Fact]
        public void AFileOpenedInOpenOfficeIsReportedOpenedWithItsPath()
        {
            var file = Path.Combine(typist.WorkingFolder, "00001001.odt");
            File.WriteAllText(file, "Letter\n");
            var openOffice = new OpenOfficeBasic.OpenOfficeBasicAddIn();
            string opened = null;
            openOffice.DocumentOpened += (sender, e) => opened = e.DocumentURI;
            openOffice.DocumentClosed += (sender, e) => { };
            try
            {
                Assert.True(openOffice.Open(file, new JobInfo { jobNumber = 1001 }));
                Assert.Equal(file, opened);
            }
            finally
            {
                openOffice.Close(CloseAction.Discard, string.Empty);
                openOffice.Dispose();
            }
        }

        [Fact]
        public void AJobOpenedInWordGetsItsDocumentFromTheTemplateAndReportsItsSaveAndClose()
        {
            var program = ProgramHost.Start();
            string file = null;
            try
            {
                program.WaitForJobs();
                var templates = Path.Combine(typist.Server.Folder, "Templates");
                var facility = program.UseAddIns("Microsoft Word Basic", "Folder Storage", templates);
                // The author's letter template (author and job type) comes before the department's.
                var author = Directory.CreateDirectory(Path.Combine(templates, facility, "Authors", "Dr Ann Baker")).FullName;
                File.WriteAllText(Path.Combine(author, "Template__Letter_Dr Ann Baker.dot"), "Letter [[Jobnumber]] for [[AuthorName]]: [[Notes]]\n");
                var department = Directory.CreateDirectory(Path.Combine(templates, facility, "Departments", "Cardiology")).FullName;
                File.WriteAllText(Path.Combine(department, "Template_Cardiology__.dot"), "Cardiology [[Jobnumber]]\n");

                program.OpenJob(1001);

                // Word makes the document from the template and the add-in fills the job's bookmarks.
                var letter = "Letter 1001 for Ann Baker: Follow-up letter\n";
                Assert.Equal(new[] { letter, "1001", "Ann Baker", "Follow-up letter" }, program.WaitForWordDocument("Jobnumber", "AuthorName", "Notes"));
                Assert.Equal("Open", program.DocumentState);

                // The typist types and saves in Word, then closes the document there: the job has
                // the document's file and counts to send with it.
                file = program.TypeAndSaveInWord("Dear Dr Baker,");
                Assert.Equal(letter + "Dear Dr Baker,", File.ReadAllText(file).Replace("[[Jobnumber|1001]]", "1001").Replace("[[AuthorName|Ann Baker]]", "Ann Baker").Replace("[[Notes|Follow-up letter]]", "Follow-up letter"));
                program.CloseInWord();
                Assert.Equal("Closed", program.DocumentState);
                var report = program.DocumentReport;
                Assert.Equal(Path.GetFullPath(file), Path.GetFullPath(report[0].Replace('\\', '/')));
                Assert.Equal(new[] { (letter.Length + 14).ToString(), letter.Length.ToString(), "True" }, report.Skip(1));
            }
            finally
            {
                ProgramHost.Leave(program);
                // Word saved the new document in the user's home folder.
                if (file != null)
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Word's new document takes a name no file has yet: the document an earlier session's
        /// Word saved under its first name keeps its text when the job's document is saved.
        /// </summary>
        [Fact]
        public void AJobsNewDocumentInWordLeavesAnEarlierSessionsDocumentBe()
        {
            var earlier = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Document1.docx");
            var made = !File.Exists(earlier);
            if (made)
            {
                File.WriteAllText(earlier, "An earlier job's text");
            }
            var text = File.ReadAllText(earlier);
            var program = ProgramHost.Start();
            string file = null;
            try
            {
                program.WaitForJobs();
                program.UseAddIns("Microsoft Word Basic", "Folder Storage", typist.WorkingFolder);
                program.OpenJob(1001);
                program.WaitForWordDocument();
                file = program.TypeAndSaveInWord("Dear Dr Baker,");
                Assert.Equal(text, File.ReadAllText(earlier));
            }
            finally
            {
                ProgramHost.Leave(program);
                if (file != null && file != earlier)
                {
                    File.Delete(file);
                }
                if (made)
                {
                    File.Delete(earlier);
                }
            }
        }

        [Fact]
        public void AJobOpenedInOpenOfficeGetsItsDocumentFromTheTemplateAndReportsItsSaveAndClose()
        {
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                var templates = Path.Combine(typist.Server.Folder, "Templates");
                var facility = program.UseAddIns("OpenOffice Basic", "Folder Storage", templates);
                var jobType = Directory.CreateDirectory(Path.Combine(templates, facility, "Jobtypes", "Letter")).FullName;
                File.WriteAllText(Path.Combine(jobType, "Template__Letter_.ott"), "Letter\n");

                program.OpenJob(1001);

                // Writer makes a new document from the template: it has no file yet.
                Assert.Equal("Letter\n", program.WaitForWriterDocument());
                Assert.Equal(new[] { string.Empty, "0", "0", "False" }, program.DocumentReport);

                // The typist saves it as a file, types on and saves again, then closes it in
                // Writer: the job keeps the document's file.
                var file = Path.Combine(typist.WorkingFolder, "00001001.odt");
                program.TypeAndSaveInWriter("Dear Dr Baker,", file);
                Assert.Equal(new[] { file, "0", "0", "True" }, program.DocumentReport);
                program.TypeAndSaveInWriter(" thank you.", file);
                Assert.Equal("Letter\nDear Dr Baker, thank you.", File.ReadAllText(file));
                program.CloseInWriter();
                Assert.Equal(file, program.ClosedDocumentURI);
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }
    }
}
