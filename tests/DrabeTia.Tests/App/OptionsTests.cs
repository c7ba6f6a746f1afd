using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrabeTia.Tests.Settings;
using PIA.SpMikeCtrl;
using System.Windows.Forms;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// The Options dialog as the typist uses it from the program's start: its pages and captions, a setting
    /// changed on each page and kept after OK and reopening; a hot key refused by its validator.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class OptionsTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        [Fact]
        public void ASettingChangedOnEachPageIsKeptAfterOkAndReopening()
        {
            var program = ProgramHost.Start();
            try
            {
                string[] changes =
                {
                    "spinPauseRewind", "3", "checkNotify0", "True", "spinEdit1", "17", "checkEdit1", "True",
                    "txtImportUrl", "http://127.0.0.1/import", "cboSkin", "Caramel", "hotKeyPlay", "Alt, Control+P"
                };
                var before = program.Options("btnOK", changes);
                var after = program.Options("btnCancel");
                var kept = program.Options("btnCancel", changes);

                Assert.Equal(new[] { "PlaybackSettings", "NotificationSettings", "MiscSettings", "ServerSettings", "HardwareOptionsControl", "SkinSettings", "HotKeySettings" }, after);
                Assert.Contains("spinEdit1=30", before);
                Assert.Contains("hotKeyPlay=None+None", before);
                Assert.Equal(new[]
                {
                    "PlaybackSettings", "spinPauseRewind=3", "NotificationSettings", "checkNotify0=True", "MiscSettings", "spinEdit1=17", "checkEdit1=True",
                    "ServerSettings", "txtImportUrl=http://127.0.0.1/import", "HardwareOptionsControl", "SkinSettings", "cboSkin=Caramel", "HotKeySettings", "hotKeyPlay=Alt, Control+P"
                }, kept);

                // A refresh interval typed below or above its range (15 to 600) is saved within it.
                program.Options("btnOK", "chkAutoRefresh", "True", "spinEdit3", "5");
                Assert.Equal("15", program.UserSetting("RefreshInterval"));
                program.Options("btnOK", "spinEdit3", "9999");
                Assert.Equal("600", program.UserSetting("RefreshInterval"));
                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void TheGeneralAndNotificationsPagesShowEachLabelBesideItsFieldAndEveryField()
        {
            var program = ProgramHost.Start();
            try
            {
                Assert.Empty(program.HiddenOnPage("MiscSettings", "labelControl2", "spinEdit2", "labelControl1", "spinEdit1", "lblLanguage", "cboLanguage",
                    "labelControl3", "comboBoxEdit3", "chkAutoRefresh", "spinEdit3", "labelControl4", "comboBoxEdit1", "lblImporter", "cboImporter"));
                Assert.Empty(program.HiddenOnPage("NotificationSettings"));
                Assert.Subset(new HashSet<string>(program.Captions()), new HashSet<string>
                {
                    "General", "Language:", "Word processor:", "Days of job records to download:", "Minutes of inactivity before logging off:", "Template manager:"
                });
                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        /// <summary>OK without a change keeps the typist's word processor: the next job opens its document in it.</summary>
        [Fact]
        public void OkWithoutAChangeKeepsTheWordProcessorForTheNextJob()
        {
            // Word saves the job's new document in the home folder: it goes when the test ends.
            var home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var documents = Directory.GetFiles(home, "Document*.docx");
            var program = ProgramHost.Start();
            try
            {
                program.WaitForJobs();
                program.UseAddIns("Microsoft Word Basic", "Folder Storage", typist.WorkingFolder);
                program.Options("btnOK");
                Assert.Equal("Microsoft Word Basic", program.UserSetting("WordProcessor"));
                program.OpenJob(1001);
                program.WaitForWordDocument();
                SaveAndClose(program);
            }
            finally
            {
                ProgramHost.Leave(program);
                foreach (var document in Directory.GetFiles(home, "Document*.docx").Except(documents))
                {
                    File.Delete(document);
                }
            }
        }

        /// <summary>Starts the program (with a SpeechMike attached), opens job 1001 and waits for its playbar.</summary>
        private static ProgramHost OpenJob()
        {
            var program = ProgramHost.Start();
            program.WaitForJobs();
            program.DoubleClickJob(1001);
            Assert.Equal(1001, program.WaitForPlaybar());
            return program;
        }

        /// <summary>
        /// Saves the job for later and closes the program, so no program stays behind to share the
        /// display with the next test's.
        /// </summary>
        private static void SaveAndClose(ProgramHost program)
        {
            program.ClickPlaybar("buttonIncomplete", "Yes");
            program.WaitForPlaybarClosed();
            Assert.True(program.Close(), "the program did not end when its window closed");
        }

        [Fact]
        public void AHotKeyBoundInOptionsPlaysTheOpenJob()
        {
            var program = OpenJob();
            try
            {
                program.Options("btnOK", "hotKeyPlay", "Alt, Control+P", "hotKeyRewind", "Alt, Control+R");
                // Pressed while the main window has the focus (no global hot keys here).
                program.PressKeys(Keys.P | Keys.Control | Keys.Alt);
                program.WaitForAudio("playing");
                program.PressKeys(Keys.P | Keys.Control | Keys.Alt);
                program.WaitForAudio("stopped");
                SaveAndClose(program);
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }

        [Fact]
        public void APedalButtonRemappedInOptionsRunsTheNewAction()
        {
            var attached = Environment.GetEnvironmentVariable(SpeechMikeStandIn.DevicesVariable);
            Environment.SetEnvironmentVariable(SpeechMikeStandIn.DevicesVariable, "LFH3500");
            ProgramHost program = null;
            try
            {
                program = OpenJob();
                program.FindDeviceAddIns();
                // The Rewind button (the second row of the pedal's mapping) now plays while held.
                program.Remap(1, "PLAY");
                program.SpeechMike(spmControlDeviceEvent.spmEventButtonRewind1);
                program.WaitForAudio("playing");
                program.SpeechMike(spmControlDeviceEvent.spmEventButtonRewindStop1);
                program.WaitForAudio("stopped");
                SaveAndClose(program);
            }
            finally
            {
                ProgramHost.Leave(program);
                Environment.SetEnvironmentVariable(SpeechMikeStandIn.DevicesVariable, attached);
                // The mappings OK saved; later runs start from the pedal's own again.
                System.IO.File.Delete(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DrabeTia", "DeviceMapping.xml"));
            }
        }

        [Fact]
        public void APedalButtonPlaysAndStopsTheOpenJobThroughTheMappingsBehaviours()
        {
            var attached = Environment.GetEnvironmentVariable(SpeechMikeStandIn.DevicesVariable);
            Environment.SetEnvironmentVariable(SpeechMikeStandIn.DevicesVariable, "LFH3500");
            ProgramHost program = null;
            try
            {
                program = OpenJob();
                program.FindDeviceAddIns();
                // The foot pedal's mapping: Play plays while held.
                program.SpeechMike(spmControlDeviceEvent.spmEventButtonPlayStart1);
                program.WaitForAudio("playing");
                program.SpeechMike(spmControlDeviceEvent.spmEventButtonPlayStop1);
                program.WaitForAudio("stopped");

                // Toggle: a press plays, the release leaves it playing, the next press pauses;
                // Trigger: the Rewind button, remapped, stops on its press.
                program.MapPlayAsToggle();
                program.SpeechMike(spmControlDeviceEvent.spmEventButtonPlayStart1);
                program.SpeechMike(spmControlDeviceEvent.spmEventButtonPlayStop1);
                program.WaitForAudio("playing");
                program.SpeechMike(spmControlDeviceEvent.spmEventButtonPlayStart1);
                program.WaitForAudio("stopped");
                program.SpeechMike(spmControlDeviceEvent.spmEventButtonPlayStop1);
                program.SpeechMike(spmControlDeviceEvent.spmEventButtonPlayStart1);
                program.WaitForAudio("playing");
                program.SpeechMike(spmControlDeviceEvent.spmEventButtonRewind1);
                program.WaitForAudio("stopped");
                SaveAndClose(program);
            }
            finally
            {
                ProgramHost.Leave(program);
                Environment.SetEnvironmentVariable(SpeechMikeStandIn.DevicesVariable, attached);
            }
        }
    }
}
