using System;
using System.IO;
using System.Linq;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// A job's attachments: the typist adds a file on the attachments tab of the job's properties,
    /// saves the job (its attachments go to the server in the job's zip), opens the job again and
    /// opens the attachment, which the desktop's opener (xdg-open; here a script that copies what
    /// it is given) reads.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class AttachmentTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();
        private readonly string opener;
        /// <summary>
        /// Read when the instance is made, before the constructor changes PATH, so Dispose can put
        /// back the value the process had.
        /// </summary>
        private readonly string path = Environment.GetEnvironmentVariable("PATH");

        public AttachmentTests()
        {
            opener = Directory.CreateDirectory(Path.Combine(typist.Server.Folder, "Opener")).FullName;
            // The script copies the file it is given (its first argument) next to itself under a
            // .part name and only then renames it to .opened, so the wait loop in the test never
            // reads a half-written copy.
            File.WriteAllText(Path.Combine(opener, "xdg-open"), "#!/bin/sh\ncat \"$1\" > \"$0.part\" && mv \"$0.part\" \"$0.opened\"\n");
            // Waited for, so the script is executable before any test can start it.
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(opener, "xdg-open") + "\"").WaitForExit();
            // Prepended, so a lookup of xdg-open by name finds this script before any installed
            // one.
            Environment.SetEnvironmentVariable("PATH", opener + ":" + path);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", path);
            typist.Dispose();
        }

        [Fact]
        public void AnAttachmentAddedToAJobIsKeptByTheServerAndOpens()
        {
            var file = Path.Combine(Directory.CreateDirectory(Path.Combine(typist.Server.Folder, "Letters")).FullName, "referral.txt");
            File.WriteAllText(file, "Referral letter");
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                program.DoubleClickJob(1001);
                Assert.Equal(1001, program.WaitForPlaybar());
                program.AddAttachment(file);
                Assert.Equal(new[] { "referral.txt" }, program.WaitForAttachments(1));

                program.ClickPlaybar("buttonIncomplete", "Yes");
                program.WaitForPlaybarClosed();
                // The files go up after the playbar has closed.
                var zip = Path.Combine(typist.Server.Folder, "Jobs", "00001001.zip");
                // Polls every 100 ms for up to 300 tries, about 30 seconds; if the zip never
                // appears, the read below fails the test.
                for (var wait = 0; wait < 300 && !File.Exists(zip); wait++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                using (var kept = Ionic.Zip.ZipFile.Read(zip))
                {
                    Assert.Contains("referral.txt", kept.EntryFileNames);
                }

                program.DoubleClickJob(1001);
                Assert.Equal(1001, program.WaitForPlaybar());
                program.OpenAttachment(program.WaitForAttachments(1).Single());
                var opened = Path.Combine(opener, "xdg-open.opened");
                // At most about 10 seconds for the script to finish its rename.
                for (var wait = 0; wait < 100 && !File.Exists(opened); wait++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                Assert.Equal("Referral letter", File.ReadAllText(opened));
                program.ClickPlaybar("buttonIncomplete", "Yes");
                program.WaitForPlaybarClosed();
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void DeleteRemovesTheAttachmentTheTypistClicked()
        {
            var letters = Directory.CreateDirectory(Path.Combine(typist.Server.Folder, "Letters")).FullName;
            var files = new[] { "alpha.txt", "beta.txt" }.Select(name => Path.Combine(letters, name)).ToArray();
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                program.DoubleClickJob(1001);
                Assert.Equal(1001, program.WaitForPlaybar());
                for (var i = 0; i < files.Length; i++)
                {
                    File.WriteAllText(files[i], files[i]);
                    program.AddAttachment(files[i]);
                    // Waiting for the count to reach i + 1 before the next add keeps the two adds
                    // apart, so the delete acts on a list of two rows.
                    program.WaitForAttachments(i + 1);
                }
                program.DeleteAttachment("beta.txt");
                Assert.Equal(new[] { "alpha.txt" }, program.WaitForAttachments(1));
            }
            finally
            {
                ProgramHost.End(program);
            }
        }
    }
}
