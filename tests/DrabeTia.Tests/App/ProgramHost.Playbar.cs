using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrabeTia.Client;
using DrabeTia.Tests.Settings;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// The job the typist opens from the grid, the playbar that comes up with it and its buttons.
    /// Clicks are posted to the program's thread, so a dialog they open does not hold the test:
    /// the message boxes that come up are answered with the buttons given, in turn.
    /// </summary>
    public sealed partial class ProgramHost
    {
        /// <summary>
        /// Selects the job's row in gridJobs and double-clicks it, as the typist does.
        /// </summary>
        public void DoubleClickJob(int jobNumber, params string[] answers)
        {
            // As a typist sees it: the row listed and the lookup tables (job types) loaded.
            WaitUntil(() => ShownJobs().Contains(jobNumber) && OnUi(() => Field<System.Data.DataSet>("dsLocalLookupData")?.Tables["JOBTYPE"] != null));
            Answer(answers);
            form.BeginInvoke((Action)(() =>
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>("gridJobsView1");
                var row = Enumerable.Range(0, view.RowCount).Single(handle => Convert.ToInt32(view.GetRowCellValue(handle, "J_JNUMBER")) == jobNumber);
                view.ClearSelection();
                view.FocusedRowHandle = row;
                view.SelectRow(row);
                var grid = Field<DevExpress.XtraGrid.GridControl>("gridJobs");
                var cells = grid.Controls.OfType<DataGridView>().Single();
                var cell = cells.GetRowDisplayRectangle(row, true);
                var point = grid.PointToClient(cells.PointToScreen(new Point(cell.Left + cell.Width / 2, cell.Top + cell.Height / 2)));
                typeof(FormMain).GetMethod("gridJobs_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { grid, new MouseEventArgs(MouseButtons.Left, 2, point.X, point.Y, 0) });
            }));
        }

        /// <summary>The typist's current job (TypistCurrentJob) of FormMain.</summary>
        private TypistCurrentJob CurrentJob
        {
            get { return Field<TypistCurrentJob>("currentJob"); }
        }

        private PlaybarJob Playbar
        {
            get { return CurrentJob.TypistPlaybar; }
        }

        /// <summary>The job the playbar is open on, once it shows.</summary>
        public int WaitForPlaybar()
        {
            WaitUntil(() => OnUi(() => Playbar.Visible && CurrentJob.TypingStatus == TypingStatusEnum.Typing));
            return OnUi(() => CurrentJob.JobNumber);
        }

        /// <summary>Waits till the playbar shows that job.</summary>
        public void WaitForPlaybarOn(int jobNumber)
        {
            WaitUntil(() => OnUi(() => Playbar.Visible && CurrentJob.TypingStatus == TypingStatusEnum.Typing && CurrentJob.JobNumber == jobNumber));
        }

        /// <summary>Waits till the playbar is hidden and the job closed.</summary>
        public void WaitForPlaybarClosed()
        {
            WaitUntil(() => OnUi(() => !Playbar.Visible && CurrentJob.TypingStatus == TypingStatusEnum.NotTyping));
        }

        /// <summary>The playbar's caption, position slider (0..10000) and time text.</summary>
        public string[] PlaybarState()
        {
            return OnUi(() => new[]
            {
                Playbar.Text,
                Convert.ToString(PlaybarField<DevExpress.XtraBars.BarEditItem>("barEditPosition").EditValue),
                PlaybarField<DevExpress.XtraBars.BarStaticItem>("barStaticItemSecs").Caption,
            });
        }

        /// <summary>Moves the playbar's position slider (0..10000) as the typist drags it.</summary>
        public void SetPositionSlider(int value)
        {
            OnUi(() => ((TrackBar)Hosted("barEditPosition")).Value = value);
        }

        /// <summary>The editor a bar edit item of the playbar shows.</summary>
        private Control Hosted(string barEditItem)
        {
            return Shown(barEditItem).OfType<ToolStripControlHost>().First().Control;
        }

        /// <summary>The ToolStrip items the links of a bar item of the playbar show as.</summary>
        private System.Collections.Generic.IEnumerable<ToolStripItem> Shown(string barItem)
        {
            var item = PlaybarField<DevExpress.XtraBars.BarItem>(barItem);
            var links = Field<System.Collections.IEnumerable>(typeof(DevExpress.XtraBars.BarItem), item, "Links").Cast<object>();
            return links.Select(link => Field<ToolStripItem>(link.GetType(), link, "Target"));
        }

        /// <summary>Whether the playbar shows the bar item's button.</summary>
        public bool PlaybarButtonShown(string barItem)
        {
            return OnUi(() => Shown(barItem).Single().Available);
        }

        /// <summary>Opens the drop-down at the playbar's end and clicks its entry of that caption.</summary>
        public void CustomizePlaybar(string caption)
        {
            OnUi(() =>
            {
                var strip = PlaybarField<Control>("standaloneBarDockPlaybar").Controls.OfType<ToolStrip>().Single();
                var customize = (ToolStripDropDownButton)strip.Items["QuickCustomization"];
                customize.ShowDropDown();
                customize.DropDownItems.Cast<ToolStripItem>().Single(entry => entry.Text == caption).PerformClick();
                customize.HideDropDown();
            });
        }

        /// <summary>Clicks the playbar's bar item of that field, as the typist does.</summary>
        public void ClickPlaybar(string barItem, params string[] answers)
        {
            Answer(answers);
            form.BeginInvoke((Action)(() => PlaybarField<DevExpress.XtraBars.BarItem>(barItem).PerformClick()));
        }

        /// <summary>The player's position in milliseconds, as the current job reads it from the player.</summary>
        public int Position
        {
            get { return OnUi(() => (int)typeof(TypistCurrentJob).GetMethod("GetAudioPosition", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(CurrentJob, new object[] { false })); }
        }

        /// <summary>
        /// Ends the program: an open job is saved for later and the main window closed, each with
        /// bounded patience. Its domain is unloaded only when it did not end: under Mono a program
        /// started after an unloaded one crashes the runtime (in its configuration maps).
        /// </summary>
        public static void End(ProgramHost program)
        {
            if (program != null && !program.Finish())
            {
                Leave(program);
            }
        }

        private bool Finish()
        {
            if (!thread.IsAlive)
            {
                return true;
            }
            // Each read bounded: under Mono a form hidden on the program's thread can hold it waiting
            // for the X server's word that the window is gone.
            if (OnUiWithin(() => Playbar != null && Playbar.Visible))
            {
                ClickPlaybar("buttonIncomplete", "Yes");
                for (var i = 0; i < 40 && OnUiWithin(() => Playbar.Visible); i++)
                {
                    System.Threading.Thread.Sleep(250);
                }
            }
            form.BeginInvoke((Action)(() => form.Close()));
            return thread.Join(TimeSpan.FromSeconds(30));
        }

        /// <summary>Reads on the program's thread; false when it does not answer within 5 seconds.</summary>
        private bool OnUiWithin(Func<bool> read)
        {
            var call = form.BeginInvoke(read);
            return call.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(5)) && (bool)form.EndInvoke(call);
        }

        public bool PlaybarShown
        {
            get { return OnUi(() => Playbar.Visible); }
        }

        /// <summary>Whether the open job's recognised text awaits the typist's correction.</summary>
        public bool SRCheckRequired
        {
            get { return OnUi(() => CurrentJob.IsSRCheckRequired); }
        }

        public void WaitUntilSRCheckDone()
        {
            WaitUntil(() => !SRCheckRequired);
        }

        /// <summary>Waits till only that many dialog steps are left.</summary>
        public void WaitForSteps(int left)
        {
            WaitUntil(() => StepsLeft == left);
        }

        public string AudioState
        {
            get { return OnUi(() => CurrentJob.AudioState.ToString()); }
        }

        public void WaitForAudioState(string state)
        {
            WaitUntil(() => AudioState == state);
        }

        /// <summary>Waits till the position read is as wanted.</summary>
        public int WaitForPosition(Func<int, bool> wanted)
        {
            var position = -1;
            WaitUntil(() => wanted(position = Position));
            return position;
        }

        /// <summary>The play speed (percent) the stand-in player was last told.</summary>
        public int PlayerSpeed
        {
            get
            {
                return OnUi(() =>
                {
                    var handler = Field<object>(typeof(TypistCurrentJob), CurrentJob, "audioMethodHandler");
                    var player = Field<object>(handler.GetType(), handler, "clsVox");
                    return Field<int>(player.GetType(), player, "speedPercent");
                });
            }
        }

        /// <summary>Moves the playbar's speed slider (0..10) as the typist drags it.</summary>
        public void SetSpeedSlider(int value)
        {
            OnUi(() => ((TrackBar)Hosted("barEditItemSpeed")).Value = value);
        }

        /// <summary>The job's bookmarks as the properties view lists them: "position text".</summary>
        public string[] Bookmarks()
        {
            return OnUi(() =>
            {
                var view = Field<Control>(typeof(TypistCurrentJob), CurrentJob, "propertiesView");
                var bookmarks = (System.Collections.IEnumerable)view.GetType().GetProperty("Bookmarks").GetValue(view);
                return bookmarks == null ? new string[0] : bookmarks.Cast<Drabetia.Client.Bookmarks.Models.IJobBookmark>().Select(bookmark => bookmark.PositionMilliseconds + " " + bookmark.Text).ToArray();
            });
        }

        /// <summary>The bookmark selected in the properties view ("position text"), or null.</summary>
        public string SelectedBookmark()
        {
            return OnUi(() =>
            {
                var view = Field<Control>(typeof(TypistCurrentJob), CurrentJob, "propertiesView");
                var bookmarks = (Drabetia.Client.Bookmarks.Models.IBookmarksCollection)view.GetType().GetProperty("Bookmarks").GetValue(view);
                var selected = bookmarks == null || bookmarks.CurrentSelected < 0 ? null : bookmarks[bookmarks.CurrentSelected];
                return selected == null ? null : selected.PositionMilliseconds + " " + selected.Text;
            });
        }

        /// <summary>Waits till the bookmark dialog is answered and has given the main window and the playbar back.</summary>
        public void WaitForBookmarkDialogClosed()
        {
            WaitUntil(() => StepsLeft == 0 && OnUi(() => form.Enabled && Playbar.Enabled));
        }

        public void WaitForBookmarks(int count)
        {
            WaitUntil(() => Bookmarks().Length == count);
        }

        /// <summary>
        /// Clicks the playbar's bar item (or, for a name of ApplicationCommands, runs that command as
        /// a hot key does); the bookmark dialog it opens is saved with the notes given.
        /// </summary>
        public void ClickPlaybarBookmark(string barItem, string notes)
        {
            OnUi(() => driver.Add(dialog =>
            {
                if (!(dialog is Drabetia.Client.Bookmarks.Views.BookmarkEditDialogBoxView))
                {
                    return null;
                }
                return () =>
                {
                    // Typed in, then the focus leaves the notes for the Save button.
                    var memo = dialog.Controls.Find("notesMemo", true).Single();
                    memo.Text = notes;
                    memo.DataBindings["Text"].WriteValue();
                    ((Button)dialog.Controls.Find("saveButton", true).Single()).PerformClick();
                };
            }));
            var command = typeof(DrabeTia.Client.Commands.Playbar.ApplicationCommands).GetField(barItem);
            form.BeginInvoke((Action)(() =>
            {
                if (command != null)
                {
                    ((Drabetia.Dictation.Core.Commands.CommandBase)command.GetValue(null)).Execute();
                }
                else
                {
                    PlaybarField<DevExpress.XtraBars.BarItem>(barItem).PerformClick();
                }
            }));
        }

        private void Answer(string[] buttons)
        {
            OnUi(() => driver.Add(buttons.Select(button => driver.Answer(button)).ToArray()));
        }

        private T PlaybarField<T>(string name)
        {
            return Field<T>(typeof(PlaybarJob), Playbar, name);
        }
    }
}
