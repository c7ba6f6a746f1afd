using System;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client;
using DrabeTia.Client.Resources;
using DrabeTia.Tests.DataProvider;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// Job management from the main window against the stand-in server: each test starts the
    /// program, logs typist 101 on (who manages within group Medical), chooses a job in the grid
    /// and changes it as the typist does; the server's job then shows the change.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class JobManagementTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();
        private readonly ProgramHost program;

        public JobManagementTests()
        {
            modGeneralFunctions.WriteRegistryValue("True", "AllowedOfflineAccess", TypistFixture.UserKey);
            program = ProgramHost.Start();
            program.WaitForJobs();
        }

        public void Dispose()
        {
            ProgramHost.Leave(program);
            typist.Dispose();
        }

        [Fact]
        public void RejectSendsTheTypistsJobBackToItsGroup()
        {
            program.SelectJob(1001);
            program.Click("barButtonReject");
            Assert.Equal("5", ServerJob(1001, "J_STATUS", "5"));
            Assert.Equal(string.Empty, ServerJob(1001, "J_TRANS", string.Empty));
        }

        [Fact]
        public void OnOffHoldPutsTheJobOnHoldAndTakesItOff()
        {
            program.SelectJob(1001);
            program.Click("barButtonOnOffHold");
            Assert.Equal("True", ServerJob(1001, "J_ONHOLD", "True"));
            program.WaitForJobValue(1001, "J_ONHOLD", "True");
            program.SelectJob(1001);
            program.Click("barButtonOnOffHold");
            Assert.Equal("False", ServerJob(1001, "J_ONHOLD", "False"));
        }

        /// <summary>
        /// The job's card (Properties) changes its priority; the job's user fields, which the
        /// update sends with it, stay as they were.
        /// </summary>
        [Fact]
        public void PriorityChangedOnTheJobsCardIsKeptByTheServerWithTheUserFields()
        {
            program.SelectJob(1001);
            program.Click("barButtonProperties");
            program.EditCard("J_PRIORITY", "0");
            program.LeaveCard();
            Assert.Equal("0", ServerJob(1001, "J_PRIORITY", "0"));
            Assert.Equal("J. Smith", ServerJob(1001, "J_USER1", "J. Smith"));
            Assert.Equal("Ward 4", ServerJob(1001, "J_USER2", "Ward 4"));
        }

        /// <summary>Jobs dropped on a typist in the typists tree go to that typist's queue.</summary>
        [Fact]
        public void JobDroppedOnATypistInTheTreeMovesToThatTypistsQueue()
        {
            program.SelectJob(1002);
            program.DropJobsOnTypist(102, 1);
            Assert.Equal("102", ServerJob(1002, "J_TRANS", "102"));
            Assert.Equal("7", ServerJob(1002, "J_STATUS", "7"));
        }

        /// <summary>Move sends the selected job to the typist ticked in the typists tree.</summary>
        [Fact]
        public void MoveSendsTheJobToTheTypistTicked()
        {
            program.SelectJob(1002);
            program.MoveJobsToTypist(102, 1);
            Assert.Equal("102", ServerJob(1002, "J_TRANS", "102"));
            Assert.Equal("7", ServerJob(1002, "J_STATUS", "7"));
        }

        /// <summary>
        /// Allocate gives the group's job to a typist of the group, and the typist's own job back
        /// to the group with no typist.
        /// </summary>
        [Fact]
        public void AllocateGivesAJobToATypistAndAnotherToAGroup()
        {
            program.SelectJob(1002);
            program.Allocate("Medical", "Ray Keyes");
            Assert.Equal("102", ServerJob(1002, "J_TRANS", "102"));
            Assert.Equal("7", ServerJob(1002, "J_STATUS", "7"));

            program.SelectJob(1001);
            program.Allocate("Medical", LangStrings.None);
            Assert.Equal(string.Empty, ServerJob(1001, "J_TRANS", string.Empty));
            Assert.Equal("5", ServerJob(1001, "J_STATUS", "5"));
            Assert.Equal(0, program.StepsLeft);
        }

        /// <summary>A job shorter than ten seconds is not split: the typist is told why.</summary>
        [Fact]
        public void SplitAudioRefusesAJobShorterThanTenSeconds()
        {
            program.SelectJob(1001);
            program.SplitAudioRefused();
            Assert.Equal(new ResourceManager("DrabeTia.Client.Properties.Resources", typeof(FormMain).Assembly).GetString("JobLessThan10Seconds"), program.Messages.Last());
            Assert.Equal(0, program.StepsLeft);
        }

        /// <summary>
        /// Split Audio on a job of ten seconds or more asks the mobile web service first: the
        /// stand-in server holds no BlackBerry licence, and its answer is shown at once.
        /// </summary>
        [Fact]
        public void SplitAudioShowsTheMobileWebServicesLicenceRefusalAtOnce()
        {
            var took = System.Diagnostics.Stopwatch.StartNew();
            program.SplitAudio(1001, 12);
            Assert.StartsWith("No Blackberry license, ", program.Messages.Last());
            Assert.InRange(took.Elapsed.TotalSeconds, 0, 30);
        }

        /// <summary>
        /// Download fetches the audio of the typist's selected job ahead of typing (here after
        /// its copy from the program's start is gone).
        /// </summary>
        [Fact]
        public void DownloadFetchesTheSelectedJobsAudioAhead()
        {
            program.SelectJob(1001);
            program.WaitForDownload(1001);
            program.DeleteAudio(1001);
            Assert.False(program.Downloaded(1001));
            program.Click("barButtonDownload");
            program.WaitForDownload(1001);
        }

        /// <summary>
        /// Preview plays a group job's audio, fetched for the preview alone, without taking the
        /// job; for as long as the typist's unset preview time gives (its default).
        /// </summary>
        [Fact]
        public void PreviewPlaysAGroupJobsAudioWithoutTakingIt()
        {
            program.SelectJob(1002);
            Assert.False(program.Downloaded(1002));
            program.Click("barButtonPreview");
            Assert.True(program.Previewing);
            Assert.True(program.Downloaded(1002));
            Assert.Equal("5", ServerJob(1002, "J_STATUS", "5"));
        }

        /// <summary>
        /// A user field edited on the job's card (Properties) reaches the server; the job's other
        /// user field stays as it was.
        /// </summary>
        [Fact]
        public void UserFieldEditedOnTheJobsCardIsKeptByTheServer()
        {
            program.SelectJob(1001);
            program.Click("barButtonProperties");
            program.EditCard("J_USER2CONFIDENTIAL", "Ward 7");
            program.LeaveCard();
            Assert.Equal("Ward 7", ServerJob(1001, "J_USER2", "Ward 7"));
            Assert.Equal("J. Smith", ServerJob(1001, "J_USER1", "J. Smith"));
        }

        /// <summary>A due date changed on the job's card (Properties) is kept by the server.</summary>
        [Fact]
        public void DueDateChangedOnTheJobsCardIsKeptByTheServer()
        {
            var due = DateTime.Today.AddDays(3).AddHours(14);
            program.SelectJob(1001);
            program.Click("barButtonProperties");
            program.EditCard("J_STDATE_LOCAL", due);
            program.LeaveCard();
            Assert.Equal(due.ToString(), ServerJob(1001, "J_STDATE", due.ToString()));
        }

        /// <summary>
        /// After a sort in the grid (here by length), the job's card (Properties) opens with its
        /// navigator; a priority changed there reaches the server once the typist moves on.
        /// </summary>
        [Fact]
        public void AfterASortTheJobsCardKeepsItsEdits()
        {
            program.SortJobsBy("J_LENGTH_LOCAL");
            program.SelectJob(1001);
            program.Click("barButtonProperties");
            program.EditCard("J_PRIORITY", "0");
            Assert.True(program.ClickCardNavigator(">"), "the card shows no navigator");
            Assert.Equal("0", ServerJob(1001, "J_PRIORITY", "0"));
        }

        /// <summary>A priority that is no number is refused on the job's card (Properties): its field stays on it.</summary>
        [Fact]
        public void APriorityThatIsNoNumberIsRefusedOnTheJobsCard()
        {
            program.SelectJob(1001);
            program.Click("barButtonProperties");
            Assert.Equal("x", program.EditCard("J_PRIORITY", "x"));
        }

        /// <summary>Retype gives a completed job back to its typist's queue (the server takes it back only as a retype).</summary>
        [Fact]
        public void RetypeGivesACompletedJobBackToItsTypist()
        {
            program.ChooseFolder("CompletedItemsMyJobs");
            program.SelectJob(1004);
            program.Click("barButtonRetype");
            Assert.Equal("7", ServerJob(1004, "J_STATUS", "7"));
            Assert.Equal("101", ServerJob(1004, "J_TRANS", "101"));
        }

        /// <summary>The text typed in Find's panel leaves the jobs holding it; a text no job holds leaves none.</summary>
        [Fact]
        public void FindShowsTheJobsHoldingTheTextTyped()
        {
            program.WaitForShownJobs(2);
            program.FindJobs("1002");
            Assert.Equal(new[] { 1002 }, program.ShownJobs());
            program.FindJobs("Nowhere");
            Assert.Empty(program.ShownJobs());
        }

        /// <summary>Export to Excel writes the jobs shown to a spreadsheet file; Print Preview previews them.</summary>
        [Fact]
        public void ExportToExcelWritesTheShownJobsAndPrintPreviewShowsThem()
        {
            program.WaitForShownJobs(2);
            // A header line, then one line a job, its number in the second column.
            Assert.Equal(new[] { "1001", "1002" }, program.ExportToExcel().Skip(1).Select(row => row.Split('\t')[1]).OrderBy(job => job));
            Assert.True(program.PrintPreview(), "no print preview came up");
            Assert.Equal(0, program.StepsLeft);
        }

        /// <summary>The job's field on the server, once it reads as expected or the patience ends.</summary>
        private string ServerJob(int jobNumber, string field, string expected)
        {
            var value = string.Empty;
            for (var tries = 0; tries < 60; tries++)
            {
                using (var result = Task.Run(() => typist.Server.Client.GetJobRecordsetAsync(jobNumber)).Result)
                {
                    value = Convert.ToString(result.ResultValue.Fields[field].Value);
                }
                if (value == expected)
                {
                    break;
                }
                Thread.Sleep(250);
            }
            return value;
        }
    }
}
