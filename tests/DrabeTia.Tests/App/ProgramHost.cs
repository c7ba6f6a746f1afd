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
using DrabeTia.Tests.DataProvider;
using DrabeTia.Tests.Settings;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// Runs wsClient.exe on a thread of its own inside an application domain of its own (its own
    /// configuration file and statics, as in a process of its own), answers its dialogs and reads
    /// and drives its main window for the test.
    /// A test makes its TypistFixture (registry values, stand-in server), writes any further
    /// registry values, calls Start (the program starts and logs typist 101 on) and calls Leave
    /// in its finally. A test area adds the members it needs in a partial file of its own
    /// (ProgramHost.Area.cs): they run in the program's domain, where FormMain is read through
    /// Field and driven on its thread through OnUi, Click and Call, and dialogs the program opens
    /// later are answered by steps given to Expect.
    /// </summary>
    public sealed partial class ProgramHost : MarshalByRefObject, IDisposable
    {
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(120);

        private Thread thread;
        private DialogDriver driver;
        private Exception failure;
        private FormMain form;

        /// <summary>
        /// Starts the program and logs typist 101 on with the codes in turn (a code the server
        /// refuses is answered with OK, then the logon dialog comes again); the test runner's
        /// command line reaches the invisible logon first, whose refusal is answered with OK.
        /// Returns once the main window is loaded and shown, driven on its own thread.
        /// </summary>
        public static ProgramHost Start(params string[] codes)
        {
            // Written out now: Mono's registry keeps changes a few seconds before saving them,
            // and the program's domain reads the files.
            foreach (var key in new[] { TypistFixture.GeneralKey, TypistFixture.UserKey })
            {
                using (var opened = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key, true))
                {
                    opened?.Flush();
                }
            }

            var exe = typeof(FormMain).Assembly.Location;
            var domain = AppDomain.CreateDomain("wsClient", null, new AppDomainSetup
            {
                ApplicationBase = Path.GetDirectoryName(exe),
                ConfigurationFile = exe + ".config",
            });
            var program = (ProgramHost)domain.CreateInstanceAndUnwrap(typeof(ProgramHost).Assembly.FullName, typeof(ProgramHost).FullName);
            program.AnswerUpdate(updateAnswer);
            program.Run(exe, StandInServer.TypistId.ToString(), codes.Length > 0 ? codes : new[] { StandInServer.SecurityCode });
            return program;
        }

        /// <summary>
        /// Ends a program the test left running (its job or a dialog still open), with bounded
        /// patience. Its domain is not unloaded: under Mono a program domain made after an
        /// unloaded one crashed (SIGSEGV in the JIT); the domains end with the test run.
        /// </summary>
        public static void Leave(ProgramHost program)
        {
            // Through the interface, so that the call reaches the program's domain: Mono calls
            // this class's own methods on the proxy here, in the test's domain.
            ((IDisposable)program)?.Dispose();
        }

        public void Dispose()
        {
            if (thread == null || !thread.IsAlive || form == null) return;
            try
            {
                form.BeginInvoke(new Action(Application.Exit));
            }
            catch (InvalidOperationException)
            {
            }
            // A dialog the closing brings up (a job still open) holds it: the thread is then aborted.
            if (!thread.Join(TimeSpan.FromSeconds(10)))
            {
                thread.Abort();
                thread.Join(TimeSpan.FromSeconds(10));
            }
        }

        private void Run(string exe, string id, string[] codes)
        {
            thread = new Thread(() =>
            {
                try
                {
                    // The driver's timer ticks in the program's own message loops.
                    driver = new DialogDriver();
                    driver.Add(driver.Answer("OK"));
                    for (var i = 0; i < codes.Length; i++)
                    {
                        if (i > 0)
                        {
                            driver.Add(driver.Answer("OK"));
                        }
                        driver.Add(DialogDriver.Fill<Logon>("OK", "username", id, "password", codes[i]));
                    }
                    AddUpdateAnswer();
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
            // Until the main window's Load has ended (it waits out the splash's minimum time), Mono
            // gives the window no creator thread: InvokeRequired is false and Invoke would run the
            // program's code on the test's thread.
            WaitUntil(() => form.InvokeRequired && Field<bool>("logonSucceeded") && OnUi(() => form.Visible));
        }

        /// <summary>Dialog steps not taken yet.</summary>
        public int StepsLeft
        {
            get { return OnUi(() => driver.Remaining); }
        }

        /// <summary>The texts of the message boxes answered so far, in order.</summary>
        public string[] Messages
        {
            get { return OnUi(() => driver.Messages.ToArray()); }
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
                var view = Field<DevExpress.XtraGrid.GridControl>("gridJobs").DataSource as DataView;
                return view == null ? new int[0] : view.Table.Rows.Cast<DataRow>().Select(row => Convert.ToInt32(row["J_JNUMBER"])).OrderBy(n => n).ToArray();
            });
        }

        /// <summary>The job numbers of the rows gridJobs shows (the folder chosen in the tree).</summary>
        public int[] ShownJobs()
        {
            return OnUi(() =>
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>("gridJobsView1");
                return Enumerable.Range(0, view.RowCount).Select(row => Convert.ToInt32(view.GetRowCellValue(row, "J_JNUMBER"))).OrderBy(n => n).ToArray();
            });
        }

        /// <summary>The rows gridJobs shows, once the folder's filter leaves that many.</summary>
        public int[] WaitForShownJobs(int count)
        {
            return WaitFor(() =>
            {
                var shown = ShownJobs();
                return shown.Length == count ? shown : null;
            });
        }

        /// <summary>The server status in the status bar.</summary>
        public string ServerStatus
        {
            get { return OnUi(() => Field<DevExpress.XtraBars.BarStaticItem>("barItemServerStatus").Caption); }
        }

        public bool OnLine
        {
            get { return OnUi(() => Field<TypistSettings>("clsTypistSettings").OnLine); }
        }

        /// <summary>Ticks or unticks Work Offline, as the typist does in the ribbon.</summary>
        public void WorkOffline(bool offline)
        {
            OnUi(() => Field<DevExpress.XtraBars.BarCheckItem>("barCheckWorkOffline").Checked = offline);
        }

        /// <summary>
        /// Ticks the auto-logoff timer once, as a minute without input does; true when the typist
        /// stays logged on (the timer runs on, no logon dialog).
        /// </summary>
        public bool AutoLogoffTick()
        {
            form.BeginInvoke((Action)(() => Call("timerAutologoff_Tick", form, EventArgs.Empty)));
            return OnUi(() => Field<System.Windows.Forms.Timer>("timerAutologoff").Enabled);
        }

        /// <summary>
        /// The server's minutes without input pass and the auto-logoff timer ticks; in the logon
        /// dialog that comes up the typist gives the wrong codes till locked out (the command line's
        /// refusal is answered OK, No; each wrong code's OK, then Yes to try again). Returns the
        /// last message once the program has ended, else null.
        /// </summary>
        public string LockOutAtAutoLogoff(params string[] wrongCodes)
        {
            var steps = new List<Func<Form, Action>> { driver.Answer("OK"), driver.Answer("No") };
            foreach (var code in wrongCodes)
            {
                steps.AddRange(new[] { DialogDriver.Fill<Logon>("OK", "username", StandInServer.TypistId.ToString(), "password", code), driver.Answer("OK"), driver.Answer("Yes") });
            }
            steps.RemoveAt(steps.Count - 1);
            Expect(steps.ToArray());
            OnUi(() => StaticClassMembers.lastUserActivity = DateTime.Now.AddMinutes(-Field<TypistSettings>("clsTypistSettings").InactivityMins - 1));
            form.BeginInvoke((Action)(() => Call("timerAutologoff_Tick", form, EventArgs.Empty)));
            return thread.Join(Patience) && failure == null ? driver.Messages.Last() : null;
        }

        /// <summary>Clicks the ribbon item of that FormMain field, as the typist does.</summary>
        public void Click(string barItem)
        {
            OnUi(() => Field<DevExpress.XtraBars.BarItem>(barItem).PerformClick());
        }

        /// <summary>
        /// Clicks the ribbon's item of that caption that the typist can see and use (laid out on the
        /// ribbon's bar or in one of its menus); false when there is none.
        /// </summary>
        public bool ClickShown(string caption)
        {
            return OnUi(() =>
            {
                var shown = ShownRibbonItem(caption);
                shown?.PerformClick();
                return shown != null;
            });
        }

        /// <summary>Whether the ribbon has an item of that caption that the typist can see and use.</summary>
        public bool RibbonShows(string caption)
        {
            return OnUi(() => ShownRibbonItem(caption) != null);
        }

        private ToolStripItem ShownRibbonItem(string caption)
        {
            var items = ((MenuStrip)Field<DevExpress.XtraBars.Ribbon.RibbonControl>("ribbonControl1")).Items.Cast<ToolStripItem>().ToList();
            return items.Concat(items.OfType<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>()))
                .FirstOrDefault(item => item.Text == caption && item.Available && item.Enabled && item.Placement == ToolStripItemPlacement.Main);
        }

        public bool OnBreak
        {
            get { return OnUi(() => Field<bool>("_OnBreak")); }
        }

        /// <summary>Clicks the header of that field's column in the job grid, as the typist sorts by it.</summary>
        public void SortJobsBy(string field)
        {
            OnUi(() => ClickHeader(field, MouseButtons.Left));
        }

        /// <summary>Right-clicks the header of that field's column in the job grid and clicks that item of the menu shown.</summary>
        public void ColumnMenu(string field, string item)
        {
            OnUi(() =>
            {
                var menu = ClickHeader(field, MouseButtons.Right).HeaderCell.ContextMenuStrip;
                if (menu == null || !menu.Visible)
                {
                    throw new InvalidOperationException("The column header shows no menu");
                }
                menu.Items.Cast<ToolStripItem>().Single(each => each.Text == item).PerformClick();
            });
        }

        /// <summary>Clicks the header of the job grid's column of that field with that button.</summary>
        private DataGridViewColumn ClickHeader(string field, MouseButtons button)
        {
            var column = All(Field<DevExpress.XtraGrid.GridControl>("gridJobs")).OfType<DataGridView>().Single().Columns.Cast<DataGridViewColumn>()
                .Single(each => ((DevExpress.XtraGrid.Columns.GridColumn)each.Tag).FieldName == field);
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(column.DataGridView, new object[] { new DataGridViewCellMouseEventArgs(column.Index, -1, 0, 0, new MouseEventArgs(button, 1, 0, 0, 0)) });
            return column;
        }

        /// <summary>The field names the job grid is sorted by, first first.</summary>
        public string[] JobsSortedBy
        {
            get { return OnUi(() => Field<DevExpress.XtraGrid.Views.Grid.GridView>("gridJobsView1").SortedColumns.Select(column => column.FieldName).ToArray()); }
        }

        /// <summary>The values of the registry key as the program left them (read in its domain).</summary>
        public string[] RegistryValues(string key, params string[] names)
        {
            return names.Select(name => modGeneralFunctions.GetRegistryValue(name, key)).ToArray();
        }

        /// <summary>Writes the registry value in the program's domain, where the program reads it.</summary>
        public void WriteRegistryValue(string key, string name, object value)
        {
            modGeneralFunctions.WriteRegistryValue(value, name, key, true);
        }

        /// <summary>The names shown in bold in Typists and Groups, opened with that group open, as the typist opens them.</summary>
        public string[] BoldInTypistsAndGroups(string group)
        {
            return OnUi(() =>
            {
                Field<DevExpress.XtraNavBar.NavBarControl>("navBarControl1").ActiveGroup = Field<DevExpress.XtraNavBar.NavBarGroup>("navBarGroupTypistsAndGroups");
                var tree = Field<DevExpress.XtraTreeList.TreeList>("treeListGroupsAndTypists");
                tree.Nodes.Single(node => Convert.ToString(node.GetValue(0)) == group).Expanded = true;
                return Nodes(((TreeView)tree).Nodes).Where(node => node.NodeFont != null && node.NodeFont.Bold).Select(node => node.Text).ToArray();
            });
        }

        /// <summary>Closes the main window; true when the program then ended without failing.</summary>
        public bool Close()
        {
            OnUi(() => form.Close());
            return thread.Join(Patience) && failure == null;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>The next dialogs' answers (DialogDriver steps), in the order they come up.</summary>
        private void Expect(params Func<Form, Action>[] answers)
        {
            OnUi(() => driver.Add(answers));
        }

        /// <summary>The control's controls, theirs and so on.</summary>
        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        /// <summary>Whether the label, painted as its window paints it, leaves the ink of its text.</summary>
        private static bool Drawn(Control label)
        {
            using (var bitmap = new System.Drawing.Bitmap(label.Width, label.Height))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                graphics.Clear(System.Drawing.Color.White);
                typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { new PaintEventArgs(graphics, label.ClientRectangle) });
                return Enumerable.Range(0, bitmap.Width * bitmap.Height).Any(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).GetBrightness() < 0.5f);
            }
        }

        /// <summary>
        /// What a screen's layout hides: a label (or check box) not on the row of the field it names
        /// (given in pairs), a control outside the container (scrolled to, where it scrolls), a text
        /// cut by its control's size.
        /// </summary>
        private static IEnumerable<string> Hidden(ScrollableControl container, bool scroll, params string[] labelsAndFields)
        {
            for (var i = 0; i < labelsAndFields.Length; i += 2)
            {
                var label = container.Controls.Find(labelsAndFields[i], true).Single();
                var field = container.Controls.Find(labelsAndFields[i + 1], true).Single();
                var middle = label.Top + label.Height / 2;
                if (middle < field.Top || middle > field.Bottom || label.Right > field.Left)
                    yield return label.Name + " is not beside " + field.Name;
            }
            foreach (Control control in container.Controls)
            {
                if (scroll) container.ScrollControlIntoView(control);
                var name = control.Name.Length > 0 ? control.Name : control.Text;
                if (!container.ClientRectangle.Contains(control.Bounds)) yield return name + " is outside";
                var text = control is CheckBox ? new CheckBox { AutoSize = true, Text = control.Text, Font = control.Font }.PreferredSize
                    : control is Label ? TextRenderer.MeasureText(control.Text, control.Font, System.Drawing.Size.Empty, TextFormatFlags.NoPadding) : System.Drawing.Size.Empty;
                if (text.Width > control.ClientSize.Width || text.Height > control.ClientSize.Height) yield return name + " cuts its text";
            }
        }

        /// <summary>Calls FormMain's method of that name on its thread.</summary>
        private object Call(string method, params object[] arguments)
        {
            return OnUi(() => typeof(FormMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, arguments));
        }

        /// <summary>FormMain's field of that name.</summary>
        private T Field<T>(string name)
        {
            return Field<T>(typeof(FormMain), form, name);
        }

        private static T Field<T>(Type type, object instance, string name)
        {
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance).GetValue(instance);
        }

        private T OnUi<T>(Func<T> read)
        {
            return (T)form.Invoke(read);
        }

        private void OnUi(Action act)
        {
            form.Invoke(act);
        }

        /// <summary>Waits till the condition holds; fails when the program ends or takes too long.</summary>
        private void WaitUntil(Func<bool> condition)
        {
            WaitFor(() => condition() ? this : null);
        }

        /// <summary>Waits for a value that is not null; fails when the program ends or takes too long.</summary>
        private T WaitFor<T>(Func<T> value) where T : class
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
                if (!thread.IsAlive)
                {
                    throw new InvalidOperationException("the program ended: " + failure);
                }
                Thread.Sleep(250);
            }
            throw new TimeoutException("the program did not get there in time");
        }
    }
}
