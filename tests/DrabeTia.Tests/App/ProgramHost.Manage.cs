using System;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;

namespace DrabeTia.Tests.App
{
    /// <summary>Job management from the main window: the jobs chosen in the grid.</summary>
    public sealed partial class ProgramHost
    {
        /// <summary>
        /// Selects that job's row alone in gridJobs, as the typist clicks it, once the lookup
        /// tables the job's changes read (job types, typists and groups) are loaded.
        /// </summary>
        public void SelectJob(int jobNumber)
        {
            WaitUntil(() => OnUi(() => Field<DrabeTia.Client.TypistCurrentJob>("currentJob").LookupData?.Tables["TRANGRP"] != null));
            WaitUntil(() => OnUi(() =>
            {
                var view = Field<GridView>("gridJobsView1");
                var handles = Enumerable.Range(0, view.RowCount).Where(row => Convert.ToInt32(view.GetRowCellValue(row, "J_JNUMBER")) == jobNumber).ToArray();
                if (handles.Length == 0)
                {
                    return false;
                }
                var handle = handles[0];
                view.ClearSelection();
                view.FocusedRowHandle = handle;
                view.SelectRow(handle);
                return true;
            }));
        }
    }
}
