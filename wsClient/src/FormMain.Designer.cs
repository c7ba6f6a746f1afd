namespace DrabeTia.Client
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.buttonOptions = new DevExpress.XtraBars.BarButtonItem();
            this.buttonExit = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupFolders = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupTranscribe = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupTypistGroups = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupTypistJobs = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonDownload = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPreview = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonRetype = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSplitAudio = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFind = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonReject = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonOnOffHold = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonAllocate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonMove = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonProperties = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonBreak = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSendMessage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonRenameFolder = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonDeleteFolder = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonMoveFolderUp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonMoveFolderDn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemTypistGroupAddMember = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemTypistGroupRemoveMember = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPassword = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonScripts = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonTemplates = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonAddFolder = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintPreview = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemQuickPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckDownloadHeadersOnly = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckWorkOffline = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemChatActive = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItemReports = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemReportProductivity = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemImport = new DevExpress.XtraBars.BarSubItem();
            this.barEditItemChatEnabled = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckChatEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barEditItemDownloadProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBarDownload = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barItemCount = new DevExpress.XtraBars.BarStaticItem();
            this.barItemServerStatus = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.imageRibbonBar = new DevExpress.Utils.ImageCollection(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupMyJobs = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupManagedJobs = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupTypistsAndGroups = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainerMyJobs = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainerManagedJobs = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainerTypistsAndGroups = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.treeListMyJobs = new DevExpress.XtraTreeList.TreeList();
            this.treeListManagedJobs = new DevExpress.XtraTreeList.TreeList();
            this.treeListGroupsAndTypists = new DevExpress.XtraTreeList.TreeList();
            this.splitterNavigation = new System.Windows.Forms.Splitter();
            this.gridJobs = new DevExpress.XtraGrid.GridControl();
            this.gridJobsView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutView1 = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.repositoryAuthor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryDepartment = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryJobType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryTypist = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryTypistGroup = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.popupMenuGrid = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuTree = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuTypistGroups = new DevExpress.XtraBars.PopupMenu(this.components);
            this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            this.printableComponentLink1 = new DevExpress.XtraPrinting.PrintableComponentLink();
            this.alertNotification = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.alertReminder = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.timerAutologoff = new System.Windows.Forms.Timer(this.components);
            this.timerDataRefresh = new System.Windows.Forms.Timer(this.components);
            this.deviceManager1 = new DrabeTia.Client.Windows.InputDevice.DeviceManager(this.components);
            this.colJ_PRIORITY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_JNUMBER = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colA_NAME = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colD_DESC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJT_DESC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_STDATE_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_LENGTH_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colT_NAME = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTG_DESC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_DOWNLOADED = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_REDATE_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_CODATE_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_CURPOS_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_TRANTIME_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_LENGTH_MINS_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_STATUS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_TRANS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_TGROUP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_DEPT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_JOBTYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_AUTHOR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_AUTHORID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_PASSWORD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_TRANTIME = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_REVIEW = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_NOTES = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_USER1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_USER2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_USER3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_USER4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_USER5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_USER1CONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_USER2CONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_USER3CONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_USER4CONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_USER5CONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_NOTESCONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJ_REVIEWCONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_JNUMBER = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_PRIORITY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_AUTHOR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_DEPT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_JOBTYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_STDATE_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_TRANS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_TGROUP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_USERDESC1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_USER1CONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_USERDESC2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_USER2CONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_USERDESC3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_USER3CONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_USERDESC4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_USER4CONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_USERDESC5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_USER5CONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_NOTESCONFIDENTIAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_PASSWORD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_LENGTH_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardColJ_DOWNLOADED = new DevExpress.XtraGrid.Columns.GridColumn();
            this.treeListColumnMyJobsCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnManagedJobsCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnMyJobsFolderId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnManagedJobsFolderId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnMyJobsName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnManagedJobsName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnMyJobsUserDefined = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnManagedJobsUserDefined = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnMyJobsCount = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnManagedJobsCount = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnMyJobsUnread = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnManagedJobsUnread = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnMyJobsAccepted = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnManagedJobsAccepted = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnTypistsName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnTypistsId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnTypistsIsGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnTypistsChecked = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnTypistsLoggedOn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckChatEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBarDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageRibbonBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListMyJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListManagedJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListGroupsAndTypists)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJobsView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryAuthor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDepartment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryJobType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTypist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTypistGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTypistGroups)).BeginInit();
            this.navBarControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonDropDownControl = this.applicationMenu1;
            this.ribbonControl1.ApplicationCaption = "Drabetia";
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonOptions,
            this.buttonExit,
            this.barButtonDownload,
            this.barButtonPreview,
            this.barButtonRetype,
            this.barButtonSplitAudio,
            this.barButtonFind,
            this.barButtonReject,
            this.barButtonOnOffHold,
            this.barButtonAllocate,
            this.barButtonMove,
            this.barButtonProperties,
            this.barButtonBreak,
            this.barButtonItemSendMessage,
            this.barButtonRenameFolder,
            this.barButtonDeleteFolder,
            this.barButtonMoveFolderUp,
            this.barButtonMoveFolderDn,
            this.barButtonItemTypistGroupAddMember,
            this.barButtonItemTypistGroupRemoveMember,
            this.barButtonOptions,
            this.barButtonPassword,
            this.barButtonScripts,
            this.barButtonTemplates,
            this.barButtonAddFolder,
            this.barButtonItemExportToExcel,
            this.barButtonItemPrint,
            this.barButtonItemPrintPreview,
            this.barButtonItemQuickPrint,
            this.barCheckDownloadHeadersOnly,
            this.barCheckWorkOffline,
            this.barCheckItemChatActive,
            this.barSubItemReports,
            this.barButtonItemReportProductivity,
            this.barSubItemImport,
            this.barEditItemChatEnabled,
            this.barEditItemDownloadProgress,
            this.barItemCount,
            this.barItemServerStatus});
            this.ribbonControl1.MaxItemId = 40;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageHome});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckChatEnabled,
            this.repositoryItemProgressBarDownload});
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonBreak);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barCheckItemChatActive);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonItemSendMessage);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonOptions);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonScripts);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonPassword);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonTemplates);
            this.ribbonControl1.ApplicationButtonDoubleClick += new System.EventHandler(this.ribbonControl1_ApplicationButtonDoubleClick);
            // 
            // applicationMenu1
            // 
            this.applicationMenu1.ItemLinks.Add(this.buttonOptions);
            this.applicationMenu1.ItemLinks.Add(this.buttonExit);
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbonControl1;
            // 
            // buttonOptions
            // 
            this.buttonOptions.Caption = "Options";
            this.buttonOptions.Id = 1;
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonOptions_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Caption = "Exit";
            this.buttonExit.Id = 2;
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonExit_Click);
            // 
            // barButtonDownload
            // 
            this.barButtonDownload.Caption = "Download";
            this.barButtonDownload.Id = 3;
            this.barButtonDownload.Name = "barButtonDownload";
            this.barButtonDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDownload_ItemClick);
            // 
            // barButtonPreview
            // 
            this.barButtonPreview.Caption = "Preview";
            this.barButtonPreview.Id = 4;
            this.barButtonPreview.Name = "barButtonPreview";
            this.barButtonPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPreview_ItemClick);
            // 
            // barButtonRetype
            // 
            this.barButtonRetype.Caption = "Retype";
            this.barButtonRetype.Id = 5;
            this.barButtonRetype.Name = "barButtonRetype";
            this.barButtonRetype.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRetype_ItemClick);
            // 
            // barButtonSplitAudio
            // 
            this.barButtonSplitAudio.Caption = "Split Audio";
            this.barButtonSplitAudio.Id = 6;
            this.barButtonSplitAudio.Name = "barButtonSplitAudio";
            this.barButtonSplitAudio.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSplitAudio_ItemClick);
            // 
            // barButtonFind
            // 
            this.barButtonFind.Caption = "Find";
            this.barButtonFind.Id = 7;
            this.barButtonFind.Name = "barButtonFind";
            this.barButtonFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFind_ItemClick);
            // 
            // barButtonReject
            // 
            this.barButtonReject.Caption = "Reject";
            this.barButtonReject.Id = 8;
            this.barButtonReject.Name = "barButtonReject";
            this.barButtonReject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonReject_ItemClick);
            // 
            // barButtonOnOffHold
            // 
            this.barButtonOnOffHold.Caption = "On/Off Hold";
            this.barButtonOnOffHold.Id = 9;
            this.barButtonOnOffHold.Name = "barButtonOnOffHold";
            this.barButtonOnOffHold.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOnOffHold_ItemClick);
            // 
            // barButtonAllocate
            // 
            this.barButtonAllocate.Caption = "Allocate";
            this.barButtonAllocate.Id = 10;
            this.barButtonAllocate.Name = "barButtonAllocate";
            this.barButtonAllocate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAllocate_ItemClick);
            // 
            // barButtonMove
            // 
            this.barButtonMove.Caption = "Move";
            this.barButtonMove.Id = 32;
            this.barButtonMove.Name = "barButtonMove";
            this.barButtonMove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonMove_ItemClick);
            // 
            // barButtonProperties
            // 
            this.barButtonProperties.Caption = "Properties";
            this.barButtonProperties.Id = 33;
            this.barButtonProperties.Name = "barButtonProperties";
            this.barButtonProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonProperties_ItemClick);
            // 
            // barButtonBreak
            // 
            this.barButtonBreak.Caption = "Break";
            this.barButtonBreak.Id = 11;
            this.barButtonBreak.Name = "barButtonBreak";
            this.barButtonBreak.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBreak_ItemClick);
            // 
            // barButtonItemSendMessage
            // 
            this.barButtonItemSendMessage.Caption = "Send Message";
            this.barButtonItemSendMessage.Id = 12;
            this.barButtonItemSendMessage.Name = "barButtonItemSendMessage";
            this.barButtonItemSendMessage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSendMessage_ItemClick);
            // 
            // barButtonRenameFolder
            // 
            this.barButtonRenameFolder.Caption = "Rename Folder";
            this.barButtonRenameFolder.Id = 13;
            this.barButtonRenameFolder.Name = "barButtonRenameFolder";
            this.barButtonRenameFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRenameFolder_ItemClick);
            // 
            // barButtonDeleteFolder
            // 
            this.barButtonDeleteFolder.Caption = "Delete Folder";
            this.barButtonDeleteFolder.Id = 14;
            this.barButtonDeleteFolder.Name = "barButtonDeleteFolder";
            this.barButtonDeleteFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDeleteFolder_ItemClick);
            // 
            // barButtonMoveFolderUp
            // 
            this.barButtonMoveFolderUp.Caption = "Move Folder Up";
            this.barButtonMoveFolderUp.Id = 15;
            this.barButtonMoveFolderUp.Name = "barButtonMoveFolderUp";
            this.barButtonMoveFolderUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonMoveFolderUp_ItemClick);
            // 
            // barButtonMoveFolderDn
            // 
            this.barButtonMoveFolderDn.Caption = "Move Folder Down";
            this.barButtonMoveFolderDn.Id = 16;
            this.barButtonMoveFolderDn.Name = "barButtonMoveFolderDn";
            this.barButtonMoveFolderDn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonMoveFolderDn_ItemClick);
            // 
            // barButtonItemTypistGroupAddMember
            // 
            this.barButtonItemTypistGroupAddMember.Caption = "Add to Group";
            this.barButtonItemTypistGroupAddMember.Id = 17;
            this.barButtonItemTypistGroupAddMember.Name = "barButtonItemTypistGroupAddMember";
            this.barButtonItemTypistGroupAddMember.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTypistGroupAddMember_ItemClick);
            // 
            // barButtonItemTypistGroupRemoveMember
            // 
            this.barButtonItemTypistGroupRemoveMember.Caption = "Remove from Group";
            this.barButtonItemTypistGroupRemoveMember.Id = 18;
            this.barButtonItemTypistGroupRemoveMember.Name = "barButtonItemTypistGroupRemoveMember";
            this.barButtonItemTypistGroupRemoveMember.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTypistGroupRemoveMember_ItemClick);
            // 
            // barButtonOptions
            // 
            this.barButtonOptions.Caption = "Options";
            this.barButtonOptions.Id = 19;
            this.barButtonOptions.Name = "barButtonOptions";
            this.barButtonOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonOptions_Click);
            // 
            // barButtonPassword
            // 
            this.barButtonPassword.Caption = "Password";
            this.barButtonPassword.Id = 20;
            this.barButtonPassword.Name = "barButtonPassword";
            this.barButtonPassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPassword_ItemClick);
            // 
            // barButtonScripts
            // 
            this.barButtonScripts.Caption = "Scripts";
            this.barButtonScripts.Id = 21;
            this.barButtonScripts.Name = "barButtonScripts";
            this.barButtonScripts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonScripts_ItemClick);
            // 
            // barButtonTemplates
            // 
            this.barButtonTemplates.Caption = "Templates";
            this.barButtonTemplates.Id = 22;
            this.barButtonTemplates.Name = "barButtonTemplates";
            this.barButtonTemplates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonTemplates_ItemClick);
            // 
            // barButtonAddFolder
            // 
            this.barButtonAddFolder.Caption = "Add Folder";
            this.barButtonAddFolder.Id = 34;
            this.barButtonAddFolder.Name = "barButtonAddFolder";
            this.barButtonAddFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAddFolder_ItemClick);
            // 
            // barButtonItemExportToExcel
            // 
            this.barButtonItemExportToExcel.Caption = "Export to Excel";
            this.barButtonItemExportToExcel.Id = 35;
            this.barButtonItemExportToExcel.Name = "barButtonItemExportToExcel";
            this.barButtonItemExportToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExportToExcel_ItemClick);
            // 
            // barButtonItemPrint
            // 
            this.barButtonItemPrint.Caption = "Print";
            this.barButtonItemPrint.Id = 36;
            this.barButtonItemPrint.Name = "barButtonItemPrint";
            this.barButtonItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrint_ItemClick);
            // 
            // barButtonItemPrintPreview
            // 
            this.barButtonItemPrintPreview.Caption = "Print Preview";
            this.barButtonItemPrintPreview.Id = 37;
            this.barButtonItemPrintPreview.Name = "barButtonItemPrintPreview";
            this.barButtonItemPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrintPreview_ItemClick);
            // 
            // barButtonItemQuickPrint
            // 
            this.barButtonItemQuickPrint.Caption = "Quick Print";
            this.barButtonItemQuickPrint.Id = 38;
            this.barButtonItemQuickPrint.Name = "barButtonItemQuickPrint";
            this.barButtonItemQuickPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemQuickPrint_ItemClick);
            // 
            // barCheckDownloadHeadersOnly
            // 
            this.barCheckDownloadHeadersOnly.Caption = "Download Headers Only";
            this.barCheckDownloadHeadersOnly.Id = 23;
            this.barCheckDownloadHeadersOnly.Name = "barCheckDownloadHeadersOnly";
            this.barCheckDownloadHeadersOnly.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckDownloadHeadersOnly_CheckedChanged);
            // 
            // barCheckWorkOffline
            // 
            this.barCheckWorkOffline.Caption = "Work Offline";
            this.barCheckWorkOffline.Id = 24;
            this.barCheckWorkOffline.Name = "barCheckWorkOffline";
            this.barCheckWorkOffline.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckWorkOffline_CheckedChanged);
            // 
            // barCheckItemChatActive
            // 
            this.barCheckItemChatActive.Caption = "Chat Active";
            this.barCheckItemChatActive.Id = 25;
            this.barCheckItemChatActive.Name = "barCheckItemChatActive";
            this.barCheckItemChatActive.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemChatActive_CheckedChanged);
            // 
            // barSubItemReports
            // 
            this.barSubItemReports.Caption = "Reports";
            this.barSubItemReports.Id = 26;
            this.barSubItemReports.Name = "barSubItemReports";
            this.barSubItemReports.ItemLinks.Add(this.barButtonItemReportProductivity);
            // 
            // barButtonItemReportProductivity
            // 
            this.barButtonItemReportProductivity.Caption = "Productivity";
            this.barButtonItemReportProductivity.Id = 39;
            this.barButtonItemReportProductivity.Name = "barButtonItemReportProductivity";
            this.barButtonItemReportProductivity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemReportProductivity_ItemClick);
            // 
            // barSubItemImport
            // 
            this.barSubItemImport.Caption = "Import";
            this.barSubItemImport.Id = 27;
            this.barSubItemImport.Name = "barSubItemImport";
            // 
            // barEditItemChatEnabled
            // 
            this.barEditItemChatEnabled.Caption = "Chat";
            this.barEditItemChatEnabled.Id = 28;
            this.barEditItemChatEnabled.Name = "barEditItemChatEnabled";
            this.barEditItemChatEnabled.Edit = this.repositoryItemCheckChatEnabled;
            this.barEditItemChatEnabled.EditValue = false;
            this.barEditItemChatEnabled.EditValueChanged += new System.EventHandler(this.barEditItemChatEnabled_EditValueChanged);
            // 
            // repositoryItemCheckChatEnabled
            // 
            this.repositoryItemCheckChatEnabled.Name = "repositoryItemCheckChatEnabled";
            // 
            // barEditItemDownloadProgress
            // 
            this.barEditItemDownloadProgress.Caption = "";
            this.barEditItemDownloadProgress.Id = 29;
            this.barEditItemDownloadProgress.Name = "barEditItemDownloadProgress";
            this.barEditItemDownloadProgress.Edit = this.repositoryItemProgressBarDownload;
            this.barEditItemDownloadProgress.Width = -8;
            // 
            // repositoryItemProgressBarDownload
            // 
            this.repositoryItemProgressBarDownload.Name = "repositoryItemProgressBarDownload";
            // 
            // barItemCount
            // 
            this.barItemCount.Caption = "";
            this.barItemCount.Id = 30;
            this.barItemCount.Name = "barItemCount";
            // 
            // barItemServerStatus
            // 
            this.barItemServerStatus.Caption = "";
            this.barItemServerStatus.Id = 31;
            this.barItemServerStatus.Name = "barItemServerStatus";
            // 
            // ribbonPageHome
            // 
            this.ribbonPageHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupTypistJobs,
            this.ribbonPageGroupTranscribe,
            this.ribbonPageGroupActions,
            this.ribbonPageGroupFolders,
            this.ribbonPageGroupTypistGroups,
            this.ribbonPageGroup2});
            this.ribbonPageHome.Name = "ribbonPageHome";
            this.ribbonPageHome.Text = "Home";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barCheckItemChatActive);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonOptions);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonPassword);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonScripts);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonTemplates);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            this.ribbonPageGroup2.Text = "Tools";
            // 
            // ribbonPageGroupActions
            // 
            this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonReject);
            this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonOnOffHold);
            this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonAllocate);
            this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonMove);
            this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonProperties);
            this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonBreak);
            this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonItemSendMessage);
            this.ribbonPageGroupActions.Name = "ribbonPageGroupActions";
            this.ribbonPageGroupActions.ShowCaptionButton = false;
            this.ribbonPageGroupActions.Text = "Actions";
            // 
            // ribbonPageGroupFolders
            // 
            this.ribbonPageGroupFolders.ItemLinks.Add(this.barButtonAddFolder);
            this.ribbonPageGroupFolders.ItemLinks.Add(this.barButtonRenameFolder);
            this.ribbonPageGroupFolders.ItemLinks.Add(this.barButtonDeleteFolder);
            this.ribbonPageGroupFolders.ItemLinks.Add(this.barButtonMoveFolderUp);
            this.ribbonPageGroupFolders.ItemLinks.Add(this.barButtonMoveFolderDn);
            this.ribbonPageGroupFolders.Name = "ribbonPageGroupFolders";
            this.ribbonPageGroupFolders.ShowCaptionButton = false;
            this.ribbonPageGroupFolders.Text = "Folders";
            // 
            // ribbonPageGroupTranscribe
            // 
            this.ribbonPageGroupTranscribe.ItemLinks.Add(this.barButtonDownload);
            this.ribbonPageGroupTranscribe.ItemLinks.Add(this.barButtonPreview);
            this.ribbonPageGroupTranscribe.ItemLinks.Add(this.barButtonRetype);
            this.ribbonPageGroupTranscribe.ItemLinks.Add(this.barButtonSplitAudio);
            this.ribbonPageGroupTranscribe.ItemLinks.Add(this.barButtonFind);
            this.ribbonPageGroupTranscribe.Name = "ribbonPageGroupTranscribe";
            this.ribbonPageGroupTranscribe.ShowCaptionButton = false;
            this.ribbonPageGroupTranscribe.Text = "Transcribe";
            // 
            // ribbonPageGroupTypistGroups
            // 
            this.ribbonPageGroupTypistGroups.ItemLinks.Add(this.barButtonItemTypistGroupAddMember);
            this.ribbonPageGroupTypistGroups.ItemLinks.Add(this.barButtonItemTypistGroupRemoveMember);
            this.ribbonPageGroupTypistGroups.Name = "ribbonPageGroupTypistGroups";
            this.ribbonPageGroupTypistGroups.ShowCaptionButton = false;
            this.ribbonPageGroupTypistGroups.Text = "Typist Groups";
            // 
            // ribbonPageGroupTypistJobs
            // 
            this.ribbonPageGroupTypistJobs.ItemLinks.Add(this.barCheckDownloadHeadersOnly);
            this.ribbonPageGroupTypistJobs.ItemLinks.Add(this.barCheckWorkOffline);
            this.ribbonPageGroupTypistJobs.ItemLinks.Add(this.barSubItemReports);
            this.ribbonPageGroupTypistJobs.ItemLinks.Add(this.barSubItemImport);
            this.ribbonPageGroupTypistJobs.ItemLinks.Add(this.barButtonItemExportToExcel);
            this.ribbonPageGroupTypistJobs.ItemLinks.Add(this.barButtonItemPrint);
            this.ribbonPageGroupTypistJobs.ItemLinks.Add(this.barButtonItemPrintPreview);
            this.ribbonPageGroupTypistJobs.ItemLinks.Add(this.barButtonItemQuickPrint);
            this.ribbonPageGroupTypistJobs.Name = "ribbonPageGroupTypistJobs";
            this.ribbonPageGroupTypistJobs.ShowCaptionButton = false;
            this.ribbonPageGroupTypistJobs.Text = "Jobs";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barItemServerStatus);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemDownloadProgress);
            this.ribbonStatusBar1.ItemLinks.Add(this.barItemCount);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            // 
            // imageRibbonBar
            // 
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.navBarGroupMyJobs;
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainerMyJobs);
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainerManagedJobs);
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainerTypistsAndGroups);
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupMyJobs,
            this.navBarGroupManagedJobs,
            this.navBarGroupTypistsAndGroups});
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.Width = 240;
            // 
            // navBarGroupMyJobs
            // 
            this.navBarGroupMyJobs.Caption = "My Jobs";
            this.navBarGroupMyJobs.ControlContainer = this.navBarGroupControlContainerMyJobs;
            this.navBarGroupMyJobs.Name = "navBarGroupMyJobs";
            // 
            // navBarGroupControlContainerMyJobs
            // 
            this.navBarGroupControlContainerMyJobs.Controls.Add(this.treeListMyJobs);
            this.navBarGroupControlContainerMyJobs.Name = "navBarGroupControlContainerMyJobs";
            // 
            // navBarGroupManagedJobs
            // 
            this.navBarGroupManagedJobs.Caption = "Managed Jobs";
            this.navBarGroupManagedJobs.ControlContainer = this.navBarGroupControlContainerManagedJobs;
            this.navBarGroupManagedJobs.Name = "navBarGroupManagedJobs";
            // 
            // navBarGroupControlContainerManagedJobs
            // 
            this.navBarGroupControlContainerManagedJobs.Controls.Add(this.treeListManagedJobs);
            this.navBarGroupControlContainerManagedJobs.Name = "navBarGroupControlContainerManagedJobs";
            // 
            // navBarGroupTypistsAndGroups
            // 
            this.navBarGroupTypistsAndGroups.Caption = "Typists and Groups";
            this.navBarGroupTypistsAndGroups.ControlContainer = this.navBarGroupControlContainerTypistsAndGroups;
            this.navBarGroupTypistsAndGroups.Name = "navBarGroupTypistsAndGroups";
            // 
            // navBarGroupControlContainerTypistsAndGroups
            // 
            this.navBarGroupControlContainerTypistsAndGroups.Controls.Add(this.treeListGroupsAndTypists);
            this.navBarGroupControlContainerTypistsAndGroups.Name = "navBarGroupControlContainerTypistsAndGroups";
            // 
            // treeListMyJobs
            // 
            this.treeListMyJobs.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnMyJobsCaption,
            this.treeListColumnMyJobsFolderId,
            this.treeListColumnMyJobsName,
            this.treeListColumnMyJobsUserDefined,
            this.treeListColumnMyJobsCount,
            this.treeListColumnMyJobsUnread,
            this.treeListColumnMyJobsAccepted});
            this.treeListMyJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListMyJobs.Name = "treeListMyJobs";
            this.treeListMyJobs.OptionsView.ShowColumns = false;
            this.treeListMyJobs.OptionsView.ShowIndicator = false;
            this.treeListMyJobs.OptionsView.ShowHorzLines = false;
            this.treeListMyJobs.OptionsView.ShowVertLines = false;
            this.treeListMyJobs.AllowDrop = true;
            this.treeListMyJobs.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeList_BeforeFocusNode);
            this.treeListMyJobs.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeList_DragEnter);
            this.treeListMyJobs.DragOver += new System.Windows.Forms.DragEventHandler(this.treeList_DragOver);
            this.treeListMyJobs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseUp);
            this.treeListMyJobs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            this.treeListMyJobs.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList_AfterFocusNode);
            this.treeListMyJobs.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeList_DragDrop);
            this.treeListMyJobs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeList_KeyUp);
            this.treeListMyJobs.Leave += new System.EventHandler(this.treeList_Leave);
            this.treeListMyJobs.ValidateNode += new DevExpress.XtraTreeList.ValidateNodeEventHandler(this.treeList_ValidateNode);
            // 
            // treeListColumnMyJobsCaption
            // 
            this.treeListColumnMyJobsCaption.FieldName = "Caption";
            this.treeListColumnMyJobsCaption.Name = "treeListColumnMyJobsCaption";
            this.treeListColumnMyJobsCaption.OptionsColumn.AllowEdit = true;
            this.treeListColumnMyJobsCaption.Visible = true;
            this.treeListColumnMyJobsCaption.VisibleIndex = 0;
            // 
            // treeListColumnMyJobsFolderId
            // 
            this.treeListColumnMyJobsFolderId.FieldName = "FolderId";
            this.treeListColumnMyJobsFolderId.Name = "treeListColumnMyJobsFolderId";
            this.treeListColumnMyJobsFolderId.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnMyJobsName
            // 
            this.treeListColumnMyJobsName.FieldName = "Name";
            this.treeListColumnMyJobsName.Name = "treeListColumnMyJobsName";
            this.treeListColumnMyJobsName.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnMyJobsUserDefined
            // 
            this.treeListColumnMyJobsUserDefined.FieldName = "UserDefined";
            this.treeListColumnMyJobsUserDefined.Name = "treeListColumnMyJobsUserDefined";
            this.treeListColumnMyJobsUserDefined.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnMyJobsCount
            // 
            this.treeListColumnMyJobsCount.FieldName = "Count";
            this.treeListColumnMyJobsCount.Name = "treeListColumnMyJobsCount";
            this.treeListColumnMyJobsCount.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnMyJobsUnread
            // 
            this.treeListColumnMyJobsUnread.FieldName = "Unread";
            this.treeListColumnMyJobsUnread.Name = "treeListColumnMyJobsUnread";
            this.treeListColumnMyJobsUnread.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnMyJobsAccepted
            // 
            this.treeListColumnMyJobsAccepted.FieldName = "Accepted";
            this.treeListColumnMyJobsAccepted.Name = "treeListColumnMyJobsAccepted";
            this.treeListColumnMyJobsAccepted.OptionsColumn.AllowEdit = false;
            // 
            // treeListManagedJobs
            // 
            this.treeListManagedJobs.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnManagedJobsCaption,
            this.treeListColumnManagedJobsFolderId,
            this.treeListColumnManagedJobsName,
            this.treeListColumnManagedJobsUserDefined,
            this.treeListColumnManagedJobsCount,
            this.treeListColumnManagedJobsUnread,
            this.treeListColumnManagedJobsAccepted});
            this.treeListManagedJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListManagedJobs.Name = "treeListManagedJobs";
            this.treeListManagedJobs.OptionsView.ShowColumns = false;
            this.treeListManagedJobs.OptionsView.ShowIndicator = false;
            this.treeListManagedJobs.OptionsView.ShowHorzLines = false;
            this.treeListManagedJobs.OptionsView.ShowVertLines = false;
            this.treeListManagedJobs.AllowDrop = true;
            this.treeListManagedJobs.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeList_BeforeFocusNode);
            this.treeListManagedJobs.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeList_DragEnter);
            this.treeListManagedJobs.DragOver += new System.Windows.Forms.DragEventHandler(this.treeList_DragOver);
            this.treeListManagedJobs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseUp);
            this.treeListManagedJobs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            this.treeListManagedJobs.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList_AfterFocusNode);
            this.treeListManagedJobs.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeList_DragDrop);
            this.treeListManagedJobs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeList_KeyUp);
            this.treeListManagedJobs.Leave += new System.EventHandler(this.treeList_Leave);
            this.treeListManagedJobs.ValidateNode += new DevExpress.XtraTreeList.ValidateNodeEventHandler(this.treeList_ValidateNode);
            // 
            // treeListColumnManagedJobsCaption
            // 
            this.treeListColumnManagedJobsCaption.FieldName = "Caption";
            this.treeListColumnManagedJobsCaption.Name = "treeListColumnManagedJobsCaption";
            this.treeListColumnManagedJobsCaption.OptionsColumn.AllowEdit = true;
            this.treeListColumnManagedJobsCaption.Visible = true;
            this.treeListColumnManagedJobsCaption.VisibleIndex = 0;
            // 
            // treeListColumnManagedJobsFolderId
            // 
            this.treeListColumnManagedJobsFolderId.FieldName = "FolderId";
            this.treeListColumnManagedJobsFolderId.Name = "treeListColumnManagedJobsFolderId";
            this.treeListColumnManagedJobsFolderId.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnManagedJobsName
            // 
            this.treeListColumnManagedJobsName.FieldName = "Name";
            this.treeListColumnManagedJobsName.Name = "treeListColumnManagedJobsName";
            this.treeListColumnManagedJobsName.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnManagedJobsUserDefined
            // 
            this.treeListColumnManagedJobsUserDefined.FieldName = "UserDefined";
            this.treeListColumnManagedJobsUserDefined.Name = "treeListColumnManagedJobsUserDefined";
            this.treeListColumnManagedJobsUserDefined.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnManagedJobsCount
            // 
            this.treeListColumnManagedJobsCount.FieldName = "Count";
            this.treeListColumnManagedJobsCount.Name = "treeListColumnManagedJobsCount";
            this.treeListColumnManagedJobsCount.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnManagedJobsUnread
            // 
            this.treeListColumnManagedJobsUnread.FieldName = "Unread";
            this.treeListColumnManagedJobsUnread.Name = "treeListColumnManagedJobsUnread";
            this.treeListColumnManagedJobsUnread.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnManagedJobsAccepted
            // 
            this.treeListColumnManagedJobsAccepted.FieldName = "Accepted";
            this.treeListColumnManagedJobsAccepted.Name = "treeListColumnManagedJobsAccepted";
            this.treeListColumnManagedJobsAccepted.OptionsColumn.AllowEdit = false;
            // 
            // treeListGroupsAndTypists
            // 
            this.treeListGroupsAndTypists.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnTypistsName,
            this.treeListColumnTypistsId,
            this.treeListColumnTypistsIsGroup,
            this.treeListColumnTypistsChecked,
            this.treeListColumnTypistsLoggedOn});
            this.treeListGroupsAndTypists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListGroupsAndTypists.Name = "treeListGroupsAndTypists";
            this.treeListGroupsAndTypists.OptionsView.ShowColumns = false;
            this.treeListGroupsAndTypists.OptionsView.ShowCheckBoxes = true;
            this.treeListGroupsAndTypists.OptionsView.ShowIndicator = false;
            this.treeListGroupsAndTypists.OptionsView.ShowHorzLines = false;
            this.treeListGroupsAndTypists.OptionsView.ShowVertLines = false;
            this.treeListGroupsAndTypists.AllowDrop = true;
            this.treeListGroupsAndTypists.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeList_BeforeFocusNode);
            this.treeListGroupsAndTypists.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeList_DragEnter);
            this.treeListGroupsAndTypists.DragOver += new System.Windows.Forms.DragEventHandler(this.treeList_DragOver);
            this.treeListGroupsAndTypists.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseUp);
            this.treeListGroupsAndTypists.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            this.treeListGroupsAndTypists.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeListGroupsAndTypists_AfterFocusNode);
            this.treeListGroupsAndTypists.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeListGroupsAndTypists_AfterCheckNode);
            this.treeListGroupsAndTypists.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.treeListGroupsAndTypists_BeforeDragNode);
            this.treeListGroupsAndTypists.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.treeListGroupsAndTypists_BeforeExpand);
            this.treeListGroupsAndTypists.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList_CustomDrawNodeCell);
            this.treeListGroupsAndTypists.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListGroupsAndTypists_DragDrop);
            // 
            // treeListColumnTypistsName
            // 
            this.treeListColumnTypistsName.FieldName = "Name";
            this.treeListColumnTypistsName.Name = "treeListColumnTypistsName";
            this.treeListColumnTypistsName.OptionsColumn.AllowEdit = true;
            this.treeListColumnTypistsName.Visible = true;
            this.treeListColumnTypistsName.VisibleIndex = 0;
            // 
            // treeListColumnTypistsId
            // 
            this.treeListColumnTypistsId.FieldName = "Id";
            this.treeListColumnTypistsId.Name = "treeListColumnTypistsId";
            this.treeListColumnTypistsId.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnTypistsIsGroup
            // 
            this.treeListColumnTypistsIsGroup.FieldName = "IsGroup";
            this.treeListColumnTypistsIsGroup.Name = "treeListColumnTypistsIsGroup";
            this.treeListColumnTypistsIsGroup.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnTypistsChecked
            // 
            this.treeListColumnTypistsChecked.FieldName = "Checked";
            this.treeListColumnTypistsChecked.Name = "treeListColumnTypistsChecked";
            this.treeListColumnTypistsChecked.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnTypistsLoggedOn
            // 
            this.treeListColumnTypistsLoggedOn.FieldName = "LoggedOn";
            this.treeListColumnTypistsLoggedOn.Name = "treeListColumnTypistsLoggedOn";
            this.treeListColumnTypistsLoggedOn.OptionsColumn.AllowEdit = false;
            // 
            // splitterNavigation
            // 
            this.splitterNavigation.Name = "splitterNavigation";
            // 
            // gridJobs
            // 
            this.gridJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridJobs.MainView = this.gridJobsView1;
            this.gridJobs.Name = "gridJobs";
            this.gridJobs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryAuthor,
            this.repositoryDepartment,
            this.repositoryJobType,
            this.repositoryTypist,
            this.repositoryTypistGroup});
            this.gridJobs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridJobsView1,
            this.layoutView1});
            this.gridJobs.DoubleClick += new System.EventHandler(this.gridJobs_DoubleClick);
            this.gridJobs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridJobs_MouseDown);
            this.gridJobs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridJobs_MouseMove);
            this.gridJobs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridJobs_MouseUp);
            this.gridJobs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            // 
            // gridJobsView1
            // 
            this.gridJobsView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colJ_PRIORITY,
            this.colJ_JNUMBER,
            this.colA_NAME,
            this.colD_DESC,
            this.colJT_DESC,
            this.colJ_STDATE_LOCAL,
            this.colJ_LENGTH_LOCAL,
            this.colT_NAME,
            this.colTG_DESC,
            this.colJ_DOWNLOADED,
            this.colJ_REDATE_LOCAL,
            this.colJ_CODATE_LOCAL,
            this.colJ_CURPOS_LOCAL,
            this.colJ_TRANTIME_LOCAL,
            this.colJ_LENGTH_MINS_LOCAL,
            this.colJ_STATUS,
            this.colJ_TRANS,
            this.colJ_TGROUP,
            this.colJ_DEPT,
            this.colJ_JOBTYPE,
            this.colJ_AUTHOR,
            this.colJ_AUTHORID,
            this.colJ_PASSWORD,
            this.colJ_TRANTIME,
            this.colJ_REVIEW,
            this.colJ_NOTES,
            this.colJ_USER1,
            this.colJ_USER2,
            this.colJ_USER3,
            this.colJ_USER4,
            this.colJ_USER5,
            this.colJ_USER1CONFIDENTIAL,
            this.colJ_USER2CONFIDENTIAL,
            this.colJ_USER3CONFIDENTIAL,
            this.colJ_USER4CONFIDENTIAL,
            this.colJ_USER5CONFIDENTIAL,
            this.colJ_NOTESCONFIDENTIAL,
            this.colJ_REVIEWCONFIDENTIAL});
            this.gridJobsView1.GridControl = this.gridJobs;
            this.gridJobsView1.Name = "gridJobsView1";
            this.gridJobsView1.OptionsBehavior.Editable = false;
            this.gridJobsView1.OptionsSelection.MultiSelect = true;
            this.gridJobsView1.OptionsView.ShowGroupPanel = false;
            this.gridJobsView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridJobsView1_CustomDrawCell);
            this.gridJobsView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridJobsView1_CustomUnboundColumnData);
            this.gridJobsView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridJobsView1_RowStyle);
            this.gridJobsView1.GridMenuItemClick += new DevExpress.XtraGrid.Views.Grid.GridMenuItemClickEventHandler(this.gridJobsView1_GridMenuItemClick);
            // 
            // colJ_PRIORITY
            // 
            this.colJ_PRIORITY.Caption = "Priority";
            this.colJ_PRIORITY.FieldName = "J_PRIORITY";
            this.colJ_PRIORITY.Name = "colJ_PRIORITY";
            this.colJ_PRIORITY.Visible = true;
            this.colJ_PRIORITY.VisibleIndex = 0;
            // 
            // colJ_JNUMBER
            // 
            this.colJ_JNUMBER.Caption = "Job";
            this.colJ_JNUMBER.FieldName = "J_JNUMBER";
            this.colJ_JNUMBER.Name = "colJ_JNUMBER";
            this.colJ_JNUMBER.Visible = true;
            this.colJ_JNUMBER.VisibleIndex = 1;
            // 
            // colA_NAME
            // 
            this.colA_NAME.Caption = "Author";
            this.colA_NAME.FieldName = "A_NAME";
            this.colA_NAME.Name = "colA_NAME";
            this.colA_NAME.Visible = true;
            this.colA_NAME.VisibleIndex = 2;
            // 
            // colD_DESC
            // 
            this.colD_DESC.Caption = "Department";
            this.colD_DESC.FieldName = "D_DESC";
            this.colD_DESC.Name = "colD_DESC";
            this.colD_DESC.Visible = true;
            this.colD_DESC.VisibleIndex = 3;
            // 
            // colJT_DESC
            // 
            this.colJT_DESC.Caption = "Job Type";
            this.colJT_DESC.FieldName = "JT_DESC";
            this.colJT_DESC.Name = "colJT_DESC";
            this.colJT_DESC.Visible = true;
            this.colJT_DESC.VisibleIndex = 4;
            // 
            // colJ_STDATE_LOCAL
            // 
            this.colJ_STDATE_LOCAL.Caption = "Due";
            this.colJ_STDATE_LOCAL.FieldName = "J_STDATE_LOCAL";
            this.colJ_STDATE_LOCAL.Name = "colJ_STDATE_LOCAL";
            this.colJ_STDATE_LOCAL.Tag = "J_STDATE";
            this.colJ_STDATE_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.colJ_STDATE_LOCAL.Visible = true;
            this.colJ_STDATE_LOCAL.VisibleIndex = 5;
            // 
            // colJ_LENGTH_LOCAL
            // 
            this.colJ_LENGTH_LOCAL.Caption = "Length";
            this.colJ_LENGTH_LOCAL.FieldName = "J_LENGTH_LOCAL";
            this.colJ_LENGTH_LOCAL.Name = "colJ_LENGTH_LOCAL";
            this.colJ_LENGTH_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colJ_LENGTH_LOCAL.OptionsColumn.AllowEdit = false;
            this.colJ_LENGTH_LOCAL.Visible = true;
            this.colJ_LENGTH_LOCAL.VisibleIndex = 6;
            // 
            // colT_NAME
            // 
            this.colT_NAME.Caption = "Typist";
            this.colT_NAME.FieldName = "T_NAME";
            this.colT_NAME.Name = "colT_NAME";
            this.colT_NAME.Visible = true;
            this.colT_NAME.VisibleIndex = 7;
            // 
            // colTG_DESC
            // 
            this.colTG_DESC.Caption = "Typist Group";
            this.colTG_DESC.FieldName = "TG_DESC";
            this.colTG_DESC.Name = "colTG_DESC";
            this.colTG_DESC.Visible = true;
            this.colTG_DESC.VisibleIndex = 8;
            // 
            // colJ_DOWNLOADED
            // 
            this.colJ_DOWNLOADED.Caption = "Downloaded";
            this.colJ_DOWNLOADED.FieldName = "J_DOWNLOADED";
            this.colJ_DOWNLOADED.Name = "colJ_DOWNLOADED";
            this.colJ_DOWNLOADED.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colJ_DOWNLOADED.OptionsColumn.AllowEdit = false;
            this.colJ_DOWNLOADED.Visible = true;
            this.colJ_DOWNLOADED.VisibleIndex = 9;
            // 
            // colJ_REDATE_LOCAL
            // 
            this.colJ_REDATE_LOCAL.Caption = "Received";
            this.colJ_REDATE_LOCAL.FieldName = "J_REDATE_LOCAL";
            this.colJ_REDATE_LOCAL.Name = "colJ_REDATE_LOCAL";
            this.colJ_REDATE_LOCAL.Tag = "J_REDATE";
            this.colJ_REDATE_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.colJ_REDATE_LOCAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_CODATE_LOCAL
            // 
            this.colJ_CODATE_LOCAL.Caption = "Completed";
            this.colJ_CODATE_LOCAL.FieldName = "J_CODATE_LOCAL";
            this.colJ_CODATE_LOCAL.Name = "colJ_CODATE_LOCAL";
            this.colJ_CODATE_LOCAL.Tag = "J_CODATE";
            this.colJ_CODATE_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.colJ_CODATE_LOCAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_CURPOS_LOCAL
            // 
            this.colJ_CURPOS_LOCAL.Caption = "Position";
            this.colJ_CURPOS_LOCAL.FieldName = "J_CURPOS_LOCAL";
            this.colJ_CURPOS_LOCAL.Name = "colJ_CURPOS_LOCAL";
            this.colJ_CURPOS_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colJ_CURPOS_LOCAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_TRANTIME_LOCAL
            // 
            this.colJ_TRANTIME_LOCAL.Caption = "Typing Time";
            this.colJ_TRANTIME_LOCAL.FieldName = "J_TRANTIME_LOCAL";
            this.colJ_TRANTIME_LOCAL.Name = "colJ_TRANTIME_LOCAL";
            this.colJ_TRANTIME_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colJ_TRANTIME_LOCAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_LENGTH_MINS_LOCAL
            // 
            this.colJ_LENGTH_MINS_LOCAL.Caption = "Minutes";
            this.colJ_LENGTH_MINS_LOCAL.FieldName = "J_LENGTH_MINS_LOCAL";
            this.colJ_LENGTH_MINS_LOCAL.Name = "colJ_LENGTH_MINS_LOCAL";
            this.colJ_LENGTH_MINS_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.colJ_LENGTH_MINS_LOCAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_STATUS
            // 
            this.colJ_STATUS.Caption = "Status";
            this.colJ_STATUS.FieldName = "J_STATUS";
            this.colJ_STATUS.Name = "colJ_STATUS";
            // 
            // colJ_TRANS
            // 
            this.colJ_TRANS.Caption = "Typist Id";
            this.colJ_TRANS.FieldName = "J_TRANS";
            this.colJ_TRANS.Name = "colJ_TRANS";
            // 
            // colJ_TGROUP
            // 
            this.colJ_TGROUP.Caption = "Typist Group Id";
            this.colJ_TGROUP.FieldName = "J_TGROUP";
            this.colJ_TGROUP.Name = "colJ_TGROUP";
            // 
            // colJ_DEPT
            // 
            this.colJ_DEPT.Caption = "Department Id";
            this.colJ_DEPT.FieldName = "J_DEPT";
            this.colJ_DEPT.Name = "colJ_DEPT";
            // 
            // colJ_JOBTYPE
            // 
            this.colJ_JOBTYPE.Caption = "Job Type Id";
            this.colJ_JOBTYPE.FieldName = "J_JOBTYPE";
            this.colJ_JOBTYPE.Name = "colJ_JOBTYPE";
            // 
            // colJ_AUTHOR
            // 
            this.colJ_AUTHOR.Caption = "Author Id";
            this.colJ_AUTHOR.FieldName = "J_AUTHOR";
            this.colJ_AUTHOR.Name = "colJ_AUTHOR";
            // 
            // colJ_AUTHORID
            // 
            this.colJ_AUTHORID.Caption = "Author Number";
            this.colJ_AUTHORID.FieldName = "J_AUTHORID";
            this.colJ_AUTHORID.Name = "colJ_AUTHORID";
            this.colJ_AUTHORID.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.colJ_AUTHORID.OptionsColumn.AllowEdit = false;
            // 
            // colJ_PASSWORD
            // 
            this.colJ_PASSWORD.Caption = "Password";
            this.colJ_PASSWORD.FieldName = "J_PASSWORD";
            this.colJ_PASSWORD.Name = "colJ_PASSWORD";
            // 
            // colJ_TRANTIME
            // 
            this.colJ_TRANTIME.Caption = "Typing Seconds";
            this.colJ_TRANTIME.FieldName = "J_TRANTIME";
            this.colJ_TRANTIME.Name = "colJ_TRANTIME";
            // 
            // colJ_REVIEW
            // 
            this.colJ_REVIEW.Caption = "Review";
            this.colJ_REVIEW.FieldName = "J_REVIEW";
            this.colJ_REVIEW.Name = "colJ_REVIEW";
            // 
            // colJ_NOTES
            // 
            this.colJ_NOTES.Caption = "Notes";
            this.colJ_NOTES.FieldName = "J_NOTES";
            this.colJ_NOTES.Name = "colJ_NOTES";
            // 
            // colJ_USER1
            // 
            this.colJ_USER1.Caption = "User 1";
            this.colJ_USER1.FieldName = "J_USER1";
            this.colJ_USER1.Name = "colJ_USER1";
            // 
            // colJ_USER2
            // 
            this.colJ_USER2.Caption = "User 2";
            this.colJ_USER2.FieldName = "J_USER2";
            this.colJ_USER2.Name = "colJ_USER2";
            // 
            // colJ_USER3
            // 
            this.colJ_USER3.Caption = "User 3";
            this.colJ_USER3.FieldName = "J_USER3";
            this.colJ_USER3.Name = "colJ_USER3";
            // 
            // colJ_USER4
            // 
            this.colJ_USER4.Caption = "User 4";
            this.colJ_USER4.FieldName = "J_USER4";
            this.colJ_USER4.Name = "colJ_USER4";
            // 
            // colJ_USER5
            // 
            this.colJ_USER5.Caption = "User 5";
            this.colJ_USER5.FieldName = "J_USER5";
            this.colJ_USER5.Name = "colJ_USER5";
            // 
            // colJ_USER1CONFIDENTIAL
            // 
            this.colJ_USER1CONFIDENTIAL.Caption = "Custom 1";
            this.colJ_USER1CONFIDENTIAL.FieldName = "J_USER1CONFIDENTIAL";
            this.colJ_USER1CONFIDENTIAL.Name = "colJ_USER1CONFIDENTIAL";
            this.colJ_USER1CONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colJ_USER1CONFIDENTIAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_USER2CONFIDENTIAL
            // 
            this.colJ_USER2CONFIDENTIAL.Caption = "Custom 2";
            this.colJ_USER2CONFIDENTIAL.FieldName = "J_USER2CONFIDENTIAL";
            this.colJ_USER2CONFIDENTIAL.Name = "colJ_USER2CONFIDENTIAL";
            this.colJ_USER2CONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colJ_USER2CONFIDENTIAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_USER3CONFIDENTIAL
            // 
            this.colJ_USER3CONFIDENTIAL.Caption = "Custom 3";
            this.colJ_USER3CONFIDENTIAL.FieldName = "J_USER3CONFIDENTIAL";
            this.colJ_USER3CONFIDENTIAL.Name = "colJ_USER3CONFIDENTIAL";
            this.colJ_USER3CONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colJ_USER3CONFIDENTIAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_USER4CONFIDENTIAL
            // 
            this.colJ_USER4CONFIDENTIAL.Caption = "Custom 4";
            this.colJ_USER4CONFIDENTIAL.FieldName = "J_USER4CONFIDENTIAL";
            this.colJ_USER4CONFIDENTIAL.Name = "colJ_USER4CONFIDENTIAL";
            this.colJ_USER4CONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colJ_USER4CONFIDENTIAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_USER5CONFIDENTIAL
            // 
            this.colJ_USER5CONFIDENTIAL.Caption = "Custom 5";
            this.colJ_USER5CONFIDENTIAL.FieldName = "J_USER5CONFIDENTIAL";
            this.colJ_USER5CONFIDENTIAL.Name = "colJ_USER5CONFIDENTIAL";
            this.colJ_USER5CONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colJ_USER5CONFIDENTIAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_NOTESCONFIDENTIAL
            // 
            this.colJ_NOTESCONFIDENTIAL.Caption = "Notes";
            this.colJ_NOTESCONFIDENTIAL.FieldName = "J_NOTESCONFIDENTIAL";
            this.colJ_NOTESCONFIDENTIAL.Name = "colJ_NOTESCONFIDENTIAL";
            this.colJ_NOTESCONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colJ_NOTESCONFIDENTIAL.OptionsColumn.AllowEdit = false;
            // 
            // colJ_REVIEWCONFIDENTIAL
            // 
            this.colJ_REVIEWCONFIDENTIAL.Caption = "Review";
            this.colJ_REVIEWCONFIDENTIAL.FieldName = "J_REVIEWCONFIDENTIAL";
            this.colJ_REVIEWCONFIDENTIAL.Name = "colJ_REVIEWCONFIDENTIAL";
            this.colJ_REVIEWCONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colJ_REVIEWCONFIDENTIAL.OptionsColumn.AllowEdit = false;
            // 
            // layoutView1
            // 
            this.layoutView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.cardColJ_JNUMBER,
            this.cardColJ_PRIORITY,
            this.cardColJ_AUTHOR,
            this.cardColJ_DEPT,
            this.cardColJ_JOBTYPE,
            this.cardColJ_STDATE_LOCAL,
            this.cardColJ_TRANS,
            this.cardColJ_TGROUP,
            this.cardColJ_USERDESC1,
            this.cardColJ_USER1CONFIDENTIAL,
            this.cardColJ_USERDESC2,
            this.cardColJ_USER2CONFIDENTIAL,
            this.cardColJ_USERDESC3,
            this.cardColJ_USER3CONFIDENTIAL,
            this.cardColJ_USERDESC4,
            this.cardColJ_USER4CONFIDENTIAL,
            this.cardColJ_USERDESC5,
            this.cardColJ_USER5CONFIDENTIAL,
            this.cardColJ_NOTESCONFIDENTIAL,
            this.cardColJ_PASSWORD,
            this.cardColJ_LENGTH_LOCAL,
            this.cardColJ_DOWNLOADED});
            this.layoutView1.GridControl = this.gridJobs;
            this.layoutView1.Name = "layoutView1";
            this.layoutView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridJobsView1_CustomUnboundColumnData);
            this.layoutView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.layoutView1_FocusedRowChanged);
            this.layoutView1.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.layoutView1_ValidateRow);
            // 
            // cardColJ_JNUMBER
            // 
            this.cardColJ_JNUMBER.Caption = "Job";
            this.cardColJ_JNUMBER.FieldName = "J_JNUMBER";
            this.cardColJ_JNUMBER.Name = "colJ_JNUMBER";
            this.cardColJ_JNUMBER.Visible = true;
            this.cardColJ_JNUMBER.VisibleIndex = 0;
            // 
            // cardColJ_PRIORITY
            // 
            this.cardColJ_PRIORITY.Caption = "Priority";
            this.cardColJ_PRIORITY.FieldName = "J_PRIORITY";
            this.cardColJ_PRIORITY.Name = "colJ_PRIORITY";
            this.cardColJ_PRIORITY.Visible = true;
            this.cardColJ_PRIORITY.VisibleIndex = 1;
            // 
            // cardColJ_AUTHOR
            // 
            this.cardColJ_AUTHOR.Caption = "Author";
            this.cardColJ_AUTHOR.ColumnEdit = this.repositoryAuthor;
            this.cardColJ_AUTHOR.FieldName = "J_AUTHOR";
            this.cardColJ_AUTHOR.Name = "colA_NAME";
            this.cardColJ_AUTHOR.Visible = true;
            this.cardColJ_AUTHOR.VisibleIndex = 2;
            // 
            // cardColJ_DEPT
            // 
            this.cardColJ_DEPT.Caption = "Department";
            this.cardColJ_DEPT.ColumnEdit = this.repositoryDepartment;
            this.cardColJ_DEPT.FieldName = "J_DEPT";
            this.cardColJ_DEPT.Name = "colD_DESC";
            this.cardColJ_DEPT.Visible = true;
            this.cardColJ_DEPT.VisibleIndex = 3;
            // 
            // cardColJ_JOBTYPE
            // 
            this.cardColJ_JOBTYPE.Caption = "Job Type";
            this.cardColJ_JOBTYPE.ColumnEdit = this.repositoryJobType;
            this.cardColJ_JOBTYPE.FieldName = "J_JOBTYPE";
            this.cardColJ_JOBTYPE.Name = "colJT_DESC";
            this.cardColJ_JOBTYPE.Visible = true;
            this.cardColJ_JOBTYPE.VisibleIndex = 4;
            // 
            // cardColJ_STDATE_LOCAL
            // 
            this.cardColJ_STDATE_LOCAL.Caption = "Due";
            this.cardColJ_STDATE_LOCAL.FieldName = "J_STDATE_LOCAL";
            this.cardColJ_STDATE_LOCAL.Name = "colJ_STDATE_LOCAL";
            this.cardColJ_STDATE_LOCAL.Tag = "J_STDATE";
            this.cardColJ_STDATE_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.cardColJ_STDATE_LOCAL.Visible = true;
            this.cardColJ_STDATE_LOCAL.VisibleIndex = 5;
            // 
            // cardColJ_TRANS
            // 
            this.cardColJ_TRANS.Caption = "Typist";
            this.cardColJ_TRANS.ColumnEdit = this.repositoryTypist;
            this.cardColJ_TRANS.FieldName = "J_TRANS";
            this.cardColJ_TRANS.Name = "colT_NAME";
            this.cardColJ_TRANS.Visible = true;
            this.cardColJ_TRANS.VisibleIndex = 6;
            // 
            // cardColJ_TGROUP
            // 
            this.cardColJ_TGROUP.Caption = "Typist Group";
            this.cardColJ_TGROUP.ColumnEdit = this.repositoryTypistGroup;
            this.cardColJ_TGROUP.FieldName = "J_TGROUP";
            this.cardColJ_TGROUP.Name = "colTG_DESC";
            this.cardColJ_TGROUP.Visible = true;
            this.cardColJ_TGROUP.VisibleIndex = 7;
            // 
            // cardColJ_USERDESC1
            // 
            this.cardColJ_USERDESC1.Caption = "";
            this.cardColJ_USERDESC1.FieldName = "J_USERDESC1";
            this.cardColJ_USERDESC1.Name = "colJ_USERDESC1";
            this.cardColJ_USERDESC1.Tag = "J_USER1";
            this.cardColJ_USERDESC1.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_USERDESC1.OptionsColumn.AllowEdit = false;
            this.cardColJ_USERDESC1.Visible = true;
            this.cardColJ_USERDESC1.VisibleIndex = 8;
            // 
            // cardColJ_USER1CONFIDENTIAL
            // 
            this.cardColJ_USER1CONFIDENTIAL.Caption = "Custom 1";
            this.cardColJ_USER1CONFIDENTIAL.FieldName = "J_USER1CONFIDENTIAL";
            this.cardColJ_USER1CONFIDENTIAL.Name = "colJ_USER1CONFIDENTIAL";
            this.cardColJ_USER1CONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_USER1CONFIDENTIAL.Visible = true;
            this.cardColJ_USER1CONFIDENTIAL.VisibleIndex = 9;
            // 
            // cardColJ_USERDESC2
            // 
            this.cardColJ_USERDESC2.Caption = "";
            this.cardColJ_USERDESC2.FieldName = "J_USERDESC2";
            this.cardColJ_USERDESC2.Name = "colJ_USERDESC2";
            this.cardColJ_USERDESC2.Tag = "J_USER2";
            this.cardColJ_USERDESC2.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_USERDESC2.OptionsColumn.AllowEdit = false;
            this.cardColJ_USERDESC2.Visible = true;
            this.cardColJ_USERDESC2.VisibleIndex = 10;
            // 
            // cardColJ_USER2CONFIDENTIAL
            // 
            this.cardColJ_USER2CONFIDENTIAL.Caption = "Custom 2";
            this.cardColJ_USER2CONFIDENTIAL.FieldName = "J_USER2CONFIDENTIAL";
            this.cardColJ_USER2CONFIDENTIAL.Name = "colJ_USER2CONFIDENTIAL";
            this.cardColJ_USER2CONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_USER2CONFIDENTIAL.Visible = true;
            this.cardColJ_USER2CONFIDENTIAL.VisibleIndex = 11;
            // 
            // cardColJ_USERDESC3
            // 
            this.cardColJ_USERDESC3.Caption = "";
            this.cardColJ_USERDESC3.FieldName = "J_USERDESC3";
            this.cardColJ_USERDESC3.Name = "colJ_USERDESC3";
            this.cardColJ_USERDESC3.Tag = "J_USER3";
            this.cardColJ_USERDESC3.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_USERDESC3.OptionsColumn.AllowEdit = false;
            this.cardColJ_USERDESC3.Visible = true;
            this.cardColJ_USERDESC3.VisibleIndex = 12;
            // 
            // cardColJ_USER3CONFIDENTIAL
            // 
            this.cardColJ_USER3CONFIDENTIAL.Caption = "Custom 3";
            this.cardColJ_USER3CONFIDENTIAL.FieldName = "J_USER3CONFIDENTIAL";
            this.cardColJ_USER3CONFIDENTIAL.Name = "colJ_USER3CONFIDENTIAL";
            this.cardColJ_USER3CONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_USER3CONFIDENTIAL.Visible = true;
            this.cardColJ_USER3CONFIDENTIAL.VisibleIndex = 13;
            // 
            // cardColJ_USERDESC4
            // 
            this.cardColJ_USERDESC4.Caption = "";
            this.cardColJ_USERDESC4.FieldName = "J_USERDESC4";
            this.cardColJ_USERDESC4.Name = "colJ_USERDESC4";
            this.cardColJ_USERDESC4.Tag = "J_USER4";
            this.cardColJ_USERDESC4.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_USERDESC4.OptionsColumn.AllowEdit = false;
            this.cardColJ_USERDESC4.Visible = true;
            this.cardColJ_USERDESC4.VisibleIndex = 14;
            // 
            // cardColJ_USER4CONFIDENTIAL
            // 
            this.cardColJ_USER4CONFIDENTIAL.Caption = "Custom 4";
            this.cardColJ_USER4CONFIDENTIAL.FieldName = "J_USER4CONFIDENTIAL";
            this.cardColJ_USER4CONFIDENTIAL.Name = "colJ_USER4CONFIDENTIAL";
            this.cardColJ_USER4CONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_USER4CONFIDENTIAL.Visible = true;
            this.cardColJ_USER4CONFIDENTIAL.VisibleIndex = 15;
            // 
            // cardColJ_USERDESC5
            // 
            this.cardColJ_USERDESC5.Caption = "";
            this.cardColJ_USERDESC5.FieldName = "J_USERDESC5";
            this.cardColJ_USERDESC5.Name = "colJ_USERDESC5";
            this.cardColJ_USERDESC5.Tag = "J_USER5";
            this.cardColJ_USERDESC5.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_USERDESC5.OptionsColumn.AllowEdit = false;
            this.cardColJ_USERDESC5.Visible = true;
            this.cardColJ_USERDESC5.VisibleIndex = 16;
            // 
            // cardColJ_USER5CONFIDENTIAL
            // 
            this.cardColJ_USER5CONFIDENTIAL.Caption = "Custom 5";
            this.cardColJ_USER5CONFIDENTIAL.FieldName = "J_USER5CONFIDENTIAL";
            this.cardColJ_USER5CONFIDENTIAL.Name = "colJ_USER5CONFIDENTIAL";
            this.cardColJ_USER5CONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_USER5CONFIDENTIAL.Visible = true;
            this.cardColJ_USER5CONFIDENTIAL.VisibleIndex = 17;
            // 
            // cardColJ_NOTESCONFIDENTIAL
            // 
            this.cardColJ_NOTESCONFIDENTIAL.Caption = "Notes";
            this.cardColJ_NOTESCONFIDENTIAL.FieldName = "J_NOTESCONFIDENTIAL";
            this.cardColJ_NOTESCONFIDENTIAL.Name = "colJ_NOTESCONFIDENTIAL";
            this.cardColJ_NOTESCONFIDENTIAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.cardColJ_NOTESCONFIDENTIAL.Visible = true;
            this.cardColJ_NOTESCONFIDENTIAL.VisibleIndex = 18;
            // 
            // cardColJ_PASSWORD
            // 
            this.cardColJ_PASSWORD.Caption = "Password";
            this.cardColJ_PASSWORD.FieldName = "J_PASSWORD";
            this.cardColJ_PASSWORD.Name = "colJ_PASSWORD";
            // 
            // cardColJ_LENGTH_LOCAL
            // 
            this.cardColJ_LENGTH_LOCAL.Caption = "Length";
            this.cardColJ_LENGTH_LOCAL.FieldName = "J_LENGTH_LOCAL";
            this.cardColJ_LENGTH_LOCAL.Name = "colJ_LENGTH_LOCAL";
            this.cardColJ_LENGTH_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // cardColJ_DOWNLOADED
            // 
            this.cardColJ_DOWNLOADED.Caption = "Downloaded";
            this.cardColJ_DOWNLOADED.FieldName = "J_DOWNLOADED";
            this.cardColJ_DOWNLOADED.Name = "colJ_DOWNLOADED";
            this.cardColJ_DOWNLOADED.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryAuthor
            // 
            this.repositoryAuthor.AutoHeight = false;
            this.repositoryAuthor.Name = "repositoryAuthor";
            // 
            // repositoryDepartment
            // 
            this.repositoryDepartment.AutoHeight = false;
            this.repositoryDepartment.Name = "repositoryDepartment";
            this.repositoryDepartment.EditValueChanged += new System.EventHandler(this.repositoryDepartment_EditValueChanged);
            // 
            // repositoryJobType
            // 
            this.repositoryJobType.AutoHeight = false;
            this.repositoryJobType.Name = "repositoryJobType";
            this.repositoryJobType.EditValueChanged += new System.EventHandler(this.repositoryJobType_EditValueChanged);
            // 
            // repositoryTypist
            // 
            this.repositoryTypist.AutoHeight = false;
            this.repositoryTypist.Name = "repositoryTypist";
            // 
            // repositoryTypistGroup
            // 
            this.repositoryTypistGroup.AutoHeight = false;
            this.repositoryTypistGroup.Name = "repositoryTypistGroup";
            // 
            // popupMenuGrid
            // 
            this.popupMenuGrid.ItemLinks.Add(this.barButtonDownload);
            this.popupMenuGrid.ItemLinks.Add(this.barButtonPreview);
            this.popupMenuGrid.ItemLinks.Add(this.barButtonReject);
            this.popupMenuGrid.ItemLinks.Add(this.barButtonOnOffHold);
            this.popupMenuGrid.ItemLinks.Add(this.barButtonAllocate);
            this.popupMenuGrid.Name = "popupMenuGrid";
            this.popupMenuGrid.Ribbon = this.ribbonControl1;
            // 
            // popupMenuTree
            // 
            this.popupMenuTree.ItemLinks.Add(this.barButtonAddFolder);
            this.popupMenuTree.ItemLinks.Add(this.barButtonRenameFolder);
            this.popupMenuTree.ItemLinks.Add(this.barButtonDeleteFolder);
            this.popupMenuTree.ItemLinks.Add(this.barButtonMoveFolderUp);
            this.popupMenuTree.ItemLinks.Add(this.barButtonMoveFolderDn);
            this.popupMenuTree.Name = "popupMenuTree";
            this.popupMenuTree.Ribbon = this.ribbonControl1;
            this.popupMenuTree.CloseUp += new System.EventHandler(this.popupMenuTree_CloseUp);
            // 
            // popupMenuTypistGroups
            // 
            this.popupMenuTypistGroups.ItemLinks.Add(this.barButtonItemTypistGroupAddMember);
            this.popupMenuTypistGroups.ItemLinks.Add(this.barButtonItemTypistGroupRemoveMember);
            this.popupMenuTypistGroups.Name = "popupMenuTypistGroups";
            this.popupMenuTypistGroups.Ribbon = this.ribbonControl1;
            this.popupMenuTypistGroups.CloseUp += new System.EventHandler(this.popupMenuTypistGroups_CloseUp);
            // 
            // printableComponentLink1
            // 
            this.printableComponentLink1.Component = this.gridJobs;
            this.printableComponentLink1.PrintingSystem = this.printingSystem1;
            // 
            // alertNotification
            // 
            this.alertNotification.BeforeFormShow += new DevExpress.XtraBars.Alerter.AlertFormEventHandler(this.alertNotification_BeforeFormShow);
            this.alertNotification.FormClosing += new DevExpress.XtraBars.Alerter.AlertFormClosingEventHandler(this.alertNotification_FormClosing);
            // 
            // alertReminder
            // 
            this.alertReminder.BeforeFormShow += new DevExpress.XtraBars.Alerter.AlertFormEventHandler(this.alertReminder_BeforeFormShow);
            this.alertReminder.FormClosing += new DevExpress.XtraBars.Alerter.AlertFormClosingEventHandler(this.alertReminder_FormClosing);
            // 
            // timerAutologoff
            // 
            this.timerAutologoff.Interval = 60000;
            this.timerAutologoff.Tick += new System.EventHandler(this.timerAutologoff_Tick);
            // 
            // timerDataRefresh
            // 
            this.timerDataRefresh.Interval = 10000;
            this.timerDataRefresh.Tick += new System.EventHandler(this.timerGridRefresh_Tick);
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.gridJobs);
            this.Controls.Add(this.splitterNavigation);
            this.Controls.Add(this.navBarControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "Drabetia";
            this.Activated += new System.EventHandler(this.FormMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTypistGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTypistGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTypist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryJobType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDepartment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryAuthor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJobsView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListGroupsAndTypists)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListManagedJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListMyJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageRibbonBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBarDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckChatEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.navBarControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        private DevExpress.XtraBars.BarButtonItem buttonOptions;
        private DevExpress.XtraBars.BarButtonItem buttonExit;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageHome;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupActions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupFolders;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTranscribe;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTypistGroups;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTypistJobs;
        private DevExpress.XtraBars.BarButtonItem barButtonDownload;
        private DevExpress.XtraBars.BarButtonItem barButtonPreview;
        private DevExpress.XtraBars.BarButtonItem barButtonRetype;
        private DevExpress.XtraBars.BarButtonItem barButtonSplitAudio;
        private DevExpress.XtraBars.BarButtonItem barButtonFind;
        private DevExpress.XtraBars.BarButtonItem barButtonReject;
        private DevExpress.XtraBars.BarButtonItem barButtonOnOffHold;
        private DevExpress.XtraBars.BarButtonItem barButtonAllocate;
        private DevExpress.XtraBars.BarButtonItem barButtonMove;
        private DevExpress.XtraBars.BarButtonItem barButtonProperties;
        private DevExpress.XtraBars.BarButtonItem barButtonBreak;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSendMessage;
        private DevExpress.XtraBars.BarButtonItem barButtonRenameFolder;
        private DevExpress.XtraBars.BarButtonItem barButtonDeleteFolder;
        private DevExpress.XtraBars.BarButtonItem barButtonMoveFolderUp;
        private DevExpress.XtraBars.BarButtonItem barButtonMoveFolderDn;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTypistGroupAddMember;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTypistGroupRemoveMember;
        private DevExpress.XtraBars.BarButtonItem barButtonOptions;
        private DevExpress.XtraBars.BarButtonItem barButtonPassword;
        private DevExpress.XtraBars.BarButtonItem barButtonScripts;
        private DevExpress.XtraBars.BarButtonItem barButtonTemplates;
        private DevExpress.XtraBars.BarButtonItem barButtonAddFolder;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportToExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintPreview;
        private DevExpress.XtraBars.BarButtonItem barButtonItemQuickPrint;
        private DevExpress.XtraBars.BarCheckItem barCheckDownloadHeadersOnly;
        private DevExpress.XtraBars.BarCheckItem barCheckWorkOffline;
        private DevExpress.XtraBars.BarCheckItem barCheckItemChatActive;
        private DevExpress.XtraBars.BarSubItem barSubItemReports;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReportProductivity;
        private DevExpress.XtraBars.BarSubItem barSubItemImport;
        private DevExpress.XtraBars.BarEditItem barEditItemChatEnabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckChatEnabled;
        private DevExpress.XtraBars.BarEditItem barEditItemDownloadProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBarDownload;
        private DevExpress.XtraBars.BarStaticItem barItemCount;
        private DevExpress.XtraBars.BarStaticItem barItemServerStatus;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.Utils.ImageCollection imageRibbonBar;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupMyJobs;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupManagedJobs;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupTypistsAndGroups;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainerMyJobs;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainerManagedJobs;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainerTypistsAndGroups;
        private DevExpress.XtraTreeList.TreeList treeListMyJobs;
        private DevExpress.XtraTreeList.TreeList treeListManagedJobs;
        private DevExpress.XtraTreeList.TreeList treeListGroupsAndTypists;
        private System.Windows.Forms.Splitter splitterNavigation;
        private DevExpress.XtraGrid.GridControl gridJobs;
        private DevExpress.XtraGrid.Views.Grid.GridView gridJobsView1;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryAuthor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryDepartment;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryJobType;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryTypist;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryTypistGroup;
        private DevExpress.XtraBars.PopupMenu popupMenuGrid;
        private DevExpress.XtraBars.PopupMenu popupMenuTree;
        private DevExpress.XtraBars.PopupMenu popupMenuTypistGroups;
        private DevExpress.XtraPrinting.PrintingSystem printingSystem1;
        private DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink1;
        private DevExpress.XtraBars.Alerter.AlertControl alertNotification;
        private DevExpress.XtraBars.Alerter.AlertControl alertReminder;
        private System.Windows.Forms.Timer timerAutologoff;
        private System.Windows.Forms.Timer timerDataRefresh;
        internal DrabeTia.Client.Windows.InputDevice.DeviceManager deviceManager1;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_PRIORITY;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_JNUMBER;
        private DevExpress.XtraGrid.Columns.GridColumn colA_NAME;
        private DevExpress.XtraGrid.Columns.GridColumn colD_DESC;
        private DevExpress.XtraGrid.Columns.GridColumn colJT_DESC;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_STDATE_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_LENGTH_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn colT_NAME;
        private DevExpress.XtraGrid.Columns.GridColumn colTG_DESC;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_DOWNLOADED;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_REDATE_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_CODATE_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_CURPOS_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_TRANTIME_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_LENGTH_MINS_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_STATUS;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_TRANS;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_TGROUP;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_DEPT;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_JOBTYPE;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_AUTHOR;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_AUTHORID;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_PASSWORD;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_TRANTIME;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_REVIEW;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_NOTES;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_USER1;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_USER2;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_USER3;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_USER4;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_USER5;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_USER1CONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_USER2CONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_USER3CONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_USER4CONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_USER5CONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_NOTESCONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn colJ_REVIEWCONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_JNUMBER;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_PRIORITY;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_AUTHOR;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_DEPT;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_JOBTYPE;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_STDATE_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_TRANS;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_TGROUP;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_USERDESC1;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_USER1CONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_USERDESC2;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_USER2CONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_USERDESC3;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_USER3CONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_USERDESC4;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_USER4CONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_USERDESC5;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_USER5CONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_NOTESCONFIDENTIAL;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_PASSWORD;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_LENGTH_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn cardColJ_DOWNLOADED;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnMyJobsCaption;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnManagedJobsCaption;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnMyJobsFolderId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnManagedJobsFolderId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnMyJobsName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnManagedJobsName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnMyJobsUserDefined;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnManagedJobsUserDefined;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnMyJobsCount;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnManagedJobsCount;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnMyJobsUnread;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnManagedJobsUnread;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnMyJobsAccepted;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnManagedJobsAccepted;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTypistsName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTypistsId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTypistsIsGroup;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTypistsChecked;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTypistsLoggedOn;
    }
}
