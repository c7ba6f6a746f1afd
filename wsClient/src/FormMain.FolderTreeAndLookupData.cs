/*
 * Drives the job folder trees on the main form and the lookup data behind them.
 * tree_InitTreeControls builds the fixed folders of the two job trees. The
 * tree_Assign…TreeViewFilters methods then store a DataView filter expression in each node's Tag.
 * tree_SetGridFilter applies the chosen node's expression to the Job table's DefaultView and to
 * the grid view, and tree_UpdateJobCounts and tree_RefreshOverDueFilter keep folder counts and the
 * time-based overdue filters current. The shared state is dsLocalJobData, dsLocalLookupData and
 * treeNodeIdLookup, and filters are only attached to nodes that exist, so node creation comes
 * first. LoadLocalLookupData reads cached lookup tables from an XML file, then downloads fresh
 * tables on a worker thread and hands them back to the UI thread, sorted, to be applied.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using Microsoft.Win32;
using NLog;
using Drabetia.Dictation;
using Drabetia.Dictation.Client;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Client.Shared;
using Drabetia.Dictation.Client.Windows.InputDevice;
using Drabetia.Dictation.Core;
using Drabetia.Dictation.Data;
using Drabetia.Dictation.Data.Services.ADODB;
using DrabeTia.Client.Resources;

namespace DrabeTia.Client
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Deletes a tree node only when its column 3 flag is set; a null node is ignored, and an
        /// unflagged node just gets the exclamation sound and stays.
        /// </summary>
        private void tree_DeleteUserDefinedNode(TreeListNode thisNode)
        {
            if (thisNode == null) {
                return;
            }

            if (!Convert.ToBoolean(thisNode.GetValue(3)))
            {
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }

            // Focus is moved to the parent before the node is removed, so the focused node is
            // never the one being deleted.
            thisNode.TreeList.FocusedNode = thisNode.ParentNode;
            thisNode.TreeList.DeleteNode(thisNode);
        }

        /// <summary>
        /// Shows the context menu for a right click on a tree node, first enabling or disabling the
        /// menu items to match the node under the pointer; other buttons and clicks on empty space
        /// do nothing.
        /// </summary>
        private void tree_DisplayPopupMenu(TreeList thisTreeList, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The hit test takes the client coordinates carried by the mouse event, while the
                // popup below is placed with the screen coordinates from MousePosition.
                TreeListHitInfo info = thisTreeList.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

                if (info.Node == null) {
                    return;
                }

                // Focus moves to the clicked node and its first column even on the paths below
                // that return without showing a menu.
                thisTreeList.FocusedNode = info.Node;
                thisTreeList.FocusedColumn = thisTreeList.Columns[0];

                if (thisTreeList.Name == treeListGroupsAndTypists.Name)
                {
                    // tree_FindChecks is run over every node of the groups tree, not just the
                    // clicked branch, so the count below covers all checked nodes.
                    tree_FindChecks cf = new tree_FindChecks();
                    treeListGroupsAndTypists.NodesIterator.DoOperation(cf);

                    var checkedNodes = cf.CheckedNodes;

                    // Nodes whose column 1 value is negative get no menu.
                    if (Convert.ToInt32(info.Node.GetValue(1)) < 0)
                    {
                        return;
                    }

                    if (info.Node.ParentNode == null)
                    { //if no parent node then this is a group
                        barButtonItemTypistGroupAddMember.Enabled = true;
                        barButtonItemTypistGroupRemoveMember.Enabled = false;
                    }
                    else
                    {
                        // For a member node, zero or two or more checked nodes allow only removal;
                        // exactly one checked node beeps and shows no menu.
                        if (checkedNodes.Count == 0)
                        {
                            barButtonItemTypistGroupAddMember.Enabled = false;
                            barButtonItemTypistGroupRemoveMember.Enabled = true;
                        }
                        else if (checkedNodes.Count >= 2)
                        {
                            barButtonItemTypistGroupAddMember.Enabled = false;
                            barButtonItemTypistGroupRemoveMember.Enabled = true;
                        }
                        else
                        {
                            System.Media.SystemSounds.Exclamation.Play();
                            return;
                        }
                    }

                    popupMenuTypistGroups.ShowPopup(MousePosition);
                }
                else
                {
                    // Only nodes with the column 3 flag set can be renamed, deleted or moved; for
                    // the rest those four items are shown disabled.
                    if (!Convert.ToBoolean(info.Node.GetValue(3)))
                    { //if getvalue(3) then this is a user add node
                        barButtonRenameFolder.Enabled = false;
                        barButtonDeleteFolder.Enabled = false;
                        barButtonMoveFolderUp.Enabled = false;
                        barButtonMoveFolderDn.Enabled = false;
                    }
                    else
                    {
                        barButtonRenameFolder.Enabled = true;
                        barButtonDeleteFolder.Enabled = true;
                        barButtonMoveFolderUp.Enabled = true;
                        barButtonMoveFolderDn.Enabled = true;
                    }

                    popupMenuTree.ShowPopup(MousePosition);
                }
            }
        }

        /// <summary>
        /// Filters the job grid at two levels. A node without the column 3 flag puts its Tag on the
        /// Job table's DefaultView.RowFilter. A flagged node walks up to its nearest unflagged
        /// ancestor, puts that ancestor's Tag on the RowFilter and its own Tag on the grid view's
        /// ActiveFilterString, so the flagged filter narrows the ancestor's rows.
        /// </summary>
        private void tree_SetGridFilter(TreeListNode thisNode)
        {
            if (Convert.ToBoolean(thisNode.GetValue(3)) == false)
            { //if a user defined filter node
                if ((thisNode.Tag != null) && dsLocalJobData != null)
                {
                    DataTable dataTable = dsLocalJobData.Tables["Job"];

                    // Each filter is only assigned when it differs from the current one, so
                    // re-selecting the same node does not refilter and move the focus back to the
                    // first row.
                    if (dataTable != null && dataTable.DefaultView.RowFilter != ((string) thisNode.Tag) ){

                        gridJobs.BeginUpdate(); //suspend grid drawing
                        dataTable.DefaultView.RowFilter = (string) thisNode.Tag;
                        // After refiltering, focus moves to the first row and the column headers
                        // and job buttons are refreshed from that row; with no rows, GetDataRow
                        // gives null and JobSelectionControlsRefresh leaves the buttons as they
                        // were.
                        gridJobsView1.MoveFirst(); //move the focus to the first row

                        DataRow row = gridJobsView1.GetDataRow(gridJobsView1.FocusedRowHandle);
                        UpdateUserColumnHeaders(row);
                        JobSelectionControlsRefresh(row);
                        gridJobs.EndUpdate(); //resume grid drawing
                    }
                }
            }
            else
            { //if a filter node
                //Find the parent of the filter node
                TreeListNode thisNodePa = thisNode;
                // Climbs while the flag is set; reaching a root that is still flagged means there
                // is no unflagged ancestor, so it beeps and stops.
                while (Convert.ToBoolean(thisNodePa.GetValue(3)) == true)
                {
                    if (thisNodePa.ParentNode != null)
                        thisNodePa = thisNodePa.ParentNode;
                    else
                    {
                        //this should not really happen...
                        System.Media.SystemSounds.Exclamation.Play();
                        return;
                    }
                }
                //Check for null, as the parent filter may not have been assigned yet
                if (((Convert.ToBoolean(thisNodePa.GetValue(3)) == true) || (thisNodePa.Tag == null)))
                {
                    System.Media.SystemSounds.Exclamation.Play();
                    return;
                }

                // Nothing is applied until job data and the Job table have loaded.
                if (dsLocalJobData == null || dsLocalJobData.Tables["Job"] == null)
                    return;
                // The ancestor's RowFilter is applied inside BeginUpdate/EndUpdate so the grid
                // redraws once rather than during the refilter.
                if (dsLocalJobData.Tables["Job"].DefaultView.RowFilter != ((string) thisNodePa.Tag) )
                {
                    gridJobs.BeginUpdate();
                    dsLocalJobData.Tables["Job"].DefaultView.RowFilter = (string) thisNodePa.Tag;
                    gridJobs.EndUpdate();
                }

                // A flagged node with a null Tag leaves the grid view's previous
                // ActiveFilterString in place.
                if (thisNode.Tag != null && gridJobsView1.ActiveFilterString != ((string) thisNode.Tag)) {
                    //Only apply the filter if we need to
                    gridJobsView1.ActiveFilterString = (string) thisNode.Tag;
                    gridJobsView1.MoveFirst();
                }
            }
        }

        /// <summary>
        /// Turns off the five job buttons that JobSelectionControlsRefresh turns back on from a
        /// row's status.
        /// </summary>
        private void JobSelectionControlsDisable()
        {
            barButtonPreview.Enabled = barButtonSplitAudio.Enabled = barButtonOnOffHold.Enabled =
                barButtonRetype.Enabled = barButtonReject.Enabled = false;
        }

        /// <summary>
        /// Sets each job button from the row's J_STATUS: Reject and On/Off Hold only while
        /// Transcribing, Retype from Transcribed upward, Split Audio for Transcription or
        /// Transcribing, Preview for Transcription, Transcribing, OnHold or Converted. A null row
        /// changes nothing.
        /// </summary>
        private void JobSelectionControlsRefresh(DataRow dr)
        {
            if (dr == null) {
                return;
            }

            barButtonReject.Enabled = Convert.ToInt32(dr["J_STATUS"]) == ((int)Constants.JobStatus.Transcribing);

            barButtonRetype.Enabled = Convert.ToInt32(dr["J_STATUS"]) >= ((int)Constants.JobStatus.Transcribed);

            barButtonOnOffHold.Enabled = Convert.ToInt32(dr["J_STATUS"]) == ((int)Constants.JobStatus.Transcribing);

            barButtonSplitAudio.Enabled = Convert.ToInt32(dr["J_STATUS"]) == ((int)Constants.JobStatus.Transcribing)
                                         || Convert.ToInt32(dr["J_STATUS"]) == ((int)Constants.JobStatus.Transcription);
            
            barButtonPreview.Enabled   = Convert.ToInt32(dr["J_STATUS"]) == ((int)Constants.JobStatus.Transcription) 
                                         || Convert.ToInt32(dr["J_STATUS"]) == ((int)Constants.JobStatus.Transcribing)
                                         || Convert.ToInt32(dr["J_STATUS"]) == ((int)Constants.JobStatus.OnHold)
                                         || Convert.ToInt32(dr["J_STATUS"]) == ((int)Constants.JobStatus.Converted);


        }

        /// <summary>
        /// Recounts the folders of both job trees, but only once job data has been loaded, and then
        /// updates the toolbar item count.
        /// </summary>
        private void tree_UpdateJobCounts()
        {
            if (dsLocalJobData != null)
            { //only if data has been loaded into the grid
                // Each tree gets its own new DataView of the Job table rather than the table's
                // DefaultView, whose RowFilter tree_SetGridFilter sets for the grid.
                treeListMyJobs.NodesIterator.DoOperation(new tree_UpdateFolderCounts(new DataView(dsLocalJobData.Tables["Job"])));
                treeListManagedJobs.NodesIterator.DoOperation(new tree_UpdateFolderCounts(new DataView(dsLocalJobData.Tables["Job"])));
                toolbar_DisplayItemCount();
            }
        }

        private void tree_TranslateCaptions()
        {
        }

		/// <summary>
		/// Builds the fixed folders of both job trees, each inside Begin/EndUnboundLoad so every
		/// tree is loaded as one batch, then focuses each Inbox.
		/// </summary>
		private void tree_InitTreeControls()
		{
			// Add "logged on as"
			treeListMyJobs.BeginUnboundLoad();
			// The fifth argument is -1 for each root and otherwise matches the position of the
			// intended parent in creation order, counting the root as 0: Inbox children use 1 and
			// Search Folders children use the Search Folders position.
			tree_CreateNode(treeListMyJobs, clsTypistSettings.UserName, "RootMyJobs", false, -1, 5, 5, -1);


			// Add folders
			// Add Inbox
			tree_CreateNode(treeListMyJobs, LangStrings.FolderInbox, "InboxMyJobs", false, 0, 5, 5, -1);

            // Add MyJobs
            tree_CreateNode(treeListMyJobs, LangStrings.FolderMyJobs, "MyJobs", false, 1, 23, 23, -1);

            // Add Shared Jobs (Only if the user has access to Selection and Allocation)
            if (clsTypistSettings.AllowedToSelectJobs && clsTypistSettings.AllowedToAllocateToThemselves)
            {
                tree_CreateNode(treeListMyJobs, LangStrings.FolderSharedJobs, "ShareJobsMyJobs", false, 1, 24, 24, -1);
            }

            // Add Completed Items
            tree_CreateNode(treeListMyJobs, LangStrings.FolderCompletedItems, "CompletedItemsMyJobs", false, 0, 9, 9, -1);

			// Add Outbox
			tree_CreateNode(treeListMyJobs, LangStrings.FolderOutbox, "Outbox", false, 0, 10, 10, -1);

            // Add Search Folders
            tree_CreateNode(treeListMyJobs, LangStrings.FolderSearchFolders, "SearchFoldersMyJobs", false, 0, 12, 12, -1);

            // With Shared Jobs added, the My Jobs nodes are root 0, Inbox 1, MyJobs 2, Shared Jobs
            // 3, Completed 4, Outbox 5 and Search Folders 6; without it Search Folders is 5. The
            // managed tree always puts Search Folders at 5, hence the fixed 5 below.
            int searchFoldersId = (clsTypistSettings.AllowedToSelectJobs && clsTypistSettings.AllowedToAllocateToThemselves) ? 6 : 5;

            // Add "My WIP"
            tree_CreateNode(treeListMyJobs, LangStrings.FolderMyWorkInProgress, "MyWIP", false, searchFoldersId, 12, 12, -1);

			// Add My Priority Jobs
			tree_CreateNode(treeListMyJobs, LangStrings.FolderPriorityJobs, "MyPriorityJobs", false, searchFoldersId, 12, 12, -1);

            // Add My Overdue Jobs
            tree_CreateNode(treeListMyJobs, LangStrings.FolderOverdueJobs, "MyOverdueJobs", false, searchFoldersId, 12, 12, -1);
			treeListMyJobs.EndUnboundLoad();

			// Add managed jobs root
			treeListManagedJobs.BeginUnboundLoad();
			tree_CreateNode(treeListManagedJobs, LangStrings.FolderManagedJobs, "RootManagedJobs", false, -1, 5, 5, -1);

			// Add folders
            // Add Inbox
            tree_CreateNode(treeListManagedJobs, LangStrings.FolderInbox, "InboxManagedJobs", false, 0, 8, 8, -1);

            // Add Personal Jobs
            tree_CreateNode(treeListManagedJobs, LangStrings.FolderPersonalJobs, "PersonalJobs", false, 1, 23, 23, -1);

            // Add Shared Jobs
            tree_CreateNode(treeListManagedJobs, LangStrings.FolderSharedJobs, "SharedJobsManagedJobs", false, 1, 24, 24, -1);

            // Add Completed Items
            tree_CreateNode(treeListManagedJobs, LangStrings.FolderCompletedItems, "CompletedItemsManagedJobs", false, 0, 9, 9, -1);

            // Add Search Folders
            tree_CreateNode(treeListManagedJobs, LangStrings.FolderSearchFolders, "SearchFoldersManagedJobs", false, 0, 12, 12, -1);

            // Add "WIP"
            tree_CreateNode(treeListManagedJobs, LangStrings.FolderWorkInProgress, "ManageWIP", false, 5, 12, 12, -1);

            // Add Priority Jobs
            tree_CreateNode(treeListManagedJobs, LangStrings.FolderPriorityJobs, "ManagedPriorityJobs", false, 5, 12, 12, -1);

            tree_CreateNode(treeListManagedJobs, LangStrings.FolderOverdueJobs, "ManagedOverdueJobs", false, 5, 12, 12, -1);
			treeListManagedJobs.EndUnboundLoad();

            // Focus uses the IDs recorded in treeNodeIdLookup under the key strings passed above;
            // if a key is absent, that tree keeps its default focus.
            if (treeNodeIdLookup.ContainsKey("InboxManagedJobs"))
            {
                treeListManagedJobs.SetFocusedNode(treeListManagedJobs.FindNodeByID((int)treeNodeIdLookup["InboxManagedJobs"]));
            }

            if (treeNodeIdLookup.ContainsKey("InboxMyJobs"))
            {
                treeListMyJobs.SetFocusedNode(treeListMyJobs.FindNodeByID((int)treeNodeIdLookup["InboxMyJobs"]));
            }

        }

		/// <summary>
		/// Starts the recursive filter assignment from every root node of both job trees.
		/// </summary>
		private void tree_AssignTreeViewFilters(string sFilterGroups)
		{

			foreach (TreeListNode node in treeListMyJobs.Nodes)
			{
				tree_AssignMyJobsTreeViewFilters(sFilterGroups, node);
			};

			foreach (TreeListNode node in treeListManagedJobs.Nodes)
			{
				tree_AssignManagedJobsTreeViewFilters(sFilterGroups, node);
			};
        }

		/// <summary>
		/// Stores in each node's Tag the filter expression for its column 1 key, built from the
		/// user's ID, the user's groups and the allocation rights, then recurses into the children.
		/// </summary>
		private void tree_AssignMyJobsTreeViewFilters(string sFilterGroups, TreeListNode node)
		{

            // The return comes before the recursion, so a flagged node's whole subtree keeps the
            // Tags it already has.
            if (Convert.ToBoolean(node.GetValue(3)))
            { //filter is user defined
                return;
            }

            bool bCanAllocateWork = clsTypistSettings.AllowedToAllocateToThemselves && clsTypistSettings.AllowedToSelectJobs;
            // groupList is fetched again on each recursive call and goes inside the "in ( … )"
            // lists, so it has to be a comma-separated list the DataView expression can parse.
            string groupList = this.groupHelper.ListGroups(clsTypistSettings.UserId);

            switch ((string)node.GetValue(1))
            {
                case "RootMyJobs":
                    // In DataView expressions "and" binds tighter than "or", so this reads as
                    // (unallocated Transcription jobs in the user's groups) or (jobs past
                    // Transcription that belong to this user).
                    if (bCanAllocateWork)
                        node.Tag = "(" + "J_STATUS" + " = " + ((int)Constants.JobStatus.Transcription).ToString() + " and " + "J_TGROUP" + " in ( " + groupList + " )) or " + "J_STATUS" + " > " + ((int)Constants.JobStatus.Transcription).ToString() + " and "
                            + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString();
                    else
                        node.Tag = "J_STATUS" + " > " + ((int)Constants.JobStatus.Transcription).ToString() + " and "
                            + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString();
                    break;

                case "InboxMyJobs":
                    node.Tag = "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ") and " + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString();

                    if (bCanAllocateWork)
                        node.Tag = "(" + "J_STATUS" + " = " + ((int)Constants.JobStatus.Transcription).ToString() + " and "
                            + "J_TGROUP" + " in ( " + groupList + " )) or "
                            + "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ") and "
                            + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString();
                    break;

                case "MyWIP":
                    node.Tag = "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ") and "
                        + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString() + " and "
                        + "J_TRANTIME" + " > 1";

                    break;

                case "MyJobs":
                    node.Tag = "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ") and "
                        + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString();
                    break;

                case "ShareJobsMyJobs":
                    // Without allocation rights the shared folder gets a condition that only
                    // matches a status below -1 in place of the shared-work filter.
                    if (bCanAllocateWork)
                        node.Tag = "J_STATUS" + " = " + ((int)Constants.JobStatus.Transcription).ToString() + " and "
                            + "J_TGROUP" + " in ( " + groupList + " )";
                    else
                        node.Tag = "J_STATUS" + " < -1";
                    break;

                case "Outbox":
                    node.Tag = "J_STATUS" + " = " + ((int)Constants.JobStatus.CtoUploading).ToString();
                    break;

                case "CompletedItemsMyJobs":
                    node.Tag = "J_STATUS" + " > " + ((int)Constants.JobStatus.OnHold).ToString() + " and "
                        + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString();
                    break;

                case "SearchFoldersMyJobs":
                    if (bCanAllocateWork)
                        node.Tag = "(" + "J_STATUS" + " = " + ((int)Constants.JobStatus.Transcription).ToString() + " and " + "J_TGROUP" + " in ( " + groupList + " )) or " + "J_STATUS" + " > " + ((int)Constants.JobStatus.Transcription).ToString() + " and "
                            + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString();
                    else
                        node.Tag = "J_STATUS" + " < -1";
                    break;

                case "MyPriorityJobs":
                    if (bCanAllocateWork)
                        node.Tag = "(" + "J_PRIORITY" + " = 0) AND ((" + "J_STATUS" + " = " + ((int)Constants.JobStatus.Transcription).ToString() + " and " + "J_TGROUP" + " in ( " + groupList + " )) or " + "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ") and "
                            + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString() + ")";
                    else
                        node.Tag = "(" + "J_PRIORITY" + " = 0) AND (" + "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ") and "
                            + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString() + ")";

                    break;

                case "MyOverdueJobs":
                    // The overdue filter is built by myOverDueJobsFilter and the build time is
                    // recorded in lastOverDueFilterRefresh.
                    node.Tag = myOverDueJobsFilter(groupList);
                    staticClassMembers.lastOverDueFilterRefresh = DateTime.Now;
                    break;
            }

            // Every node that reaches here, including keys without a case, has its Tag wrapped to
            // exclude archived jobs; for example Outbox becomes "(J_STATUS = <CtoUploading>) and
            // (J_ARCHIVED = 0)".
            node.Tag = "(" + Utility.GetSafeString(node.Tag) + ") and (" + "J_ARCHIVED" + " = 0)";

			if (node.Nodes.Count > 0) {
                //Call again for each child
                foreach(TreeListNode child in node.Nodes)
                {
					tree_AssignMyJobsTreeViewFilters(sFilterGroups, child);
				}
            }			
		}
		

        /// <summary>
        /// Does for the managed tree what tree_AssignMyJobsTreeViewFilters does for My Jobs, except
        /// that none of these filters is limited to the user's groups; only some limit jobs to
        /// J_TRANS.
        /// </summary>
        private void tree_AssignManagedJobsTreeViewFilters(string sFilterGroups, TreeListNode node)
        {

            // As in the My Jobs version, returning here also leaves the children of a flagged node
            // untouched.
            if (Convert.ToBoolean(node.GetValue(3))) { return; }

            // Are we allowed access to personal management?
            bool allowedToManagePersonalWork = clsTypistSettings.AllowedToAllocateToThemselves && clsTypistSettings.AllowedToSelectJobs || clsTypistSettings.AllowedToManage != 0;

            //Check do we have full manage access
            bool fullManageAccess = (clsTypistSettings.AllowedToManage != 0);

            // Because "&&" binds tighter than "||", personal management is allowed either with
            // both select and allocate rights or with any nonzero AllowedToManage; only the latter
            // counts as full manage access.
            switch ((string)node.GetValue(1))
            {
                case "RootManagedJobs":
                    if (allowedToManagePersonalWork)
                        node.Tag = "J_STATUS" + " <> " + ((int)Constants.JobStatus.CtoUploading).ToString();
                    else
                        node.Tag = "J_STATUS" + " <> " + ((int)Constants.JobStatus.CtoUploading).ToString() + " And " + "J_STATUS" + " <> " + ((int)Constants.JobStatus.Transcription).ToString();
                    break;

                case "InboxManagedJobs":
                    if (allowedToManagePersonalWork)
                    {
                        // Full managers see all Transcription, Transcribing and OnHold jobs; users
                        // with only personal management see the same statuses limited to their own
                        // user ID.
                        if (fullManageAccess)
                            node.Tag = "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcription).ToString() + "," + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ")";
                        else
                            node.Tag = "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcription).ToString() + "," + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ") and "
                                + "J_TRANS" + " = " + clsTypistSettings.UserId.ToString();
                    }
                    else
                    {
                        node.Tag = "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ")";
                    }
                    break;

                case "ManageWIP":
                    node.Tag = "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ") and "
                            + "J_TRANTIME" + " > 1";
                    break;

                case "PersonalJobs":
                    node.Tag = "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + ")";
                    break;

                case "SharedJobsManagedJobs":
                    if (allowedToManagePersonalWork)
                        node.Tag = "J_STATUS" + " = " + ((int)Constants.JobStatus.Transcription).ToString();
                    else
                        node.Tag = "J_STATUS" + " < -1";
                    break;

                case "CompletedItemsManagedJobs":
                    node.Tag = "J_STATUS" + " > " + ((int)Constants.JobStatus.OnHold).ToString();
                    break;

                case "SearchFoldersManagedJobs":
                    node.Tag = "J_STATUS" + " <> " + ((int)Constants.JobStatus.CtoUploading).ToString();
                    break;

                case "ManagedPriorityJobs":
                    if (allowedToManagePersonalWork)
                        node.Tag = "(" + "J_PRIORITY" + " = 0) AND (" + "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcription).ToString() + "," + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + "))"; 
                    else
                        node.Tag = "(" + "J_PRIORITY" + " = 0) AND (" + "J_STATUS" + " in (" + ((int)Constants.JobStatus.Transcribing).ToString() + "," + ((int)Constants.JobStatus.OnHold).ToString() + "))"; 

                    break;

				case "ManagedOverdueJobs":
					node.Tag = managedOverDueJobsFilter();
                    staticClassMembers.lastOverDueFilterRefresh = DateTime.Now;
                    break;

            }


            // Same archived-job exclusion as in the My Jobs tree.
            node.Tag = "(" + Utility.GetSafeString(node.Tag) + ") and (" + "J_ARCHIVED" + " = 0)";

            if (node.Nodes.Count > 0)
            {
                //Call again for each child
                foreach (TreeListNode child in node.Nodes)
                {
                    tree_AssignManagedJobsTreeViewFilters(sFilterGroups, child);
                }
            }
        }

		/// <summary>
		/// Rebuilds only the two overdue folder filters, looking their nodes up by ID through
		/// treeNodeIdLookup, and recounts the folders if either was found.
		/// </summary>
		private void tree_RefreshOverDueFilter()
		{
			// The group list here comes from GetGroupsFilterString, whereas
			// tree_AssignMyJobsTreeViewFilters uses groupHelper.ListGroups.
			string groupList = GetGroupsFilterString();

            bool anyFiltersApplied = false;

			if (treeNodeIdLookup.ContainsKey("MyOverdueJobs"))
			{
				int treeNodeId = (int)treeNodeIdLookup["MyOverdueJobs"];

				// my jobs overdue
				TreeListNode node = treeListMyJobs.FindNodeByID(treeNodeId);

				if (node != null)
				{
					node.Tag = myOverDueJobsFilter(groupList);
                    anyFiltersApplied = true;
                }

			}
			if (treeNodeIdLookup.ContainsKey("ManagedOverdueJobs"))
			{
				int treeNodeId = (int)treeNodeIdLookup["ManagedOverdueJobs"];

				// managed jobs overdue
				TreeListNode node = treeListManagedJobs.FindNodeByID(treeNodeId);

				if (node != null)
				{
					node.Tag = managedOverDueJobsFilter();
					anyFiltersApplied = true;
                }
			}

            if (anyFiltersApplied)
            {
                tree_UpdateJobCounts();
            }

            // The refresh time is recorded even when neither overdue node exists.
            staticClassMembers.lastOverDueFilterRefresh = DateTime.Now;
        }
		/// <summary>
		/// Turns off in-place editing of column 0 and the focused-cell highlight, the two settings
		/// tree_EnableNodeEditor turns on.
		/// </summary>
		private void tree_DisableNodeEditor(TreeList thisTreeList)
		{
			//this disables editing
			thisTreeList.Columns[0].OptionsColumn.AllowEdit = false;
			thisTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
		}

		/// <summary>
		/// Opens the in-place editor on a flagged node and records in editingNewTreeFolder that a
		/// folder edit is under way; unflagged nodes just get the exclamation sound.
		/// </summary>
		private void tree_EnableNodeEditor(TreeListNode thisNode)
		{
			//first check that this is a user defined node
			if (Convert.ToBoolean(thisNode.GetValue(3)))
			{
				thisNode[6] = false;
                // Before editing, column 6 is set to false and column 2's value is copied into
                // column 0, so the editor starts from column 2's text.
                thisNode[0] = thisNode[2];
                
                thisNode.TreeList.Columns[0].OptionsColumn.AllowEdit = true;
                thisNode.TreeList.OptionsSelection.EnableAppearanceFocusedCell = true;
                thisNode.TreeList.FocusedNode = thisNode;
                thisNode.TreeList.FocusedColumn = thisNode.TreeList.Columns[0];

                thisNode.TreeList.Focus();

                // SendKeys sends to the control that has focus, which is why the node, its column
                // and the tree list are all focused first; the Enter key opens the editor on the
                // focused cell.
                System.Windows.Forms.SendKeys.Send("{ENTER}");
                editingNewTreeFolder = true;
            }
            else
                System.Media.SystemSounds.Exclamation.Play();
        }

        /// <summary>
        /// Returns true when the grid has lost its data source, telling the caller to reload the
        /// whole job grid instead of applying row changes; it also makes sure dsLocalJobData exists
        /// for that reload.
        /// </summary>
        private bool AssertJobsDataSourceNotNull()
        {
            if (gridJobs.DataSource == null)
            {//Sometimes this gets lost which puts the application into a known unrecoverable state  i.e. Error Binding to form
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error clsServerRequests_JobRecordsetComplete, gridJobs.DataSource was found to be null");

                if (dsLocalJobData == null) {
                    dsLocalJobData = new DataSet();
                }

                return true; //Return true as we need to reload the whole job grid! This means we also do not need to apply the row specific changes
            }

            return false;
        }

        /// <summary>
        /// Returns true when the downloaded table carries a CHANGESONLY column, meaning it holds
        /// only changed rows, and removes that column first.
        /// </summary>
        private bool RemoveAsChangesOnly(System.Data.DataTable table)
        {

            if (table.Columns.Contains("CHANGESONLY"))
            {
                table.Columns.Remove("CHANGESONLY"); //Remove the column that asked FOR changes only
                // AcceptChanges marks every row Unchanged, so the table's row states start fresh
                // once the marker column is gone.
                table.AcceptChanges(); //Finish up the row removal
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a map from J_JNUMBER to the job file's date, converted from server time to local
        /// time, and removes the J_SFDATE column; rows with a null date, or every row when the
        /// column is missing, get the single nowDate taken at the start.
        /// </summary>
        private Dictionary<Int32, DateTime> RemoveFileDate(ref System.Data.DataTable table)
        {
            var nowDate = DateTime.Now;
            var fileDates = new Dictionary<Int32, DateTime>();

            try {

                // ToDictionary throws on a duplicate J_JNUMBER; the catch then returns the empty
                // dictionary created above and J_SFDATE stays in the table.
                if (table.Columns.Contains("J_SFDATE"))
                {
                    //Get the date the file was uploaded on the time server
                    fileDates = table.Rows.Cast<DataRow>().ToDictionary(datarow => Utility.GetSafeInt(datarow["J_JNUMBER"]),
                                                                        datarow => (DateTime)(datarow.IsNull("J_SFDATE") ? nowDate : ServerTimeToLocalTime((DateTime) datarow["J_SFDATE"])) );
                    table.Columns.Remove("J_SFDATE"); //remove this before merging
                    table.AcceptChanges();
                }
                else
                {
                    fileDates = table.Rows.Cast<DataRow>().ToDictionary(datarow => Utility.GetSafeInt(datarow["J_JNUMBER"]), 
                                                                        datarow => nowDate);
                }
            }
            catch (Exception e)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error removing time server date from rows in RemoveFileDate(ref DataTable table) ", e);
                //Only effects the sort order debug UI.
            }

            return fileDates;
        }


        /// <summary>
        /// On first use, creates the lookup DataSet and fills it from LocalLookupData.xml in the
        /// user's working directory. When refreshFromServer is set, the user is online and auto
        /// refresh is not paused, it starts a background download of either the full lookup tables
        /// or only their changes. Returns false only when no refresh is started and no tables are
        /// loaded; a started refresh returns true before any download finishes.
        /// </summary>
        private bool LoadLocalLookupData(bool refreshFromServer, bool changesOnly)
        {
            if (dsLocalLookupData == null)
            {

                //Logic to pick up the lookup values from the file system

                string fileName = clsTypistSettings.UserWorkingDirectory + "LocalLookupData.xml";
                // dsLocalLookupData is created only once, so later calls skip the file read and go
                // straight to the refresh check.
                dsLocalLookupData = new DataSet("LocalLookupData");

                // currentJob is given the same DataSet instance, so tables applied to
                // dsLocalLookupData later are seen there too.
                currentJob.LookupData = dsLocalLookupData;

                if (File.Exists(fileName))
                {
                    dsLocalLookupData.ReadXml(fileName);

					if (dsLocalLookupData.Tables.Contains("ServerTime"))
					{
						// The server's time zone offset, in minutes, is read from the first row of
						// the cached ServerTime table when that table is present.
						TimeZoneOffsetMins = (int)dsLocalLookupData.Tables["ServerTime"].Rows[0]["TimeZoneOffset"];
					}

                    // Edit control data sources and user-defined folders are only set up when the
                    // file existed; otherwise they wait for a server refresh.
                    AssignEditControlsDataSource();
                    tree_LoadUserDefinedFolders(treeListMyJobs);
                    tree_LoadUserDefinedFolders(treeListManagedJobs);
                }
                else
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Debug("File not found: {0}", fileName);
                }
            }

            if ((refreshFromServer) && (clsTypistSettings.OnLine) && (!pauseAutoRefresh))
            {
                if (changesOnly)
                {
                    // A changes-only refresh records lastTypistDataRefresh and fetches just the
                    // three _CHANGES tables, while a full refresh records lastLookupDataRefresh.
                    staticClassMembers.lastTypistDataRefresh = DateTime.Now;

                    var tableDownloadTasks = new List<Task<DownloadedTable>>();
                    tableDownloadTasks.Add(RequestTable("TRANS_CHANGES", 0));
                    tableDownloadTasks.Add(RequestTable("TRANGRPM_CHANGES", 0));
                    tableDownloadTasks.Add(RequestTable("TRANGRP_CHANGES", 0));

                    // ProcessResults blocks in Task.WaitAll, so it runs on a pool thread rather
                    // than holding up the UI thread.
                    Task.Factory.StartNew(() => { ProcessResults(tableDownloadTasks); });
                }
                else
                {
                    staticClassMembers.lastLookupDataRefresh = DateTime.Now;

                    var tableDownloadTasks = new List<Task<DownloadedTable>>();
                    tableDownloadTasks.Add(RequestTable("TRANGRPM", 0));
                    // The second argument numbers the full tables 0 to 6 in the order requested;
                    // ApplyAllTableChanges sorts the downloaded tables before applying them.
                    tableDownloadTasks.Add(RequestTable("DEPT", 1));
                    tableDownloadTasks.Add(RequestTable("JOBTYPE", 2));
                    tableDownloadTasks.Add(RequestTable("DEPTTYPE", 3));
                    tableDownloadTasks.Add(RequestTable("AUTHOR", 4));
                    tableDownloadTasks.Add(RequestTable("TRANS", 5));
                    tableDownloadTasks.Add(RequestTable("TRANGRP", 6));

                    Task.Factory.StartNew(() => { ProcessResults(tableDownloadTasks); });
                }

            }
            else
            {
                // Without a refresh, the method succeeds only if the DataSet has at least one
                // table, whether from the file or an earlier download.
                if (dsLocalLookupData.Tables.Count == 0)
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Error("dsLocalLookupData.Tables.Count == 0 - no local data will be available");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs on a pool thread: waits for every table download, keeps the non-null results and
        /// passes them to the UI thread to be applied.
        /// </summary>
        private void ProcessResults(List<Task<DownloadedTable>> tableDownloadTasks) {
            Task[] tasksArray = tableDownloadTasks.ToArray();
            Task.WaitAll(tasksArray);

            //UI Updates
            List<DownloadedTable> results = new List<DownloadedTable >();
            //Extract the task results
            foreach (var task in tableDownloadTasks) {
                // Tables whose task produced null are left out of the list that gets applied.
                if (task.Result != null) {
                    results.Add(task.Result);
                }
            }

            //Apply the changes
            // Handed to the UI thread whenever the form has its window: under Mono, InvokeRequired
            // can read false on this worker thread while the window is made, and Invoke then runs
            // here, so the tables were dropped or applied off the UI thread.
            if (IsHandleCreated) {
                // BeginInvoke queues the work without waiting; if the form has no window handle,
                // the downloaded tables are dropped.
                BeginInvoke(new Action<List<DownloadedTable>>(ApplyAllTableChanges), new object[] { results });
            }
        }

        /// <summary>
        /// Runs on the UI thread and applies the downloaded tables one at a time, in the order
        /// produced by sorting the list in place.
        /// </summary>
        private void ApplyAllTableChanges(List<DownloadedTable> tablesDownloaded) {
            //Ensure any new groups et al are applied prior to the jobs
            tablesDownloaded.Sort();

            //Apply the changes based on the table orders
            foreach (var table in tablesDownloaded) {
                ApplyTableChanges(table);
            }
        }
    }
}
