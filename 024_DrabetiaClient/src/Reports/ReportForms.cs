using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace DrabeTia.Client
{
    /// <summary>
    /// The report wizard, in its plainest form: the jobs it reports on, in a grid. Choosing and
    /// charting a report belong to the reports work.
    /// </summary>
    public class ReportWizardForm : XtraForm
    {
        public ReportWizardForm(DataTable jobs, DataSet lookupTables, FormMain owner)
        {
            Text = "Report Wizard";
            Owner = owner;
            Controls.Add(new GridControl { Dock = System.Windows.Forms.DockStyle.Fill, DataSource = jobs });
        }
    }

    /// <summary>
    /// The chart of a saved report, in its plainest form: the jobs of the report (the table's
    /// filtered view), in a grid.
    /// </summary>
    public class ChartingForm : XtraForm
    {
        public ChartingForm(DataTable jobs, DataSet lookupTables, FormMain owner, string tableName)
        {
            Text = "Report - " + tableName;
            Owner = owner;
            Controls.Add(new GridControl { Dock = System.Windows.Forms.DockStyle.Fill, DataSource = jobs.DefaultView });
        }
    }
}
