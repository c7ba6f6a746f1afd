using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Cryptography;
using DrabeTia.Client.Resources;
using DrabeTia.Tests.DataProvider;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// The typist program as it starts: wsClient.exe runs in an application domain of its own (its
    /// own configuration file and statics, as in a process of its own), shows the splash, logs the
    /// typist on through the logon dialog against the stand-in server and lists the server's jobs.
    /// The test runner's command line reaches the invisible logon first (as in the settings tests),
    /// then a wrong code is refused, then the right one is taken.
    /// FormMain leaves when another process of the same name runs (its single-instance check), so
    /// this test wants no second test run at the same time.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class MainWindowTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        [Fact]
        public void TheProgramStartsLogsTheTypistOnAndListsTheServersJobs()
        {
            // The typist's permission to work offline.
            modGeneralFunctions.WriteRegistryValue("True", "AllowedOfflineAccess", TypistFixture.UserKey);

            var program = ProgramHost.Start("9999", StandInServer.SecurityCode);
            try
            {
                // The typist manages within group Medical: the server lists the jobs of the group
                // and the typist's own, the Legal job 1003 not; the inbox shows the two to type.
                Assert.Equal(new[] { 1001, 1002, 1004, 1005 }, program.WaitForJobs());
                Assert.Equal(new[] { 1001, 1002 }, program.WaitForShownJobs(2));
                Assert.Equal(0, program.StepsLeft);
                Assert.Equal(LangStrings.InvalidUsernameandPassword, program.Messages[1]);
                Assert.Equal(LangStrings.ConnectedToDrabeTiaServerStatus, program.ServerStatus);

                // Work Offline ticked and unticked: offline the jobs stay listed, online again the
                // server's list comes back.
                program.WorkOffline(true);
                Assert.False(program.OnLine);
                Assert.Equal(LangStrings.ServerStatusOffline, program.ServerStatus);
                Assert.Contains(1001, program.Jobs());
                program.WorkOffline(false);
                Assert.True(program.OnLine);
                Assert.Equal(LangStrings.ConnectedToDrabeTiaServerStatus, program.ServerStatus);
                Assert.Equal(new[] { 1001, 1002, 1004, 1005 }, program.WaitForJobs());

                // The server's 30 minutes without input count from the logon.
                Assert.True(program.AutoLogoffTick(), "the typist was logged off just after the logon");

                Assert.True(program.Close(), "the program did not end when its window closed");
                // The exit logs the typist off: the server's typist log ends with the logoff (O).
                Assert.Equal("O", File.ReadLines(Path.Combine(typist.Server.Folder, "TypistLog.csv")).Last().Split(',')[2]);
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        /// <summary>
        /// Break, on the ribbon's bar, puts the jobs away and stays there to end the break, as do the
        /// other items usable on break (Templates, the last); the server's typist log has the
        /// break's start (B) and end (E).
        /// </summary>
        [Fact]
        public void TheTypistGoesOnBreakAndEndsItAndTheTypistLogHasBoth()
        {
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                Assert.True(program.ClickShown("Break"));
                Assert.True(program.OnBreak);
                Assert.True(program.RibbonShows("Templates"), "Templates is not shown on break");
                Assert.True(program.ClickShown("Break"), "Break is not shown on break");
                Assert.False(program.OnBreak);
                var log = Path.Combine(typist.Server.Folder, "TypistLog.csv");
                for (var tries = 0; tries < 60 && !(File.Exists(log) && File.ReadAllText(log).Contains(",E,")); tries++)
                {
                    Thread.Sleep(250);
                }
                Assert.Equal(new[] { "B", "E" }, File.ReadAllLines(log).Select(line => line.Split(',')[2]).Where(type => type != "L"));
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        /// <summary>Clear Sorting in a column header's menu sorts the jobs by priority, then due date.</summary>
        [Fact]
        public void ClearSortingInTheColumnMenuSortsTheJobsByPriorityThenDueDate()
        {
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                program.SortJobsBy("J_LENGTH_LOCAL");
                Assert.Equal(new[] { "J_LENGTH_LOCAL" }, program.JobsSortedBy);
                program.ColumnMenu("J_LENGTH_LOCAL", "Clear Sorting");
                Assert.Equal(new[] { "J_PRIORITY", "J_STDATE_LOCAL" }, program.JobsSortedBy);
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        /// <summary>
        /// Add Folder makes a folder of the grid's filter (a value chosen in a column header's menu)
        /// under the folder chosen; the typist's folders are saved when the program closes.
        /// </summary>
        [Fact]
        public void AddFolderKeepsTheGridsFilterAndIsSavedOnClosing()
        {
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                program.ColumnMenu("J_JNUMBER", "1002");
                program.Click("barButtonAddFolder");
                Assert.Equal(new[] { 1002 }, program.ShownJobs());
                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                ProgramHost.Leave(program);
            }
            var saved = new DataSet();
            saved.ReadXml(Path.Combine(typist.WorkingFolder, "000101", "Demo", "LocalLookupData.xml"));
            var folder = saved.Tables["UserFolders"].Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "treeListMyJobs", LangStrings.NewFolderDefaultName, "InboxMyJobs", "[J_JNUMBER] = 1002" },
                new[] { folder["treeView"], folder["folderName"], folder["folderParentId"], folder["folderFilter"] });
        }

        /// <summary>Download Headers Only, ticked or unticked, is kept for the next start (DownloadFullItems).</summary>
        [Fact]
        public void DownloadHeadersOnlyIsKeptForTheNextStart()
        {
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                program.Tick("barCheckDownloadHeadersOnly", true);
                Assert.Equal("0", program.UserSetting("DownloadFullItems"));
                program.Tick("barCheckDownloadHeadersOnly", false);
                Assert.Equal("1", program.UserSetting("DownloadFullItems"));
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void TheFirstSessionKeepsTheTypistsJobsInTheFolderOfTheSessionsAfterIt()
        {
            var program = ProgramHost.Start();
            try
            {
                // The job in the typist's queue is fetched at the start, into the folder of the
                // typist's facility (the server's Demo), where later sessions look for it.
                program.WaitForDownload(1001);
                Assert.True(File.Exists(Path.Combine(typist.WorkingFolder, "000101", "Demo", "00001001.vox")));
                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void SavePasswordKeepsTheTypistAndCodeForTheNextStart()
        {
            // Save password ticked at the last logon: the logon dialog comes up with it ticked.
            modGeneralFunctions.WriteRegistryValue("True", "TypistSavePassword", TypistFixture.GeneralKey);
            var program = ProgramHost.Start();
            try
            {
                Assert.True(program.Close(), "the program did not end when its window closed");
                // What the next start's logon dialog is filled in with.
                var saved = program.RegistryValues(TypistFixture.GeneralKey, "TypistSavePassword", "LastTypistId", "LastTypistCode");
                var licence = string.Empty;
                Assert.Equal(new[] { "True", "101", "4321" }, new[] { saved[0], saved[1], Encryption.DecryptPassword(saved[2], ref licence) });
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void ALockoutAtAutoLogoffStillHoldsAfterTheProgramEnds()
        {
            var program = ProgramHost.Start();
            try
            {
                Assert.Equal(LangStrings.UserLockedOut, program.LockOutAtAutoLogoff("1111", "2222", "3333"));
                // What the next logon reads: three failures, the last one just now.
                var lockout = program.RegistryValues(TypistFixture.UsersKey, "FailedLoginAttempts", "TimeOfLockOut");
                Assert.Equal("3", lockout[0]);
                Assert.InRange(DateTime.Parse(lockout[1]), DateTime.Now.AddMinutes(-5), DateTime.Now);
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        /// <summary>A lockout whose minutes have passed gives the typist three tries again at auto-logoff.</summary>
        [Fact]
        public void ALockoutThatHasPassedGivesTheTypistThreeTriesAgain()
        {
            var program = ProgramHost.Start();
            try
            {
                // Three failures six minutes ago: the server's five minutes of lockout have passed.
                program.WriteRegistryValue(TypistFixture.UsersKey, "FailedLoginAttempts", "3");
                program.WriteRegistryValue(TypistFixture.UsersKey, "TimeOfLockOut", DateTime.Now.AddMinutes(-6));
                Assert.Equal(LangStrings.UserLockedOut, program.LockOutAtAutoLogoff("1111", "2222", "3333"));
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        /// <summary>Typists and Groups shows the typists logged on in bold: of Medical's, the typist (101), not 102.</summary>
        [Fact]
        public void TypistsAndGroupsShowsTheTypistsLoggedOnInBold()
        {
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                Assert.Equal(new[] { "Tess Typer" }, program.BoldInTypistsAndGroups("Medical"));
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }
    }
}
