using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrabeTia.Client;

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
            WaitUntil(() => ShownJobs().Contains(jobNumber));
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

        /// <summary>Clicks the playbar's bar item of that field, as the typist does.</summary>
        public void ClickPlaybar(string barItem, params string[] answers)
        {
            Answer(answers);
            form.BeginInvoke((Action)(() => PlaybarField<DevExpress.XtraBars.BarItem>(barItem).PerformClick()));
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
