using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DrabeTia.Tests.Settings;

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

        /// <summary>
        /// Types a value into the field of that column on the job's card (the Properties view), as
        /// the typist enters the field, changes it and leaves it; returns the text the field then shows.
        /// </summary>
        public string EditCard(string field, object value)
        {
            return OnUi(() =>
            {
                var column = Field<LayoutView>("layoutView1").Columns[field];
                var label = All(Field<DevExpress.XtraGrid.GridControl>("gridJobs")).OfType<Label>().Single(control => control.Tag == column);
                // The card lists each field's caption followed by its editor.
                var editor = label.Parent.Controls[label.Parent.Controls.GetChildIndex(label) + 1];
                if (!editor.Enabled)
                {
                    throw new InvalidOperationException("The card's " + field + " cannot be edited");
                }
                Raise(editor, "OnEnter");
                editor.GetType().GetProperty("EditValue").SetValue(editor, value);
                Raise(editor, "OnLeave");
                return editor.Text;
            });
        }

        /// <summary>Leaves the card: the view posts the edited row (its ValidateRow).</summary>
        public void LeaveCard()
        {
            OnUi(() => Field<LayoutView>("layoutView1").UpdateCurrentRow());
        }

        /// <summary>
        /// Clicks that button of the card's record navigator, as the typist moves on (the edited
        /// record is posted first); false when the card shows no navigator.
        /// </summary>
        public bool ClickCardNavigator(string button)
        {
            return OnUi(() =>
            {
                var navigator = Field<DevExpress.XtraGrid.GridControl>("gridJobs").EmbeddedNavigator;
                navigator.Items.Cast<ToolStripItem>().Single(item => item.Text == button).PerformClick();
                return navigator.Visible;
            });
        }

        /// <summary>
        /// Drags the jobs selected in the grid onto that typist of that group in the Typists and
        /// Groups tree and drops them there.
        /// </summary>
        public void DropJobsOnTypist(int typistId, int groupId)
        {
            WaitUntil(() => OnUi(() =>
            {
                var navBar = Field<DevExpress.XtraNavBar.NavBarControl>("navBarControl1");
                navBar.ActiveGroup = Field<DevExpress.XtraNavBar.NavBarGroup>("navBarGroupTypistsAndGroups");
                var tree = Field<DevExpress.XtraTreeList.TreeList>("treeListGroupsAndTypists");
                // A group lists its typists once opened.
                var group = tree.Nodes.FirstOrDefault(each => Convert.ToInt32(each.GetValue(1)) == groupId);
                var typist = group?.Nodes.FirstOrDefault(each => Convert.ToInt32(each.GetValue(1)) == typistId);
                if (group != null)
                {
                    group.Expanded = true;
                }
                if (typist == null)
                {
                    return false;
                }
                var node = Nodes(((TreeView)tree).Nodes).Single(each => each.Tag == typist);
                node.EnsureVisible();
                var point = tree.PointToScreen(new System.Drawing.Point(node.Bounds.X + 2, node.Bounds.Y + node.Bounds.Height / 2));
                var data = new DataObject(typeof(string).FullName, "Drabetia Jobs");
                tree.GetType().GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.Move) });
                return true;
            }));
        }

        /// <summary>
        /// Ticks that typist of that group in the Typists and Groups tree (a click on the tick box
        /// before the name), then Move on the ribbon moves the jobs selected in the grid there.
        /// </summary>
        public void MoveJobsToTypist(int typistId, int groupId)
        {
            WaitUntil(() => OnUi(() =>
            {
                var navBar = Field<DevExpress.XtraNavBar.NavBarControl>("navBarControl1");
                navBar.ActiveGroup = Field<DevExpress.XtraNavBar.NavBarGroup>("navBarGroupTypistsAndGroups");
                var tree = Field<DevExpress.XtraTreeList.TreeList>("treeListGroupsAndTypists");
                var group = tree.Nodes.FirstOrDefault(each => Convert.ToInt32(each.GetValue(1)) == groupId);
                var typist = group?.Nodes.FirstOrDefault(each => Convert.ToInt32(each.GetValue(1)) == typistId);
                if (group != null)
                {
                    group.Expanded = true;
                }
                if (typist == null)
                {
                    return false;
                }
                var node = Nodes(((TreeView)tree).Nodes).Single(each => each.Tag == typist);
                node.EnsureVisible();
                Raise(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X - 10, node.Bounds.Y + node.Bounds.Height / 2, 0));
                return typist.Checked;
            }));
            Click("barButtonMove");
        }

        /// <summary>
        /// Allocates the selected jobs: Allocate on the ribbon, then the typist group and the
        /// typist chosen by name in the dialog (LangStrings.None for none), and OK.
        /// </summary>
        public void Allocate(string group, string typist)
        {
            Expect(DialogDriver.Fill<DrabeTia.Client.Modules.AllocateToTypist.Views.AllocateToTypistForm>("OK", "comboGroup", group, "comboTypist", typist));
            Click("barButtonAllocate");
        }

        /// <summary>Split Audio on the ribbon for the job selected, whose refusal is answered with OK.</summary>
        public void SplitAudioRefused()
        {
            Expect(driver.Answer("OK"));
            Click("barButtonSplitAudio");
        }

        /// <summary>
        /// Split Audio on the ribbon for the job, then Split in its wizard; the message the split
        /// ends with is answered with OK. The stand-in's jobs are shorter than the ten seconds a
        /// split needs: the program's list takes the job as that many seconds long first.
        /// </summary>
        public void SplitAudio(int jobNumber, int seconds)
        {
            OnUi(() => (Field<DevExpress.XtraGrid.GridControl>("gridJobs").DataSource as System.Data.DataView).Table.Rows.Cast<System.Data.DataRow>()
                .Single(row => Convert.ToInt32(row["J_JNUMBER"]) == jobNumber)["J_LENGTH"] = seconds);
            SelectJob(jobNumber);
            Expect(DialogDriver.Fill<DrabeTia.Client.Modules.SplitAudio.Views.SplitAudioView>("Split"), driver.Answer("OK"));
            Click("barButtonSplitAudio");
        }

        /// <summary>Waits till the grid's data shows that value in the job's column (the queue read again).</summary>
        public void WaitForJobValue(int jobNumber, string column, string value)
        {
            WaitUntil(() => OnUi(() => (Field<DevExpress.XtraGrid.GridControl>("gridJobs").DataSource as System.Data.DataView)?.Table.Rows
                .Cast<System.Data.DataRow>().Any(row => Convert.ToInt32(row["J_JNUMBER"]) == jobNumber && Convert.ToString(row[column]) == value) == true));
        }

        /// <summary>Whether the job's audio is in the typist's folder (the grid's Downloaded column).</summary>
        public bool Downloaded(int jobNumber)
        {
            return (bool)Call("AudioFileExists", jobNumber);
        }

        /// <summary>Waits till the job's audio is in the typist's folder; fails when that takes too long.</summary>
        public void WaitForDownload(int jobNumber)
        {
            WaitUntil(() => Downloaded(jobNumber));
        }

        /// <summary>Deletes the job's audio from the typist's folder.</summary>
        public void DeleteAudio(int jobNumber)
        {
            System.IO.File.Delete((string)Call("AudioFileName", jobNumber));
        }

        /// <summary>Whether the program plays a job's preview.</summary>
        public bool Previewing
        {
            get { return OnUi(() => Field<bool>(typeof(DrabeTia.Client.TypistCurrentJob), Field<DrabeTia.Client.TypistCurrentJob>("currentJob"), "previewingJob")); }
        }

        /// <summary>Chooses the folder of that id (e.g. CompletedItemsMyJobs) in the My Jobs tree; the grid shows its jobs.</summary>
        public void ChooseFolder(string folderId)
        {
            OnUi(() =>
            {
                var tree = Field<DevExpress.XtraTreeList.TreeList>("treeListMyJobs");
                tree.FocusedNode = tree.FindNodeByID((int)Field<System.Collections.Hashtable>("treeNodeIdLookup")[folderId]);
            });
        }

        /// <summary>Find on the ribbon, then the text typed in the grid's find panel.</summary>
        public void FindJobs(string text)
        {
            Click("barButtonFind");
            OnUi(() => All(Field<DevExpress.XtraGrid.GridControl>("gridJobs")).OfType<TextBox>().Single(box => box.Visible).Text = text);
        }

        /// <summary>Export to Excel on the ribbon; the lines of the spreadsheet file it writes (in the temporary folder).</summary>
        public string[] ExportToExcel()
        {
            var before = System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "*.xls");
            Click("barButtonItemExportToExcel");
            return System.IO.File.ReadAllLines(System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "*.xls").Except(before).Single());
        }

        /// <summary>
        /// Print Preview on the ribbon: the message that no printer is installed (there is none
        /// here) is answered with OK and the preview closed; true when the preview came up.
        /// </summary>
        public bool PrintPreview()
        {
            Expect(driver.Answer("OK"), form => form is PrintPreviewDialog ? (Action)form.Close : null);
            Click("barButtonItemPrintPreview");
            return OnUi(() => driver.Dialogs.OfType<PrintPreviewDialog>().Any());
        }

        /// <summary>Ticks or unticks that check item of the ribbon, as the typist does.</summary>
        public void Tick(string barItem, bool ticked)
        {
            OnUi(() => Field<DevExpress.XtraBars.BarCheckItem>(barItem).Checked = ticked);
        }

        /// <summary>The typist's registry value of that name, as the program reads it.</summary>
        public string UserSetting(string name)
        {
            return (string)Call("GetDrabeTiaUserRegistryKeyString", name);
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(Nodes(node.Nodes)));
        }

        private static void Raise(Control control, string method, EventArgs args = null)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args ?? EventArgs.Empty });
        }
    }
}
