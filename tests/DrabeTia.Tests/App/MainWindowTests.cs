using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Drabetia.Client.Modules.Logon.Models;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client;
using DrabeTia.Client.Resources;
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

            // Written out now: Mono's registry keeps changes a few seconds before saving them,
            // and the program's domain reads the files.
            foreach (var key in new[] { TypistFixture.GeneralKey, TypistFixture.UserKey })
            {
                using (var opened = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key, true))
                {
                    opened.Flush();
                }
            }

            var exe = typeof(FormMain).Assembly.Location;
            var domain = AppDomain.CreateDomain("wsClient", null, new AppDomainSetup
            {
                ApplicationBase = Path.GetDirectoryName(exe),
                ConfigurationFile = exe + ".config",
            });
            try
            {
                var program = (ProgramHost)domain.CreateInstanceAndUnwrap(typeof(ProgramHost).Assembly.FullName, typeof(ProgramHost).FullName);
                program.Start(exe, "101", "9999", "4321");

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

                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                // After a failure the program may still sit in a dialog: it is not waited for long.
                var unload = new Thread(() => AppDomain.Unload(domain)) { IsBackground = true };
                unload.Start();
                unload.Join(TimeSpan.FromSeconds(30));
            }
        }
    }

    /// <summary>
    /// Runs wsClient.exe on a thread of its own inside the program's application domain, answers
    /// its dialogs and reads its main window for the test.
    /// </summary>
    public sealed class ProgramHost : MarshalByRefObject
    {
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(120);

        private Thread thread;
        private DialogDriver driver;
        private Exception failure;
        private FormMain form;

        public void Start(string exe, string id, string wrongCode, string code)
        {
            thread = new Thread(() =>
            {
                try
                {
                    // The driver's timer ticks in the program's own message loops.
                    driver = new DialogDriver();
                    driver.Add(driver.Answer("OK"), LogonDialog(id, wrongCode), driver.Answer("OK"), LogonDialog(id, code));
                    AppDomain.CurrentDomain.ExecuteAssembly(exe);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            form = WaitFor(() => Field<FormMain>(typeof(FormMain).Assembly.GetType("DrabeTia.Client.Program", true), null, "mainForm"));
        }

        public int StepsLeft
        {
            get { return driver.Remaining; }
        }

        public string[] Messages
        {
            get { return driver.Messages.ToArray(); }
        }

        public string ServerStatus
        {
            get { return OnUi(() => Field<DevExpress.XtraBars.BarStaticItem>(typeof(FormMain), form, "barItemServerStatus").Caption); }
        }

        public bool OnLine
        {
            get { return OnUi(() => Field<TypistSettings>(typeof(FormMain), form, "clsTypistSettings").OnLine); }
        }

        /// <summary>The job numbers of the grid's data, once it has some.</summary>
        public int[] WaitForJobs()
        {
            return WaitFor(() =>
            {
                var jobs = Jobs();
                return jobs.Length > 0 ? jobs : null;
            });
        }

        /// <summary>The job numbers of the grid's data (the job table behind gridJobs).</summary>
        public int[] Jobs()
        {
            return OnUi(() =>
            {
                var view = Field<DevExpress.XtraGrid.GridControl>(typeof(FormMain), form, "gridJobs").DataSource as DataView;
                return view == null ? new int[0] : view.Table.Rows.Cast<DataRow>().Select(row => Convert.ToInt32(row["J_JNUMBER"])).OrderBy(n => n).ToArray();
            });
        }

        /// <summary>
        /// The job numbers of the rows gridJobs shows (the folder chosen in the tree), once the
        /// folder's filter leaves that many.
        /// </summary>
        public int[] WaitForShownJobs(int count)
        {
            return WaitFor(() =>
            {
                var shown = OnUi(() =>
                {
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(typeof(FormMain), form, "gridJobsView1");
                    return Enumerable.Range(0, view.RowCount).Select(row => Convert.ToInt32(view.GetRowCellValue(row, "J_JNUMBER"))).OrderBy(n => n).ToArray();
                });
                return shown.Length == count ? shown : null;
            });
        }

        /// <summary>Ticks or unticks Work Offline, as the typist does in the ribbon.</summary>
        public void WorkOffline(bool offline)
        {
            OnUi(() => Field<DevExpress.XtraBars.BarCheckItem>(typeof(FormMain), form, "barCheckWorkOffline").Checked = offline);
        }

        /// <summary>Closes the main window; true when the program then ended without failing.</summary>
        public bool Close()
        {
            OnUi(() =>
            {
                form.Close();
                return true;
            });
            return thread.Join(Patience) && failure == null;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        private static Func<Form, Action> LogonDialog(string id, string code)
        {
            return DialogDriver.Fill<Logon>("OK", "username", id, "password", code);
        }

        private static T Field<T>(Type type, object instance, string name)
        {
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance).GetValue(instance);
        }

        private T OnUi<T>(Func<T> read)
        {
            return (T)form.Invoke(read);
        }

        private static T WaitFor<T>(Func<T> value) where T : class
        {
            var until = DateTime.Now + Patience;
            while (DateTime.Now < until)
            {
                T found = null;
                try
                {
                    found = value();
                }
                catch (InvalidOperationException)
                {
                    // The window's handle is not made yet.
                }
                if (found != null)
                {
                    return found;
                }
                Thread.Sleep(250);
            }
            throw new TimeoutException("the program did not get there in time");
        }
    }
}
