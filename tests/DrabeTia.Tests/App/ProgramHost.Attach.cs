using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DrabeTia.Client;

namespace DrabeTia.Tests.App
{
    /// <summary>The attachments of the open job, on the attachments tab of its properties view.</summary>
    public sealed partial class ProgramHost
    {
        private Form PropertiesView
        {
            get { return Field<Form>(typeof(TypistCurrentJob), CurrentJob, "propertiesView"); }
        }

        private T PropertiesField<T>(string name)
        {
            return Field<T>(PropertiesView.GetType(), PropertiesView, name);
        }

        /// <summary>
        /// Opens the job's properties from the playbar, clicks Add on its attachments tab and
        /// chooses that file in the file dialog, as the typist does.
        /// </summary>
        public void AddAttachment(string file)
        {
            ShowProperties();
            form.BeginInvoke((Action)(() => PropertiesField<DevExpress.XtraBars.BarItem>("btnZipAdd").PerformClick()));
            // Answered here rather than by a driver step, so that no step is left waiting when
            // the dialog does not come.
            var dialog = WaitFor(() => OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Visible && FileNameLabel(open) != null)));
            dialog.BeginInvoke((Action)(() =>
            {
                var label = FileNameLabel(dialog);
                All(dialog).OfType<ComboBox>().Single(box => box.GetType() == typeof(ComboBox) && Math.Abs(box.Top - label.Top) < 10).Text = file;
                All(dialog).OfType<Button>().First(button => button.Text.Replace("&", string.Empty) == "Open").PerformClick();
            }));
        }

        /// <summary>The "File name:" label of a file dialog (Mono's), else null.</summary>
        private static Label FileNameLabel(Form dialog)
        {
            return All(dialog).OfType<Label>().FirstOrDefault(control => control.Text == "File name:");
        }

        /// <summary>The file names the attachments grid lists.</summary>
        public string[] Attachments()
        {
            return OnUi(() =>
            {
                var view = PropertiesField<GridView>("gridViewZipFiles");
                return Enumerable.Range(0, view.RowCount).Select(row => Convert.ToString(view.GetRowCellValue(row, "FileName"))).ToArray();
            });
        }

        public string[] WaitForAttachments(int count)
        {
            return WaitFor(() =>
            {
                var names = Attachments();
                return names.Length == count ? names : null;
            });
        }

        /// <summary>Opens the job's properties, clicks the attachment's row and clicks Open.</summary>
        public void OpenAttachment(string fileName)
        {
            ClickAttachment(fileName);
            OnUi(() => PropertiesField<DevExpress.XtraBars.BarItem>("btnZipOpen").PerformClick());
        }

        /// <summary>Opens the job's properties, clicks the attachment's row and clicks Delete, confirming it.</summary>
        public void DeleteAttachment(string fileName)
        {
            ClickAttachment(fileName);
            Answer(new[] { "OK" });
            form.BeginInvoke((Action)(() => PropertiesField<DevExpress.XtraBars.BarItem>("btnZipDelete").PerformClick()));
        }

        /// <summary>Clicks the attachment's row in the grid with the mouse (the grid without the keyboard focus).</summary>
        private void ClickAttachment(string fileName)
        {
            ShowProperties();
            OnUi(() =>
            {
                var view = PropertiesField<GridView>("gridViewZipFiles");
                var row = Enumerable.Range(0, view.RowCount).Single(handle => Convert.ToString(view.GetRowCellValue(handle, "FileName")) == fileName);
                var cells = PropertiesField<DevExpress.XtraGrid.GridControl>("gridZipFiles").Controls.OfType<DataGridView>().Single();
                var cell = cells.GetCellDisplayRectangle(0, row, true);
                var click = new MouseEventArgs(MouseButtons.Left, 1, cell.Left + cell.Width / 2, cell.Top + cell.Height / 2, 0);
                foreach (var step in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                {
                    typeof(DataGridView).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cells, new object[] { click });
                }
            });
        }

        private void ShowProperties()
        {
            OnUi(() => PlaybarField<DevExpress.XtraBars.BarItem>("buttonPropertiesShow").PerformClick());
            WaitUntil(() => OnUi(() => PropertiesView.Visible));
        }
    }
}
