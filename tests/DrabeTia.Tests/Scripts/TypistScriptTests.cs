/*
 * Each test gets a fresh TypistFixture that is logged on and a DialogDriver that answers its
 * message boxes. The test then writes or edits the typist's Scripts.xml and builds a clsWsiScripts
 * the way FormMain does. A script shows it ran by writing the typist id and job number to ran.txt
 * in the working folder, and error boxes are caught through the driver's Messages.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Client.Scripts;
using Drabetia.Dictation.Data.Configuration;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.Scripts
{
    /// <summary>
    /// The typist's scripts as FormMain uses them: the engine made after logon over the typist's
    /// Scripts.xml runs the script of an event with the typist and the job; the script editor
    /// FormMain opens saves a script that then runs on its event.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class TypistScriptTests : IDisposable
    {
        /// <summary>
        /// Event numbers, written into the Event attribute of each Script element and passed to
        /// GetScriptrunnable and RunScript.
        /// </summary>
        private const int LoggedOn = 4;
        private const int OffLine = 5;

        /// <summary>
        /// Writes UserId and JobNumber separated by a space, so typist 101 with job 1001 leaves
        /// "101 1001".
        /// </summary>
        private const string Script = @"using System.IO;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Client.Scripts;

public static class Script
{
    public static void Main(clsWsiTypist typist, clswsiTypistCurrentJob job)
    {
        File.WriteAllText(Path.Combine(typist.UserWorkingDirectory, ""ran.txt""), typist.UserId + "" "" + job.JobNumber);
    }
}";

        /// <summary>
        /// The event's display text in the current UI culture, used to find the editor's combo item
        /// by the text it shows.
        /// </summary>
        private static readonly string LoggedOnText = TypeDescriptor.GetConverter(typeof(TypistScriptEvents))
            .ConvertToString(null, CultureInfo.CurrentUICulture, TypistScriptEvents.LoggedOn);

        private readonly TypistFixture typist = new TypistFixture();
        /// <summary>
        /// The driver's timer ticks only while a message loop runs, so it answers boxes shown
        /// modally during RunScript on this thread.
        /// </summary>
        private readonly DialogDriver driver = new DialogDriver();

        public TypistScriptTests()
        {
            typist.LogOn(typist.Settings);
        }

        public void Dispose()
        {
            driver.Dispose();
            typist.Dispose();
        }

        private string RanFile
        {
            get { return Path.Combine(typist.Settings.UserWorkingDirectory, "ran.txt"); }
        }

        /// <summary>The engine as FormMain's scripts_CreateScriptsObject sets it up.</summary>
        private clsWsiScripts CreateScriptsObject(clswsiTypistCurrentJob job)
        {
            var settings = typist.Settings;
            return new clsWsiScripts(settings)
            {
                ScriptType = (int)ScriptType.forWSClient,
                DisplayErrorMsgs = true,
                ScriptUserInterface = true,
                ScriptVisible = false,
                Language = settings.Language,
                ScriptPath = settings.UserWorkingDirectory,
                ScriptTypistInfo = settings,
                ScriptTypistJobInfo = job
            };
        }

        private void WriteScripts(params XElement[] scripts)
        {
            // Replaces the whole of Scripts.xml under the name clsWsiScripts uses, so each test
            // starts with only the scripts it writes.
            new XElement("Scripts", scripts).Save(Path.Combine(typist.Settings.UserWorkingDirectory, clsWsiScripts.ScriptsFileName));
        }

        private static XElement ScriptOf(int scriptEvent, bool run, int timeout, string text)
        {
            // The source goes in as CDATA, so its quotes and angle brackets need no escaping.
            return new XElement("Script", new XAttribute("Event", scriptEvent), new XAttribute("Language", "C#"),
                new XAttribute("Timeout", timeout), new XAttribute("Run", run), new XCData(text));
        }

        [Fact]
        public void TheScriptOfAnEventRunsWithTheTypistAndTheJob()
        {
            WriteScripts(ScriptOf(LoggedOn, true, 60, Script), ScriptOf(OffLine, false, 60, Script));
            var job = new clswsiTypistCurrentJob();
            job.SetJobproperty("J_JNUMBER", 1001);
            var scripts = CreateScriptsObject(job);

            // Run is false for OffLine, so that entry is not runnable even though it holds the
            // same script.
            Assert.False(scripts.GetScriptrunnable(OffLine));
            Assert.True(scripts.GetScriptrunnable(LoggedOn));
            scripts.RunScript(LoggedOn);

            // DisplayErrorMsgs is on, so an empty Messages shows that the script compiled and ran
            // without an error box.
            Assert.Empty(driver.Messages);
            Assert.Equal("101 1001", File.ReadAllText(RanFile));
        }

        [Fact]
        public void AScriptStillRunningAtItsTimeoutIsStoppedAndReported()
        {
            WriteScripts(ScriptOf(LoggedOn, true, 1, "public static class Script { public static void Main() { System.Threading.Thread.Sleep(60000); } }"));
            // Queued for the timeout message box, which RunScript shows before it returns.
            driver.Add(driver.Answer("OK"));
            var started = DateTime.Now;
            CreateScriptsObject(new clswsiTypistCurrentJob()).RunScript(LoggedOn);

            // This is well under the script's 60-second sleep, so the script was stopped rather
            // than waited for.
            Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(30));
            Assert.Contains("did not finish within 1 seconds", driver.Messages.Single());
        }

        [Fact]
        public void AScriptSavedInTheEditorRunsOnItsEvent()
        {
            var job = new clswsiTypistCurrentJob();
            job.SetJobproperty("J_JNUMBER", 1002);
            var scripts = CreateScriptsObject(job);
            // As FormMain's ScriptWindowShow.
            scripts.DisplayErrorMsgs = true;
            scripts.ScriptUserInterface = true;
            scripts.ParentHandle = typist.Owner.Handle.ToInt32();
            scripts.ScriptVisible = true;
            // Setting ScriptVisible opens the editor. DoEvents lets it show before it is looked up
            // by name, and Single fails if it did not open.
            Application.DoEvents();
            var editor = Application.OpenForms.Cast<Form>().Single(form => form.Name == "EditForm");
            try
            {
                // Picks the LoggedOn event, enters the script, ticks Run, then saves and exits, as
                // a typist would.
                var events = (DevExpress.XtraEditors.ComboBoxEdit)editor.Controls.Find("ComboEvents", true).Single();
                    events.SelectedItem = events.Properties.Items.Cast<object>().Single(item => item.ToString() == LoggedOnText);
                editor.Controls.Find("TxtEdit", true).Single().Text = Script;
                ((DevExpress.XtraEditors.CheckEdit)editor.Controls.Find("ChkRun", true).Single()).Checked = true;
                ((Button)editor.Controls.Find("CmdSave", true).Single()).PerformClick();
                ((Button)editor.Controls.Find("CmdExit", true).Single()).PerformClick();
            }
            finally
            {
                // Disposed in finally, so a failed step leaves no editor open for later tests.
                editor.Dispose();
            }

            // A new engine built the same way must find the saved script runnable, which shows the
            // save reached the scripts that the engine loads.
            var saved = CreateScriptsObject(job);
            Assert.True(saved.GetScriptrunnable(LoggedOn));
            saved.RunScript(LoggedOn);
            Assert.Empty(driver.Messages);
            Assert.Equal("101 1002", File.ReadAllText(RanFile));
        }
    }
}
