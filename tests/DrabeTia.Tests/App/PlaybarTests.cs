/*
 * Drives the program through a job's life and checks what the typist sees against what the server
 * keeps afterwards. Most tests open job 1001 from the grid with OpenJob, use the playbar through
 * ProgramHost, then Save it. They read the job's server row back with ServerJob and compare its
 * J_STATUS and J_CURPOS. Each test ends the program in a finally block, so a failed assertion
 * still leaves no program behind. Two tests skip the user interface: they build the client's own
 * bookmark and voice-note types directly, one of them through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Drabetia.Dictation.Data.Entities;
using DrabeTia.Client;
using DrabeTia.Client.Resources;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// A job from the program's start to its end: the typist double-clicks it in the grid, the
    /// program checks it with the stand-in server, downloads it and opens the playbar on it; the
    /// playbar's buttons play it and end it. Job 1001 (4 seconds) is in typist 101's queue.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class PlaybarTests : IDisposable
    {
        /// <summary>
        /// A fresh fixture per test instance, so xUnit builds one for each test method, and each
        /// test's Dispose releases it.
        /// </summary>
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        /// <summary>The job's row as the server keeps it.</summary>
        private Dictionary<string, object> ServerJob(int jobNumber)
        {
            // Task.Run starts the async call on the thread pool, so its continuations never need
            // the test's thread, which .Result blocks until the recordset arrives; the using
            // disposes the result once the row is copied out.
            using (var result = Task.Run(() => typist.Server.Client.GetJobRecordsetAsync(jobNumber)).Result)
            {
                var recordset = result.ResultValue;
                // Only the first row is read: a job number picks a single job.
                recordset.MoveFirst();
                // OrdinalIgnoreCase lets the tests index with "J_STATUS" or "J_CURPOS" whatever
                // case the recordset gives its field names.
                var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (var i = 0; i < recordset.Fields.Count; i++)
                {
                    row[recordset.Fields[i].Name] = recordset.Fields[i].Value;
                }
                return row;
            }
        }

        /// <summary>Starts the program, opens the job from the grid and waits for its playbar.</summary>
        private static ProgramHost OpenJob(int jobNumber)
        {
            var program = ProgramHost.Start();
            program.WaitForJobs();
            program.DoubleClickJob(jobNumber);
            // WaitForPlaybar returns the number of the job the playbar opened on, so a different
            // job's playbar fails here rather than in a later assertion.
            Assert.Equal(jobNumber, program.WaitForPlaybar());
            return program;
        }

        /// <summary>Saves the job for later (answering the confirmation).</summary>
        private static void Save(ProgramHost program)
        {
            // The second argument answers the confirmation with Yes; the wait returns only once
            // the playbar has gone, so the caller can read the server's row straight away.
            program.ClickPlaybar("buttonIncomplete", "Yes");
            program.WaitForPlaybarClosed();
        }

        [Fact]
        public void OpeningAJobChecksItDownloadsItAndShowsItsLengthOnThePlaybar()
        {
            // OpenJob double-clicks the job, which runs the pre-check and the download before the
            // playbar shows.
            var program = OpenJob(1001);
            try
            {
                // The pre-check passed and the job was downloaded: the server has it being typed.
                Assert.Equal((int)Job_Status.Being_typed, ServerJob(1001)["J_STATUS"]);
                // Caption, speed-slider value and elapsed/total time: 0:00:04 is the length of job
                // 1001.
                Assert.Equal(new[] { "Job No. 1001 - Author: Dr Ann Baker", "0", "0:00:00 / 0:00:04" }, program.PlaybarState());
                Save(program);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        /// <summary>
        /// The typist's script of a job saved for later (event 2 of the Scripts.xml in the typist's
        /// folder) gets the job's length in seconds: job 1001's 4.
        /// </summary>
        [Fact]
        public void AJobSavedForLaterHandsItsLengthInSecondsToTheTypistsScript()
        {
            // The typist's scripts are read from this folder; it is created before the program
            // starts, so the script is there when the job is saved.
            var folder = Directory.CreateDirectory(Path.Combine(typist.WorkingFolder, "000101", "Demo")).FullName;
            new XElement("Scripts", new XElement("Script", new XAttribute("Event", 2), new XAttribute("Language", "C#"),
                new XAttribute("Timeout", 60), new XAttribute("Run", true), new XCData(@"using System.IO;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Client.Scripts;

public static class Script
{
    public static void Main(clsWsiTypist typist, clswsiTypistCurrentJob job)
    {
        File.WriteAllText(Path.Combine(typist.UserWorkingDirectory, ""length.txt""), job.GetJobproperty(""J_LENGTH"").ToString());
    }
}"))).Save(Path.Combine(folder, "Scripts.xml"));
            // The script's C# writes J_LENGTH into length.txt in the typist's working directory,
            // the same folder the assertion below reads from.
            var program = OpenJob(1001);
            try
            {
                Save(program);
                Assert.Equal("4", File.ReadAllText(Path.Combine(folder, "length.txt")));
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void PlayStopWindAndSpeedMoveThePlayersPosition()
        {
            var program = OpenJob(1001);
            try
            {
                // The first Play click starts playback; waiting for 500 ms of progress makes sure
                // audio is really running before the speed is changed.
                program.ClickPlaybar("buttonPlay");
                program.WaitForPosition(position => position >= 500);
                Assert.Equal("playing", program.AudioState);
                // 100 is the speed before the slider is touched; slider 10 gives 200 and slider 0
                // gives 70.
                Assert.Equal(100, program.PlayerSpeed);
                program.SetSpeedSlider(10);
                Assert.Equal(200, program.PlayerSpeed);
                program.SetSpeedSlider(0);
                Assert.Equal(70, program.PlayerSpeed);

                // A second Play click stops playback.
                program.ClickPlaybar("buttonPlay");
                program.WaitForAudioState("stopped");
                var stopped = program.Position;
                // The upper bound 3999 shows playback stopped before reaching the 4000 ms end.
                Assert.InRange(stopped, 500, 3999);
                // Half a second later the position must not have moved: a stopped player does not
                // drift.
                System.Threading.Thread.Sleep(500);
                Assert.Equal(stopped, program.Position);

                program.ClickPlaybar("buttonEnd");
                program.WaitForPosition(position => position == 4000);
                program.ClickPlaybar("buttonRewind");
                // From the end (4000), one Rewind click winds back to 3000 or less; the second
                // click stops the wind before Start jumps to 0.
                program.WaitForPosition(position => position <= 3000);
                program.ClickPlaybar("buttonRewind");
                program.ClickPlaybar("buttonStart");
                program.WaitForPosition(position => position == 0);
                program.ClickPlaybar("buttonForward");
                program.WaitForPosition(position => position >= 1000);
                program.ClickPlaybar("buttonForward");
                // The second Forward click stops winding, and the same half-second check confirms
                // the position then stays still.
                program.WaitForAudioState("stopped");
                var wound = program.Position;
                Assert.InRange(wound, 1000, 4000);
                System.Threading.Thread.Sleep(500);
                Assert.Equal(wound, program.Position);

                Save(program);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void CompletingAJobUploadsItAndTheServerMarksItCompleted()
        {
            var program = OpenJob(1001);
            try
            {
                // Moving to the end first makes the uploaded current position exactly the job's 4
                // seconds.
                program.ClickPlaybar("buttonEnd");
                program.WaitForPosition(position => position == 4000);
                program.ClickPlaybar("buttonComplete", "Yes");
                program.WaitForPlaybarClosed();
                // The confirmation asked is the complete-job one, which is the last message the
                // program showed.
                Assert.Equal(LangStrings.ConfirmCompleteJob, program.Messages.Last());
                // Typing complete at the end of the job's 4 seconds: the server has it completed.
                var job = ServerJob(1001);
                Assert.Equal(11, job["J_STATUS"]);
                // J_CURPOS is kept in whole seconds, while Position is in milliseconds: 4000 ms
                // arrives as 4.
                Assert.Equal(4, job["J_CURPOS"]);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void CorrectionCompleteEndsTheSpeechRecognitionCheckAndTheJobStaysOpen()
        {
            // Job 1001's recognised text awaits the typist's correction: its status and its .xml.
            Assert.Equal(0, typist.Server.Client.UpdateSRStatus(0, string.Empty, 1001, SpeechRecognitionStatus.wsVRFinishedRecogTextCopy));
            // The recognised-text file is named by the job number padded to eight digits, beside
            // the job's other files in the server's Jobs folder.
            File.WriteAllText(Path.Combine(typist.Server.Folder, "Jobs", "00001001.xml"), "<RecognizedText />");
            var program = OpenJob(1001);
            try
            {
                // The status set above makes the program open the job with a speech-recognition
                // check pending.
                Assert.True(program.SRCheckRequired);
                // The playbar's Correction Complete, confirmed. It shows beside the correction
                // form, which Mono has not: the job opens here without the form (DisplaySRForm
                // unset), and the button is clicked as the typist clicks it there.
                program.ClickPlaybar("buttonCorrectionComplete", "Yes");
                program.WaitUntilSRCheckDone();
                // After the check ends the playbar is still shown: the job is not closed by
                // Correction Complete.
                Assert.True(program.PlaybarShown);
                Save(program);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void ASavedJobIsKeptWithItsPositionAndReopensThere()
        {
            var program = OpenJob(1001);
            try
            {
                // On this 4-second job slider values 2500, 5000 and 7500 are expected to land at
                // 1000, 2000 and 3000 ms.
                program.SetPositionSlider(5000);
                program.WaitForPosition(position => position == 2000);
                Save(program);
                var job = ServerJob(1001);
                Assert.Equal(LangStrings.ConfirmDocumentIncomplete, program.Messages.Last());
                Assert.Equal((int)Job_Status.Assigned, job["J_STATUS"]);
                // The saved position 2000 ms reaches the server as J_CURPOS 2 (seconds).
                Assert.Equal(2, job["J_CURPOS"]);

                // Reopened from the grid, the playbar starts at the saved 2000 ms rather than at
                // 0.
                program.DoubleClickJob(1001);
                Assert.Equal(1001, program.WaitForPlaybar());
                Assert.Equal(2000, program.Position);
                Save(program);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void ASaveRejectedJobGoesBackToItsGroup()
        {
            var program = OpenJob(1001);
            try
            {
                // Auto refresh off (Options): no timed list reads the reject in for the grid.
                program.Options("btnOK", "chkAutoRefresh", "False");
                // Save-reject, confirmed with Yes, hands the job back instead of keeping it with
                // this typist.
                program.ClickPlaybar("buttonSaveReject", "Yes");
                program.WaitForPlaybarClosed();
                var job = ServerJob(1001);
                Assert.Equal((int)Job_Status.Awaiting_typing, job["J_STATUS"]);
                // J_TRANS is DBNull: the job no longer has a typist on the server.
                Assert.Equal(DBNull.Value, job["J_TRANS"]);
                // The grid reads the queue again once the server has the reject: no typist.
                program.WaitForJobValue(1001, "J_TRANS", string.Empty);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void AJobWhosePreCheckTheServerRefusesIsRefusedWithTheProgramsMessage()
        {
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                // Job 1002 waits for typing in the typist's group; its voice is gone from the server.
                File.Delete(Path.Combine(typist.Server.Folder, "Jobs", "00001002.vox"));
                // The .vox is deleted after the grid has loaded, so the job is still listed; "OK"
                // dismisses the error message the pre-check raises.
                program.DoubleClickJob(1002, "OK");
                // Waits until no steps remain, so the assertions see the program after it has
                // given up on the job.
                program.WaitForSteps(0);
                Assert.Equal(string.Format(LangStrings.ServerErrorsJobVoiceDataNotFound, 1002), program.Messages.Last());
                Assert.False(program.PlaybarShown);
                // The refused job keeps its status on the server: nothing was downloaded or
                // assigned.
                Assert.Equal((int)Job_Status.Awaiting_typing, ServerJob(1002)["J_STATUS"]);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void BookmarksAreAddedEditedVisitedRemovedAndSavedWithTheJob()
        {
            var program = OpenJob(1001);
            try
            {
                // Two bookmarks at 1000 and 3000 ms, each added through its dialog, which must
                // close before the next step.
                program.SetPositionSlider(2500);
                program.WaitForPosition(position => position == 1000);
                program.ClickPlaybarBookmark("buttonAddBookmark", "Check the dose");
                program.WaitForBookmarkDialogClosed();
                program.SetPositionSlider(7500);
                program.WaitForPosition(position => position == 3000);
                program.ClickPlaybarBookmark("buttonAddBookmark", "Sign off");
                program.WaitForBookmarkDialogClosed();
                Assert.Equal(new[] { "1000 Check the dose", "3000 Sign off" }, program.Bookmarks());

                program.ClickPlaybar("buttonStart");
                program.WaitForPosition(position => position == 0);
                program.ClickPlaybar("buttonNextBookmark");
                // Each bookmark jump is awaited by a predicate that excludes the start position,
                // so the wait cannot succeed before the jump lands.
                Assert.Equal(1000, program.WaitForPosition(position => position > 0));
                program.ClickPlaybar("buttonNextBookmark");
                Assert.Equal(3000, program.WaitForPosition(position => position > 1000));
                program.ClickPlaybar("buttonPreviousBookmark");
                Assert.Equal(1000, program.WaitForPosition(position => position < 3000));

                // The edit dialog opens on the bookmark at the position (the edit key's command).
                program.ClickPlaybarBookmark("EditBookmark", "Check the dose twice");
                program.WaitForBookmarkDialogClosed();
                Assert.Equal(new[] { "1000 Check the dose twice", "3000 Sign off" }, program.Bookmarks());
                // Remove takes the bookmark at the current position, 1000, leaving only the one at
                // 3000.
                program.ClickPlaybar("buttonRemoveBookmark");
                program.WaitForBookmarks(1);
                Assert.Equal(new[] { "3000 Sign off" }, program.Bookmarks());
                program.ClickPlaybar("buttonRemoveAllBookmarks");
                program.WaitForBookmarks(0);

                // Saved with the job: its files go to the server and the bookmark is there again
                // when the job is opened again.
                program.ClickPlaybarBookmark("buttonAddBookmark", "Sign off");
                program.WaitForBookmarkDialogClosed();
                Save(program);
                // The files go up after the playbar has closed.
                var zip = Path.Combine(typist.Server.Folder, "Jobs", "00001001.zip");
                // Polls every 100 ms for up to 300 tries, about 30 seconds, for the job's zip to
                // reach the server.
                for (var wait = 0; wait < 300 && !File.Exists(zip); wait++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                using (var kept = Ionic.Zip.ZipFile.Read(zip))
                {
                    // The zip read from the server must hold the bookmarks file, so bookmarks
                    // travel with the job's files.
                    Assert.Contains("DrabeTiaBookmarks.xml", kept.EntryFileNames);
                }
                program.DoubleClickJob(1001);
                Assert.Equal(1001, program.WaitForPlaybar());
                Assert.Equal(new[] { "1000 Sign off" }, program.Bookmarks());
                Save(program);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void AnEditedBookmarkStaysSelected()
        {
            var program = OpenJob(1001);
            try
            {
                program.SetPositionSlider(2500);
                program.WaitForPosition(position => position == 1000);
                program.ClickPlaybarBookmark("buttonAddBookmark", "Check the dose");
                program.WaitForBookmarkDialogClosed();
                // A new bookmark is selected on adding it, and editing must keep that selection on
                // the same entry.
                Assert.Equal("1000 Check the dose", program.SelectedBookmark());
                program.ClickPlaybarBookmark("EditBookmark", "Check the dose twice");
                program.WaitForBookmarkDialogClosed();
                Assert.Equal("1000 Check the dose twice", program.SelectedBookmark());
                Save(program);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void AVoiceNoteWhoseFormatChunkIs18BytesLongReadsItsLength()
        {
            // Three seconds of 8 kHz 16-bit mono; the fmt chunk ends with its (empty) extra size.
            var path = Path.Combine(typist.WorkingFolder, "DrabetiaBookmarks1.vnf");
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
                // RIFF size counts what follows it: 4 for "WAVE", 26 for the fmt chunk (8-byte
                // header plus 18), 8 for the data header and 48000 bytes of samples.
                writer.Write(4 + 26 + 8 + 48000);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                // 18 rather than the usual 16: the extra two bytes are the zero extra-size field
                // written last in the chunk.
                writer.Write(18);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(8000);
                // Bytes per second: 8000 samples of 2 bytes, so 48000 data bytes last 48000 /
                // 16000 = 3 seconds, read back as "0:00:03".
                writer.Write(16000);
                writer.Write((short)2);
                writer.Write((short)16);
                writer.Write((short)0);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
                writer.Write(48000);
                writer.Write(new byte[48000]);
            }
            // The type is looked up by name from the client assembly; true makes GetType throw if
            // it is not there rather than return null.
            var voiceNotes = typeof(FormMain).Assembly.GetType("DrabeTia.Client.Bookmarks.VoiceNotes", true);
            Assert.Equal("0:00:03", voiceNotes.GetMethod("WaveFileSecs").Invoke(Activator.CreateInstance(voiceNotes, path), null));
        }

        /// <summary>The playbar's views outlive its bookmarks controllers, which the collector finalises later.</summary>
        [Fact]
        public void AFinalisedBookmarksControllerLeavesTheViewsBookmarksBe()
        {
            var view = new DrabeTia.Client.Playbar.Properties.Views.PropertiesView(new Microsoft.Practices.Prism.Events.EventAggregator());
            var edit = new Drabetia.Client.Bookmarks.Views.BookmarkEditDialogBoxView(null);
            // Controllers are made in a separate method so that none stays reachable from this one
            // when the collector runs.
            DropControllers(view, edit);
            var bookmarks = new Drabetia.Client.Bookmarks.Models.BookmarksCollection(1001, 1000, typist.WorkingFolder, "1001.vox", "1001.xml");
            // The bookmarks are set after the controllers exist: the assertions check that their
            // finalisers do not clear or replace the views' collection.
            view.Bookmarks = edit.Bookmarks = bookmarks;
            // Collect then WaitForPendingFinalizers makes the dropped controllers' finalisers run
            // before the views are checked.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Same(bookmarks, view.Bookmarks);
            Assert.Same(bookmarks, edit.Bookmarks);
        }

        /// <summary>
        /// NoInlining keeps the controllers local to this method's frame, so after it returns no
        /// reference to them remains in the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void DropControllers(DrabeTia.Client.Playbar.Properties.Views.PropertiesView view, Drabetia.Client.Bookmarks.Views.BookmarkEditDialogBoxView edit)
        {
            // Twenty controllers, each built on the same two views and dropped at once, make it
            // more likely that a finaliser acting on the views would show.
            for (var i = 0; i < 20; i++) new Drabetia.Client.Bookmarks.Controllers.BookmarksController(null, view, edit);
        }

        [Fact]
        public void AHiddenButtonIsShownThroughTheBarsCustomizationAndTheChoiceIsKept()
        {
            var program = OpenJob(1001);
            try
            {
                // Add bookmark starts hidden on the bar; the customisation menu shows it by its
                // caption.
                Assert.False(program.PlaybarButtonShown("buttonAddBookmark"));
                program.CustomizePlaybar("Add bookmark");
                Assert.True(program.PlaybarButtonShown("buttonAddBookmark"));
                Save(program);
                // Kept for the next start in the typist's LinkListUsed.xml.
                var kept = System.Xml.Linq.XDocument.Load(Directory.GetFiles(typist.WorkingFolder, "LinkListUsed.xml", SearchOption.AllDirectories).Single());
                // The kept file is searched for across the working folder, and Single requires
                // exactly one such file and one link for the button.
                Assert.Equal("True", kept.Descendants("Link").Single(link => link.Value == "buttonAddBookmark").Attribute("Visible").Value);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }

        [Fact]
        public void NextJobCompletesThisJobAndOpensTheServersNextOne()
        {
            var program = OpenJob(1001);
            try
            {
                // Next Job, confirmed, completes job 1001 before asking the server for the next
                // one.
                program.ClickPlaybar("buttonNextJob", "Yes");
                // Job 1001 completed; the server's next job, 1002 (3 seconds, waiting in the
                // typist's group), opens and is being typed.
                program.WaitForPlaybarOn(1002);
                // Job 1001 has the same status as after Complete, and job 1002 is now being typed.
                Assert.Equal(11, ServerJob(1001)["J_STATUS"]);
                Assert.Equal((int)Job_Status.Being_typed, ServerJob(1002)["J_STATUS"]);
                // The playbar now shows job 1002 with its own 3-second length.
                Assert.Equal(new[] { "Job No. 1002 - Author: Dr Ann Baker", "0", "0:00:00 / 0:00:03" }, program.PlaybarState());
                Save(program);
            }
            finally
            {
                ProgramHost.End(program);
            }
        }
    }
}
