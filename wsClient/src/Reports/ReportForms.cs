using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrabeTia.Client.Resources;

namespace DrabeTia.Client
{
    /// <summary>
    /// The report wizard, in its plainest form: the typist chooses what to report on (a lookup
    /// table FormMain.GetCaption knows) and ticks its entries; Finish hands the report to
    /// FormMain.NewReport, which adds it to the Reports submenu.
    /// </summary>
    public class ReportWizardForm : XtraForm
    {
        /// <summary>Each lookup table a report is on: its name, the job's column, its id and name columns.</summary>
        internal static readonly string[][] Tables =
        {
            new[] { "TRANS", "J_TRANS", "T_ID", "T_NAME" },
            new[] { "AUTHOR", "J_AUTHOR", "A_ID", "A_NAME" },
            new[] { "DEPT", "J_DEPT", "D_ID", "D_DESC" },
            new[] { "JOBTYPE", "J_JOBTYPE", "JT_ID", "JT_DESC" },
            new[] { "TRANGRP", "J_TGROUP", "TG_ID", "TG_DESC" },
        };

        public ReportWizardForm(DataTable jobs, DataSet lookupTables, FormMain owner)
        {
            Text = "Report Wizard";
            Owner = owner;
            var reportOn = new ComboBox { Name = "reportOn", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            var entries = new CheckedListBox { Name = "entries", Dock = DockStyle.Fill, CheckOnClick = true };
            var finish = new Button { Name = "finish", Text = "Finish", Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { entries, reportOn, finish });

            reportOn.SelectedIndexChanged += (sender, e) =>
            {
                var table = Tables[reportOn.SelectedIndex];
                entries.Items.Clear();
                entries.DisplayMember = table[3];
                entries.Items.AddRange(lookupTables.Tables[table[0]].DefaultView.Cast<object>().ToArray());
            };
            reportOn.Items.AddRange(Tables.Select(table => owner.GetCaption(table[0])).ToArray());
            reportOn.SelectedIndex = 0;

            finish.Click += (sender, e) =>
            {
                if (entries.CheckedItems.Count == 0)
                {
                    owner.ShowWarningMessageWithOkButton(LangStrings.ReportWizardNoJobsError);
                    return;
                }
                var table = Tables[reportOn.SelectedIndex];
                var ids = entries.CheckedItems.Cast<DataRowView>().Select(row => row[table[2]].ToString());
                owner.NewReport(jobs, table[0], "(" + string.Join(",", ids.ToArray()) + ")");
                Close();
            };
        }
    }

    /// <summary>
    /// The chart of a saved report, in its plainest form: for each entry of the report, the
    /// number of the jobs given (the table's filtered view) and their total length, in a grid.
    /// </summary>
    public class ChartingForm : XtraForm
    {
        public ChartingForm(DataTable jobs, DataSet lookupTables, FormMain owner, string tableName)
        {
            Text = "Report - " + owner.GetCaption(tableName);
            Owner = owner;
            var table = ReportWizardForm.Tables.Single(each => each[0] == tableName);
            var figures = new DataTable();
            figures.Columns.Add(owner.GetCaption(tableName));
            figures.Columns.Add("Jobs", typeof(int));
            figures.Columns.Add("Length");
            foreach (var entry in jobs.DefaultView.Cast<DataRowView>().GroupBy(job => job[table[1]]))
            {
                var name = lookupTables.Tables[tableName].Rows.Cast<DataRow>().FirstOrDefault(row => Equals(row[table[2]], entry.Key));
                var length = owner.FormatLengthToHHMMSS(entry.Sum(job => job["J_LENGTH"] as int? ?? 0));
                figures.Rows.Add(name != null ? name[table[3]] : entry.Key, entry.Count(), length.ToString("00:00:00"));
            }
            Controls.Add(new DataGridView { Name = "figures", Dock = DockStyle.Fill, DataSource = figures, ReadOnly = true, AllowUserToAddRows = false });
        }
    }
}
