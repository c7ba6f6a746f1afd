using System;
using System.IO;
using System.Linq;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client.Modules.AutoUpdate.Controllers;
using DrabeTia.Client.Modules.AutoUpdate.Models;
using DrabeTia.Client.Modules.AutoUpdate.Views;
using Drabetia.Dictation.Client.Core.Services.Security;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// The program's extras from its start: the update check against the stand-in server's
    /// Setup/Typist/Version.txt, the remote control other programs drive, chat, the dialog
    /// that shows an unhandled error and the reports.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class ExtrasTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so every test gets its own
        /// fixture, and Dispose releases it after that test.
        /// </summary>
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        [Fact]
        public void AtStartANewerVersionOnTheServerIsOfferedAndTheTypistMayGoOnWithout()
        {
            // The program here is version 0.0.0.0; a newer build of the same minor version is optional.
            Directory.CreateDirectory(Path.Combine(typist.Server.Folder, "Setup", "Typist"));
            // The trailing CRLF is part of the file as the server serves it; the expected offer
            // below still reads the version as 0.0.1.0.
            File.WriteAllText(Path.Combine(typist.Server.Folder, "Setup", "Typist", "Version.txt"), "0.0.1.0\r\n");

            // The update dialog is answered with its "noButton", so the test checks that the
            // program goes on to log in and list jobs after the typist declines.
            var program = ProgramHost.StartAnsweringUpdate("noButton");
            try
            {
                Assert.Equal("0.0.0.0 0.0.1.0 MinorUpgrade optionalUpdateMessage", program.UpdateOffered);
                Assert.Empty(program.UpdateHidden);
                Assert.Equal(0, program.StepsLeft);
                Assert.True(program.OnLine);
                Assert.Contains(1001, program.WaitForJobs());
                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void AnotherProgramReadsTheTypistsSettingsAndTakesTheTypistOfflineAndOnline()
        {
            // Written before Start for the fixture's user, so offline access is allowed when
            // command 4 takes the typist off line.
            modGeneralFunctions.WriteRegistryValue("True", "AllowedOfflineAccess", TypistFixture.UserKey);
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                // 120 reads the typist's OnLine setting; 4 and 5 take the typist off and on line.
                Assert.Equal("True", program.Remote(120));
                program.Remote(4);
                // Commands take effect after they arrive, not at once, so the test polls command
                // 120 until it reads "False" rather than asserting right away.
                program.WaitForRemote(120, "False");
                program.Remote(5);
                program.WaitForRemote(120, "True");
                Assert.Contains(1001, program.WaitForJobs());
                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void TwoRemoteCommandsWithin100MillisecondsBothTakeEffect()
        {
            modGeneralFunctions.WriteRegistryValue("True", "AllowedOfflineAccess", TypistFixture.UserKey);
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                // Offline, then online 30 ms later: each command is carried out 100 ms after it came.
                program.Remote(4, 5, 30);
                // One second is well past both 100 ms delays. The reading of "True" afterwards
                // shows that the later online command ran after the offline one and was not
                // dropped.
                System.Threading.Thread.Sleep(1000);
                program.WaitForRemote(120, "True");
                Assert.Contains(1001, program.WaitForJobs());
                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void RewindAndFastForwardSentWhileTheJobPlaysWindItTheirWay()
        {
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                program.DoubleClickJob(1001);
                Assert.Equal(1001, program.WaitForPlaybar());
                program.ClickPlaybar("buttonPlay");
                // Waiting until 1500 lets the rewind start well into the 4 s job, so the winding
                // back below 500 can be seen.
                program.WaitForPosition(position => position >= 1500);
                // 29 rewinds the playing job: it winds back and stops near the start.
                program.Remote(29);
                program.WaitForPosition(position => position < 500);
                program.WaitForAudioState("stopped");
                program.ClickPlaybar("buttonPlay");
                program.WaitForPosition(position => position >= 500);
                // 15 fast-forwards the playing job: it winds on (job 1001 is 4 s) and stops near the end.
                program.Remote(15);
                program.WaitForPosition(position => position >= 3000);
                program.WaitForAudioState("stopped");
                // The "Yes" answers the question the incomplete button asks, after which the
                // playbar closes.
                program.ClickPlaybar("buttonIncomplete", "Yes");
                program.WaitForPlaybarClosed();
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void AnUnhandledErrorIsShownInTheErrorDialogAndTheProgramGoesOn()
        {
            var program = ProgramHost.Start();
            try
            {
                // FailOnUi returns the error dialog's text: the message thrown, prefixed with
                // "There was an error in Client: ". The job list that follows shows the program
                // went on.
                Assert.Equal("There was an error in Client: Something failed", program.FailOnUi("Something failed"));
                Assert.Contains(1001, program.WaitForJobs());
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void AReportOnTypist101MadeInTheWizardIsListedUnderReportsAndOpensOnItsFigures()
        {
            var program = ProgramHost.Start();
            try
            {
                Assert.Equal(new[] { "Productivity", "Typist (Tess Typer)" }, program.MakeReport("Typist", "Tess Typer"));
                // Typist 101's jobs: 1001 (4 s) and 1004 (2 s).
                Assert.Equal(new[] { "Tess Typer 2 00:00:06" }, program.OpenReport(1));
                // Opening the report does not change the list: it still holds the Productivity
                // entry and the new typist report.
                Assert.Equal(new[] { "Productivity", "Typist (Tess Typer)" }, program.WaitForReports(2));
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void FinishInTheReportWizardWithNothingTickedIsRefusedAndMakesNoReport()
        {
            var program = ProgramHost.Start();
            try
            {
                // With "Author" chosen and no name ticked, the list keeps only Productivity, and
                // the refusal is the last message shown.
                Assert.Equal(new[] { "Productivity" }, program.MakeReport("Author"));
                Assert.Equal("Your job selection did not return any jobs. Please amend the report parameters and try again.", program.Messages.Last());
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void ASavedReportWhoseEntriesNoLongerMatchAnythingOpensNoChart()
        {
            var folder = Directory.CreateDirectory(Path.Combine(typist.WorkingFolder, "000101", "Demo")).FullName;
            // The saved report is placed under the typist's working folder 000101/Demo before
            // Start, and it names a typist no job has.
            File.WriteAllText(Path.Combine(folder, "RecentReports.xml"), "<NewDataSet><MostRecent><ID>barItemPreviousGone</ID><Table>Job</Table>"
                + "<Filter>TRANS</Filter><Description>(Ann Other)</Description><Caption>Typist</Caption></MostRecent></NewDataSet>");
            var program = ProgramHost.Start();
            try
            {
                Assert.Equal(new[] { "Productivity", "Typist (Ann Other)" }, program.WaitForReports(2));
                // The saved entry is still listed, but opening it gives null because its filter
                // matches nothing.
                Assert.Null(program.OpenReport(1));
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Theory]
        [InlineData("1.2.3.4", "1.2.3.4", AutoUpdateType.None)]
        [InlineData("1.2.3.4", "1.2.4.0", AutoUpdateType.MinorUpgrade)]
        [InlineData("1.2.3.4", "1.3.0.0", AutoUpdateType.MajorUpgrade)]
        [InlineData("1.2.3.4", "1.2.3.1", AutoUpdateType.Downgrade)]
        public void OnlyANewerMajorOrMinorVersionMakesTheUpdateMandatory(string local, string server, AutoUpdateType expected)
        {
            // The view throws if either ShowDialog overload is called, so CompareVersions passes
            // only if it shows no dialog.
            var controller = new AutoUpdateController(new WindowsAuthorizationService(), "http://127.0.0.1", new UnusedView());
            Assert.Equal(expected, controller.CompareVersions(new Version(local), new Version(server)));
        }
    
        /// <summary>A view the version comparison does not show (no window in the test's domain).</summary>
        private class UnusedView : IUpdateAvailableView
        {
            public UpdateAvailableModel Model { get; set; }

            public Drabetia.Dictation.Core.Views.DialogResult ShowDialog()
            {
                throw new NotSupportedException();
            }

            public Drabetia.Dictation.Core.Views.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
            {
                throw new NotSupportedException();
            }
        }
    }
}
