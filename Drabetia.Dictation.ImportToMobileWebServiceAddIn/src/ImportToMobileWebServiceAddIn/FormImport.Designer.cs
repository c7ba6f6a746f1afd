using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace ImportToMobileWebServiceAddIn
{
    partial class FormImport
    {
        private IContainer components;
        private LayoutControl layoutControl1;
        private GridControl gridControl1;
        private GridView gridView1;
        private MemoEdit memoEditNotes;
        private LayoutControlItem layoutControlItemNotes;
        private TextEdit textEditUser5;
        private TextEdit textEditUser4;
        private TextEdit textEditUser3;
        private TextEdit textEditUser2;
        private TextEdit textEditUser1;
        private LayoutControlItem layoutControlItemUser1;
        private LayoutControlItem layoutControlItemUser2;
        private LayoutControlItem layoutControlItemUser3;
        private LayoutControlItem layoutControlItemUser4;
        private LayoutControlItem layoutControlItemUser5;
        private CheckEdit checkEditConfidential;
        private LayoutControlItem layoutControlItemConfidential;
        private ImageComboBoxEdit imageComboBoxEditPriority;
        private LayoutControlItem layoutControlItemPriority;
        private SimpleButton ButtonApplyToSelected;
        private SimpleButton ButtonApplyToAll;
        private LayoutControlItem layoutControlItemApplyToAll;
        private LayoutControlItem layoutControlItemApplyToSelected;
        private CheckEdit checkEditRemoveFile;
        private LayoutControlItem layoutControlItemRemoveFile;
        private LookUpEdit lookUpEditAuthor;
        private LayoutControlItem layoutControlItemAuthor;
        private LookUpEdit lookUpEditJobtype;
        private LookUpEdit lookUpEditDepartment;
        private LayoutControlItem layoutControlItemDepartment;
        private LayoutControlItem layoutControlItemJobtype;
        private LookUpEdit lookUpEditTypist;
        private LayoutControlItem layoutControlItemTypist;
        private RepositoryItemCheckEdit repositoryItemCheckEdit;
        private GridColumn colImport;
        private GridColumn colFileName;
        private GridColumn colCompleted;
        private GridColumn colEncrypted;
        private GridColumn colRemoveAfterImport;
        private GridColumn colPriority;
        private GridColumn colConfidential;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxPriority;
        private GridColumn colAuthorId;
        private GridColumn colJobType;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditJobtype;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditAuthor;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditDepartment;
        private GridColumn colDepartment;
        private GridColumn colTypist;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditTypist;
        private BarManager barManager1;
        private Bar bar1;
        private Bar bar2;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem ButtonAddFiles;
        private BarButtonItem ButtonPlay;
        private BarButtonItem ButtonStop;
        private BarButtonItem ButtonImport;
        private BarSubItem barSubItem1;
        private BarButtonItem ButtonClose;
        private LayoutControlItem layoutControlItemGrid;
        private SimpleLabelItem labelJobsSource;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlGroup layoutControlGroup3;
        private LabelControl labelApplyInstructions;
        private LayoutControlItem layoutControlItemApplyInstructions;
        private LayoutControlGroup layoutControlGroup4;
        private GridColumn colUser1;
        private RepositoryItemTextEdit repositoryItemTextEditUserFields;
        private GridColumn colUser2;
        private GridColumn colUser3;
        private GridColumn colUser4;
        private GridColumn colUser5;
        private GridColumn colNotes;
        private RepositoryItemMemoExEdit repositoryItemMemoExEditNotes;
        private GridColumn colModified;
        private GridColumn colFileSize;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxEncrypted;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxCompleted;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private BarButtonItem ButtonSetPassword;
        private BackgroundWorker backgroundWorker1;
        private LayoutControlGroup layoutControlGroup1;
        private CheckEdit checkEditImport;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlGroup Notes;
        private EmptySpaceItem emptySpaceItem2;
        private EmptySpaceItem emptySpaceItem1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormImport));
            layoutControl1 = new LayoutControl();
            labelApplyInstructions = new LabelControl();
            lookUpEditTypist = new LookUpEdit();
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            colImport = new GridColumn();
            repositoryItemCheckEdit = new RepositoryItemCheckEdit();
            colFileName = new GridColumn();
            colCompleted = new GridColumn();
            repositoryItemImageComboBoxCompleted = new RepositoryItemImageComboBox();
            imageCollection1 = new DevExpress.Utils.ImageCollection(components);
            colEncrypted = new GridColumn();
            repositoryItemImageComboBoxEncrypted = new RepositoryItemImageComboBox();
            colRemoveAfterImport = new GridColumn();
            colPriority = new GridColumn();
            repositoryItemImageComboBoxPriority = new RepositoryItemImageComboBox();
            colConfidential = new GridColumn();
            colAuthorId = new GridColumn();
            repositoryItemLookUpEditAuthor = new RepositoryItemLookUpEdit();
            colJobType = new GridColumn();
            repositoryItemLookUpEditJobtype = new RepositoryItemLookUpEdit();
            colDepartment = new GridColumn();
            repositoryItemLookUpEditDepartment = new RepositoryItemLookUpEdit();
            colTypist = new GridColumn();
            repositoryItemLookUpEditTypist = new RepositoryItemLookUpEdit();
            colUser1 = new GridColumn();
            repositoryItemTextEditUserFields = new RepositoryItemTextEdit();
            colUser2 = new GridColumn();
            colUser3 = new GridColumn();
            colUser4 = new GridColumn();
            colUser5 = new GridColumn();
            colNotes = new GridColumn();
            repositoryItemMemoExEditNotes = new RepositoryItemMemoExEdit();
            colModified = new GridColumn();
            colFileSize = new GridColumn();
            lookUpEditJobtype = new LookUpEdit();
            lookUpEditDepartment = new LookUpEdit();
            ButtonApplyToSelected = new SimpleButton();
            imageComboBoxEditPriority = new ImageComboBoxEdit();
            textEditUser5 = new TextEdit();
            checkEditImport = new CheckEdit();
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            ButtonAddFiles = new BarButtonItem();
            ButtonPlay = new BarButtonItem();
            ButtonStop = new BarButtonItem();
            ButtonSetPassword = new BarButtonItem();
            ButtonImport = new BarButtonItem();
            bar2 = new Bar();
            barSubItem1 = new BarSubItem();
            ButtonClose = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            textEditUser4 = new TextEdit();
            textEditUser3 = new TextEdit();
            ButtonApplyToAll = new SimpleButton();
            checkEditConfidential = new CheckEdit();
            memoEditNotes = new MemoEdit();
            textEditUser1 = new TextEdit();
            textEditUser2 = new TextEdit();
            lookUpEditAuthor = new LookUpEdit();
            checkEditRemoveFile = new CheckEdit();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItemApplyToAll = new LayoutControlItem();
            layoutControlItemApplyToSelected = new LayoutControlItem();
            layoutControlItemGrid = new LayoutControlItem();
            labelJobsSource = new SimpleLabelItem();
            layoutControlGroup2 = new LayoutControlGroup();
            layoutControlItemDepartment = new LayoutControlItem();
            layoutControlItemJobtype = new LayoutControlItem();
            layoutControlItemTypist = new LayoutControlItem();
            layoutControlItemPriority = new LayoutControlItem();
            layoutControlItemAuthor = new LayoutControlItem();
            layoutControlItemApplyInstructions = new LayoutControlItem();
            layoutControlGroup4 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlItemConfidential = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            layoutControlItemRemoveFile = new LayoutControlItem();
            layoutControlGroup3 = new LayoutControlGroup();
            layoutControlItemUser4 = new LayoutControlItem();
            layoutControlItemUser5 = new LayoutControlItem();
            layoutControlItemUser1 = new LayoutControlItem();
            layoutControlItemUser2 = new LayoutControlItem();
            layoutControlItemUser3 = new LayoutControlItem();
            Notes = new LayoutControlGroup();
            layoutControlItemNotes = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            backgroundWorker1 = new BackgroundWorker();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)lookUpEditTypist.Properties).BeginInit();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            ((ISupportInitialize)repositoryItemCheckEdit).BeginInit();
            ((ISupportInitialize)repositoryItemImageComboBoxCompleted).BeginInit();
            ((ISupportInitialize)imageCollection1).BeginInit();
            ((ISupportInitialize)repositoryItemImageComboBoxEncrypted).BeginInit();
            ((ISupportInitialize)repositoryItemImageComboBoxPriority).BeginInit();
            ((ISupportInitialize)repositoryItemLookUpEditAuthor).BeginInit();
            ((ISupportInitialize)repositoryItemLookUpEditJobtype).BeginInit();
            ((ISupportInitialize)repositoryItemLookUpEditDepartment).BeginInit();
            ((ISupportInitialize)repositoryItemLookUpEditTypist).BeginInit();
            ((ISupportInitialize)repositoryItemTextEditUserFields).BeginInit();
            ((ISupportInitialize)repositoryItemMemoExEditNotes).BeginInit();
            ((ISupportInitialize)lookUpEditJobtype.Properties).BeginInit();
            ((ISupportInitialize)lookUpEditDepartment.Properties).BeginInit();
            ((ISupportInitialize)imageComboBoxEditPriority.Properties).BeginInit();
            ((ISupportInitialize)textEditUser5.Properties).BeginInit();
            ((ISupportInitialize)checkEditImport.Properties).BeginInit();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)textEditUser4.Properties).BeginInit();
            ((ISupportInitialize)textEditUser3.Properties).BeginInit();
            ((ISupportInitialize)checkEditConfidential.Properties).BeginInit();
            ((ISupportInitialize)memoEditNotes.Properties).BeginInit();
            ((ISupportInitialize)textEditUser1.Properties).BeginInit();
            ((ISupportInitialize)textEditUser2.Properties).BeginInit();
            ((ISupportInitialize)lookUpEditAuthor.Properties).BeginInit();
            ((ISupportInitialize)checkEditRemoveFile.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlItemApplyToAll).BeginInit();
            ((ISupportInitialize)layoutControlItemApplyToSelected).BeginInit();
            ((ISupportInitialize)layoutControlItemGrid).BeginInit();
            ((ISupportInitialize)labelJobsSource).BeginInit();
            ((ISupportInitialize)layoutControlGroup2).BeginInit();
            ((ISupportInitialize)layoutControlItemDepartment).BeginInit();
            ((ISupportInitialize)layoutControlItemJobtype).BeginInit();
            ((ISupportInitialize)layoutControlItemTypist).BeginInit();
            ((ISupportInitialize)layoutControlItemPriority).BeginInit();
            ((ISupportInitialize)layoutControlItemAuthor).BeginInit();
            ((ISupportInitialize)layoutControlItemApplyInstructions).BeginInit();
            ((ISupportInitialize)layoutControlGroup4).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)layoutControlItemConfidential).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            ((ISupportInitialize)layoutControlItemRemoveFile).BeginInit();
            ((ISupportInitialize)layoutControlGroup3).BeginInit();
            ((ISupportInitialize)layoutControlItemUser4).BeginInit();
            ((ISupportInitialize)layoutControlItemUser5).BeginInit();
            ((ISupportInitialize)layoutControlItemUser1).BeginInit();
            ((ISupportInitialize)layoutControlItemUser2).BeginInit();
            ((ISupportInitialize)layoutControlItemUser3).BeginInit();
            ((ISupportInitialize)Notes).BeginInit();
            ((ISupportInitialize)layoutControlItemNotes).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomization = false;
            layoutControl1.Controls.Add(labelApplyInstructions);
            layoutControl1.Controls.Add(lookUpEditTypist);
            layoutControl1.Controls.Add(gridControl1);
            layoutControl1.Controls.Add(lookUpEditJobtype);
            layoutControl1.Controls.Add(lookUpEditDepartment);
            layoutControl1.Controls.Add(ButtonApplyToSelected);
            layoutControl1.Controls.Add(imageComboBoxEditPriority);
            layoutControl1.Controls.Add(textEditUser5);
            layoutControl1.Controls.Add(checkEditImport);
            layoutControl1.Controls.Add(textEditUser4);
            layoutControl1.Controls.Add(textEditUser3);
            layoutControl1.Controls.Add(ButtonApplyToAll);
            layoutControl1.Controls.Add(checkEditConfidential);
            layoutControl1.Controls.Add(memoEditNotes);
            layoutControl1.Controls.Add(textEditUser1);
            layoutControl1.Controls.Add(textEditUser2);
            layoutControl1.Controls.Add(lookUpEditAuthor);
            layoutControl1.Controls.Add(checkEditRemoveFile);
            resources.ApplyResources(layoutControl1, "layoutControl1");
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1042, 242, 470, 366);
            layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            layoutControl1.OptionsFocus.MoveFocusDirection = MoveFocusDirection.DownThenAcross;
            layoutControl1.Root = layoutControlGroup1;
            // 
            // labelApplyInstructions
            // 
            resources.ApplyResources(labelApplyInstructions, "labelApplyInstructions");
            labelApplyInstructions.Name = "labelApplyInstructions";
            labelApplyInstructions.StyleController = layoutControl1;
            // 
            // lookUpEditTypist
            // 
            resources.ApplyResources(lookUpEditTypist, "lookUpEditTypist");
            lookUpEditTypist.Name = "lookUpEditTypist";
            lookUpEditTypist.Properties.AutoHeight = (bool)resources.GetObject("lookUpEditTypist.Properties.AutoHeight");
            lookUpEditTypist.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditTypist.Properties.Buttons"))});
            lookUpEditTypist.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(resources.GetString("lookUpEditTypist.Properties.Columns"), resources.GetString("lookUpEditTypist.Properties.Columns1"), (int)resources.GetObject("lookUpEditTypist.Properties.Columns2"), (DevExpress.Utils.FormatType)resources.GetObject("lookUpEditTypist.Properties.Columns3"), resources.GetString("lookUpEditTypist.Properties.Columns4"), (bool)resources.GetObject("lookUpEditTypist.Properties.Columns5"), (DevExpress.Utils.HorzAlignment)resources.GetObject("lookUpEditTypist.Properties.Columns6"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("lookUpEditTypist.Properties.Columns7"))});
            lookUpEditTypist.Properties.DisplayMember = "T_NAME";
            lookUpEditTypist.Properties.NullText = resources.GetString("lookUpEditTypist.Properties.NullText");
            lookUpEditTypist.Properties.ShowFooter = false;
            lookUpEditTypist.Properties.ShowHeader = false;
            lookUpEditTypist.Properties.TextEditStyle = TextEditStyles.Standard;
            lookUpEditTypist.Properties.ValueMember = "T_ID";
            lookUpEditTypist.StyleController = layoutControl1;
            // 
            // gridControl1
            // 
            gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip = (DevExpress.Utils.DefaultBoolean)resources.GetObject("gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip");
            gridControl1.EmbeddedNavigator.Anchor = (AnchorStyles)resources.GetObject("gridControl1.EmbeddedNavigator.Anchor");
            gridControl1.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout)resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout");
            gridControl1.EmbeddedNavigator.ImeMode = (ImeMode)resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode");
            gridControl1.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation)resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation");
            gridControl1.EmbeddedNavigator.ToolTipIconType = (DevExpress.Utils.ToolTipIconType)resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType");
            resources.ApplyResources(gridControl1, "gridControl1");
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
                repositoryItemCheckEdit,
                repositoryItemImageComboBoxPriority,
                repositoryItemLookUpEditAuthor,
                repositoryItemLookUpEditJobtype,
                repositoryItemLookUpEditDepartment,
                repositoryItemLookUpEditTypist,
                repositoryItemTextEditUserFields,
                repositoryItemMemoExEditNotes,
                repositoryItemImageComboBoxEncrypted,
                repositoryItemImageComboBoxCompleted});
            gridControl1.TabStop = false;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridView1});
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new GridColumn[] {
                colImport,
                colFileName,
                colCompleted,
                colEncrypted,
                colRemoveAfterImport,
                colPriority,
                colConfidential,
                colAuthorId,
                colJobType,
                colDepartment,
                colTypist,
                colUser1,
                colUser2,
                colUser3,
                colUser4,
                colUser5,
                colNotes,
                colModified,
                colFileSize});
            gridView1.GridControl = gridControl1;
            gridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            gridView1.Images = imageCollection1;
            gridView1.Name = "gridView1";
            gridView1.OptionsCustomization.AllowColumnMoving = false;
            gridView1.OptionsCustomization.AllowFilter = false;
            gridView1.OptionsMenu.EnableColumnMenu = false;
            gridView1.OptionsMenu.EnableFooterMenu = false;
            gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(gridView1_SelectionChanged);
            gridView1.KeyDown += new KeyEventHandler(gridView1_KeyDown);
            // 
            // colImport
            // 
            resources.ApplyResources(colImport, "colImport");
            colImport.ColumnEdit = repositoryItemCheckEdit;
            colImport.FieldName = "ImportFile";
            colImport.MinWidth = 42;
            colImport.Name = "colImport";
            // 
            // repositoryItemCheckEdit
            // 
            resources.ApplyResources(repositoryItemCheckEdit, "repositoryItemCheckEdit");
            repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            // 
            // colFileName
            // 
            resources.ApplyResources(colFileName, "colFileName");
            colFileName.FieldName = "FileName";
            colFileName.MinWidth = 80;
            colFileName.Name = "colFileName";
            colFileName.OptionsColumn.AllowEdit = false;
            colFileName.OptionsColumn.AllowFocus = false;
            colFileName.OptionsColumn.ReadOnly = true;
            // 
            // colCompleted
            // 
            resources.ApplyResources(colCompleted, "colCompleted");
            colCompleted.ColumnEdit = repositoryItemImageComboBoxCompleted;
            colCompleted.FieldName = "Completed";
            colCompleted.MinWidth = 26;
            colCompleted.Name = "colCompleted";
            colCompleted.OptionsColumn.AllowEdit = false;
            colCompleted.OptionsColumn.AllowFocus = false;
            colCompleted.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemImageComboBoxCompleted
            // 
            resources.ApplyResources(repositoryItemImageComboBoxCompleted, "repositoryItemImageComboBoxCompleted");
            repositoryItemImageComboBoxCompleted.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemImageComboBoxCompleted.Buttons"))});
            repositoryItemImageComboBoxCompleted.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxCompleted.Items"), resources.GetObject("repositoryItemImageComboBoxCompleted.Items1"), (int)resources.GetObject("repositoryItemImageComboBoxCompleted.Items2")),
                new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxCompleted.Items3"), resources.GetObject("repositoryItemImageComboBoxCompleted.Items4"), (int)resources.GetObject("repositoryItemImageComboBoxCompleted.Items5"))});
            repositoryItemImageComboBoxCompleted.Name = "repositoryItemImageComboBoxCompleted";
            repositoryItemImageComboBoxCompleted.SmallImages = imageCollection1;
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            // 
            // colEncrypted
            // 
            resources.ApplyResources(colEncrypted, "colEncrypted");
            colEncrypted.ColumnEdit = repositoryItemImageComboBoxEncrypted;
            colEncrypted.FieldName = "Encrypted";
            colEncrypted.MinWidth = 26;
            colEncrypted.Name = "colEncrypted";
            colEncrypted.OptionsColumn.AllowEdit = false;
            colEncrypted.OptionsColumn.AllowFocus = false;
            colEncrypted.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemImageComboBoxEncrypted
            // 
            resources.ApplyResources(repositoryItemImageComboBoxEncrypted, "repositoryItemImageComboBoxEncrypted");
            repositoryItemImageComboBoxEncrypted.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemImageComboBoxEncrypted.Buttons"))});
            repositoryItemImageComboBoxEncrypted.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxEncrypted.Items"), resources.GetObject("repositoryItemImageComboBoxEncrypted.Items1"), (int)resources.GetObject("repositoryItemImageComboBoxEncrypted.Items2")),
                new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxEncrypted.Items3"), resources.GetObject("repositoryItemImageComboBoxEncrypted.Items4"), (int)resources.GetObject("repositoryItemImageComboBoxEncrypted.Items5"))});
            repositoryItemImageComboBoxEncrypted.Name = "repositoryItemImageComboBoxEncrypted";
            repositoryItemImageComboBoxEncrypted.SmallImages = imageCollection1;
            // 
            // colRemoveAfterImport
            // 
            resources.ApplyResources(colRemoveAfterImport, "colRemoveAfterImport");
            colRemoveAfterImport.ColumnEdit = repositoryItemCheckEdit;
            colRemoveAfterImport.FieldName = "RemoveAfterImport";
            colRemoveAfterImport.MinWidth = 49;
            colRemoveAfterImport.Name = "colRemoveAfterImport";
            // 
            // colPriority
            // 
            resources.ApplyResources(colPriority, "colPriority");
            colPriority.ColumnEdit = repositoryItemImageComboBoxPriority;
            colPriority.FieldName = "Priority";
            colPriority.MinWidth = 44;
            colPriority.Name = "colPriority";
            // 
            // repositoryItemImageComboBoxPriority
            // 
            resources.ApplyResources(repositoryItemImageComboBoxPriority, "repositoryItemImageComboBoxPriority");
            repositoryItemImageComboBoxPriority.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemImageComboBoxPriority.Buttons"))});
            repositoryItemImageComboBoxPriority.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxPriority.Items"), resources.GetObject("repositoryItemImageComboBoxPriority.Items1"), (int)resources.GetObject("repositoryItemImageComboBoxPriority.Items2")),
                new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxPriority.Items3"), resources.GetObject("repositoryItemImageComboBoxPriority.Items4"), (int)resources.GetObject("repositoryItemImageComboBoxPriority.Items5"))});
            repositoryItemImageComboBoxPriority.Name = "repositoryItemImageComboBoxPriority";
            // 
            // colConfidential
            // 
            resources.ApplyResources(colConfidential, "colConfidential");
            colConfidential.ColumnEdit = repositoryItemCheckEdit;
            colConfidential.FieldName = "Confidential";
            colConfidential.MinWidth = 69;
            colConfidential.Name = "colConfidential";
            // 
            // colAuthorId
            // 
            resources.ApplyResources(colAuthorId, "colAuthorId");
            colAuthorId.ColumnEdit = repositoryItemLookUpEditAuthor;
            colAuthorId.FieldName = "AuthorId";
            colAuthorId.MinWidth = 100;
            colAuthorId.Name = "colAuthorId";
            // 
            // repositoryItemLookUpEditAuthor
            // 
            resources.ApplyResources(repositoryItemLookUpEditAuthor, "repositoryItemLookUpEditAuthor");
            repositoryItemLookUpEditAuthor.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemLookUpEditAuthor.Buttons"))});
            repositoryItemLookUpEditAuthor.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditAuthor.Columns"), resources.GetString("repositoryItemLookUpEditAuthor.Columns1"), (int)resources.GetObject("repositoryItemLookUpEditAuthor.Columns2"), (DevExpress.Utils.FormatType)resources.GetObject("repositoryItemLookUpEditAuthor.Columns3"), resources.GetString("repositoryItemLookUpEditAuthor.Columns4"), (bool)resources.GetObject("repositoryItemLookUpEditAuthor.Columns5"), (DevExpress.Utils.HorzAlignment)resources.GetObject("repositoryItemLookUpEditAuthor.Columns6"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("repositoryItemLookUpEditAuthor.Columns7"))});
            repositoryItemLookUpEditAuthor.DisplayMember = "A_NAME";
            repositoryItemLookUpEditAuthor.Name = "repositoryItemLookUpEditAuthor";
            repositoryItemLookUpEditAuthor.ShowFooter = false;
            repositoryItemLookUpEditAuthor.ShowHeader = false;
            repositoryItemLookUpEditAuthor.TextEditStyle = TextEditStyles.Standard;
            repositoryItemLookUpEditAuthor.ValueMember = "A_ID";
            // 
            // colJobType
            // 
            resources.ApplyResources(colJobType, "colJobType");
            colJobType.ColumnEdit = repositoryItemLookUpEditJobtype;
            colJobType.FieldName = "JobtypeId";
            colJobType.MinWidth = 100;
            colJobType.Name = "colJobType";
            // 
            // repositoryItemLookUpEditJobtype
            // 
            resources.ApplyResources(repositoryItemLookUpEditJobtype, "repositoryItemLookUpEditJobtype");
            repositoryItemLookUpEditJobtype.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemLookUpEditJobtype.Buttons"))});
            repositoryItemLookUpEditJobtype.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditJobtype.Columns"), resources.GetString("repositoryItemLookUpEditJobtype.Columns1"), (int)resources.GetObject("repositoryItemLookUpEditJobtype.Columns2"), (DevExpress.Utils.FormatType)resources.GetObject("repositoryItemLookUpEditJobtype.Columns3"), resources.GetString("repositoryItemLookUpEditJobtype.Columns4"), (bool)resources.GetObject("repositoryItemLookUpEditJobtype.Columns5"), (DevExpress.Utils.HorzAlignment)resources.GetObject("repositoryItemLookUpEditJobtype.Columns6"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("repositoryItemLookUpEditJobtype.Columns7"))});
            repositoryItemLookUpEditJobtype.DisplayMember = "JT_DESC";
            repositoryItemLookUpEditJobtype.Name = "repositoryItemLookUpEditJobtype";
            repositoryItemLookUpEditJobtype.ShowFooter = false;
            repositoryItemLookUpEditJobtype.ShowHeader = false;
            repositoryItemLookUpEditJobtype.TextEditStyle = TextEditStyles.Standard;
            repositoryItemLookUpEditJobtype.ValueMember = "JT_ID";
            // 
            // colDepartment
            // 
            resources.ApplyResources(colDepartment, "colDepartment");
            colDepartment.ColumnEdit = repositoryItemLookUpEditDepartment;
            colDepartment.FieldName = "DepartmentId";
            colDepartment.MinWidth = 100;
            colDepartment.Name = "colDepartment";
            // 
            // repositoryItemLookUpEditDepartment
            // 
            resources.ApplyResources(repositoryItemLookUpEditDepartment, "repositoryItemLookUpEditDepartment");
            repositoryItemLookUpEditDepartment.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemLookUpEditDepartment.Buttons"))});
            repositoryItemLookUpEditDepartment.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditDepartment.Columns"), resources.GetString("repositoryItemLookUpEditDepartment.Columns1"), (int)resources.GetObject("repositoryItemLookUpEditDepartment.Columns2"), (DevExpress.Utils.FormatType)resources.GetObject("repositoryItemLookUpEditDepartment.Columns3"), resources.GetString("repositoryItemLookUpEditDepartment.Columns4"), (bool)resources.GetObject("repositoryItemLookUpEditDepartment.Columns5"), (DevExpress.Utils.HorzAlignment)resources.GetObject("repositoryItemLookUpEditDepartment.Columns6"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("repositoryItemLookUpEditDepartment.Columns7"))});
            repositoryItemLookUpEditDepartment.DisplayMember = "D_DESC";
            repositoryItemLookUpEditDepartment.Name = "repositoryItemLookUpEditDepartment";
            repositoryItemLookUpEditDepartment.ShowFooter = false;
            repositoryItemLookUpEditDepartment.ShowHeader = false;
            repositoryItemLookUpEditDepartment.TextEditStyle = TextEditStyles.Standard;
            repositoryItemLookUpEditDepartment.ValueMember = "D_ID";
            // 
            // colTypist
            // 
            resources.ApplyResources(colTypist, "colTypist");
            colTypist.ColumnEdit = repositoryItemLookUpEditTypist;
            colTypist.FieldName = "TypistId";
            colTypist.MinWidth = 100;
            colTypist.Name = "colTypist";
            // 
            // repositoryItemLookUpEditTypist
            // 
            repositoryItemLookUpEditTypist.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(repositoryItemLookUpEditTypist, "repositoryItemLookUpEditTypist");
            repositoryItemLookUpEditTypist.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemLookUpEditTypist.Buttons"))});
            repositoryItemLookUpEditTypist.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditTypist.Columns"), resources.GetString("repositoryItemLookUpEditTypist.Columns1"), (int)resources.GetObject("repositoryItemLookUpEditTypist.Columns2"), (DevExpress.Utils.FormatType)resources.GetObject("repositoryItemLookUpEditTypist.Columns3"), resources.GetString("repositoryItemLookUpEditTypist.Columns4"), (bool)resources.GetObject("repositoryItemLookUpEditTypist.Columns5"), (DevExpress.Utils.HorzAlignment)resources.GetObject("repositoryItemLookUpEditTypist.Columns6"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("repositoryItemLookUpEditTypist.Columns7"))});
            repositoryItemLookUpEditTypist.DisplayMember = "T_NAME";
            repositoryItemLookUpEditTypist.Name = "repositoryItemLookUpEditTypist";
            repositoryItemLookUpEditTypist.ShowFooter = false;
            repositoryItemLookUpEditTypist.ShowHeader = false;
            repositoryItemLookUpEditTypist.TextEditStyle = TextEditStyles.Standard;
            repositoryItemLookUpEditTypist.ValueMember = "T_ID";
            // 
            // colUser1
            // 
            resources.ApplyResources(colUser1, "colUser1");
            colUser1.ColumnEdit = repositoryItemTextEditUserFields;
            colUser1.FieldName = "User1";
            colUser1.Name = "colUser1";
            // 
            // repositoryItemTextEditUserFields
            // 
            resources.ApplyResources(repositoryItemTextEditUserFields, "repositoryItemTextEditUserFields");
            repositoryItemTextEditUserFields.Mask.EditMask = resources.GetString("repositoryItemTextEditUserFields.Mask.EditMask");
            repositoryItemTextEditUserFields.Mask.IgnoreMaskBlank = (bool)resources.GetObject("repositoryItemTextEditUserFields.Mask.IgnoreMaskBlank");
            repositoryItemTextEditUserFields.Mask.SaveLiteral = (bool)resources.GetObject("repositoryItemTextEditUserFields.Mask.SaveLiteral");
            repositoryItemTextEditUserFields.Mask.ShowPlaceHolders = (bool)resources.GetObject("repositoryItemTextEditUserFields.Mask.ShowPlaceHolders");
            repositoryItemTextEditUserFields.MaxLength = 254;
            repositoryItemTextEditUserFields.Name = "repositoryItemTextEditUserFields";
            // 
            // colUser2
            // 
            resources.ApplyResources(colUser2, "colUser2");
            colUser2.ColumnEdit = repositoryItemTextEditUserFields;
            colUser2.FieldName = "User2";
            colUser2.Name = "colUser2";
            // 
            // colUser3
            // 
            resources.ApplyResources(colUser3, "colUser3");
            colUser3.ColumnEdit = repositoryItemTextEditUserFields;
            colUser3.FieldName = "User3";
            colUser3.Name = "colUser3";
            // 
            // colUser4
            // 
            resources.ApplyResources(colUser4, "colUser4");
            colUser4.ColumnEdit = repositoryItemTextEditUserFields;
            colUser4.FieldName = "User4";
            colUser4.Name = "colUser4";
            // 
            // colUser5
            // 
            resources.ApplyResources(colUser5, "colUser5");
            colUser5.ColumnEdit = repositoryItemTextEditUserFields;
            colUser5.FieldName = "User5";
            colUser5.Name = "colUser5";
            // 
            // colNotes
            // 
            resources.ApplyResources(colNotes, "colNotes");
            colNotes.ColumnEdit = repositoryItemMemoExEditNotes;
            colNotes.FieldName = "Notes";
            colNotes.Name = "colNotes";
            // 
            // repositoryItemMemoExEditNotes
            // 
            resources.ApplyResources(repositoryItemMemoExEditNotes, "repositoryItemMemoExEditNotes");
            repositoryItemMemoExEditNotes.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemMemoExEditNotes.Buttons"))});
            repositoryItemMemoExEditNotes.MaxLength = 256;
            repositoryItemMemoExEditNotes.Name = "repositoryItemMemoExEditNotes";
            // 
            // colModified
            // 
            resources.ApplyResources(colModified, "colModified");
            colModified.DisplayFormat.FormatString = "g";
            colModified.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colModified.FieldName = "ModifiedDate";
            colModified.Name = "colModified";
            colModified.OptionsColumn.AllowEdit = false;
            colModified.OptionsColumn.AllowFocus = false;
            colModified.OptionsColumn.ReadOnly = true;
            // 
            // colFileSize
            // 
            resources.ApplyResources(colFileSize, "colFileSize");
            colFileSize.DisplayFormat.FormatString = "###,##0 KB";
            colFileSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colFileSize.FieldName = "FileSize";
            colFileSize.Name = "colFileSize";
            colFileSize.OptionsColumn.AllowEdit = false;
            colFileSize.OptionsColumn.AllowFocus = false;
            colFileSize.OptionsColumn.ReadOnly = true;
            // 
            // lookUpEditJobtype
            // 
            resources.ApplyResources(lookUpEditJobtype, "lookUpEditJobtype");
            lookUpEditJobtype.Name = "lookUpEditJobtype";
            lookUpEditJobtype.Properties.AutoHeight = (bool)resources.GetObject("lookUpEditJobtype.Properties.AutoHeight");
            lookUpEditJobtype.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditJobtype.Properties.Buttons"))});
            lookUpEditJobtype.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(resources.GetString("lookUpEditJobtype.Properties.Columns"), resources.GetString("lookUpEditJobtype.Properties.Columns1"), (int)resources.GetObject("lookUpEditJobtype.Properties.Columns2"), (DevExpress.Utils.FormatType)resources.GetObject("lookUpEditJobtype.Properties.Columns3"), resources.GetString("lookUpEditJobtype.Properties.Columns4"), (bool)resources.GetObject("lookUpEditJobtype.Properties.Columns5"), (DevExpress.Utils.HorzAlignment)resources.GetObject("lookUpEditJobtype.Properties.Columns6"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("lookUpEditJobtype.Properties.Columns7"))});
            lookUpEditJobtype.Properties.DisplayMember = "JT_DESC";
            lookUpEditJobtype.Properties.NullText = resources.GetString("lookUpEditJobtype.Properties.NullText");
            lookUpEditJobtype.Properties.ShowFooter = false;
            lookUpEditJobtype.Properties.ShowHeader = false;
            lookUpEditJobtype.Properties.TextEditStyle = TextEditStyles.Standard;
            lookUpEditJobtype.Properties.ValueMember = "JT_ID";
            lookUpEditJobtype.StyleController = layoutControl1;
            lookUpEditJobtype.EditValueChanged += new System.EventHandler(lookUpEditJobtype_EditValueChanged);
            // 
            // lookUpEditDepartment
            // 
            resources.ApplyResources(lookUpEditDepartment, "lookUpEditDepartment");
            lookUpEditDepartment.Name = "lookUpEditDepartment";
            lookUpEditDepartment.Properties.AutoHeight = (bool)resources.GetObject("lookUpEditDepartment.Properties.AutoHeight");
            lookUpEditDepartment.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditDepartment.Properties.Buttons"))});
            lookUpEditDepartment.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(resources.GetString("lookUpEditDepartment.Properties.Columns"), resources.GetString("lookUpEditDepartment.Properties.Columns1"), (int)resources.GetObject("lookUpEditDepartment.Properties.Columns2"), (DevExpress.Utils.FormatType)resources.GetObject("lookUpEditDepartment.Properties.Columns3"), resources.GetString("lookUpEditDepartment.Properties.Columns4"), (bool)resources.GetObject("lookUpEditDepartment.Properties.Columns5"), (DevExpress.Utils.HorzAlignment)resources.GetObject("lookUpEditDepartment.Properties.Columns6"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("lookUpEditDepartment.Properties.Columns7"))});
            lookUpEditDepartment.Properties.DisplayMember = "D_DESC";
            lookUpEditDepartment.Properties.NullText = resources.GetString("lookUpEditDepartment.Properties.NullText");
            lookUpEditDepartment.Properties.ShowFooter = false;
            lookUpEditDepartment.Properties.ShowHeader = false;
            lookUpEditDepartment.Properties.TextEditStyle = TextEditStyles.Standard;
            lookUpEditDepartment.Properties.ValueMember = "D_ID";
            lookUpEditDepartment.StyleController = layoutControl1;
            // 
            // ButtonApplyToSelected
            // 
            resources.ApplyResources(ButtonApplyToSelected, "ButtonApplyToSelected");
            ButtonApplyToSelected.Name = "ButtonApplyToSelected";
            ButtonApplyToSelected.StyleController = layoutControl1;
            ButtonApplyToSelected.Click += new System.EventHandler(ButtonApply_Click);
            // 
            // imageComboBoxEditPriority
            // 
            resources.ApplyResources(imageComboBoxEditPriority, "imageComboBoxEditPriority");
            imageComboBoxEditPriority.Name = "imageComboBoxEditPriority";
            imageComboBoxEditPriority.Properties.AutoHeight = (bool)resources.GetObject("imageComboBoxEditPriority.Properties.AutoHeight");
            imageComboBoxEditPriority.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("imageComboBoxEditPriority.Properties.Buttons"))});
            imageComboBoxEditPriority.Properties.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem(resources.GetString("imageComboBoxEditPriority.Properties.Items"), resources.GetObject("imageComboBoxEditPriority.Properties.Items1"), (int)resources.GetObject("imageComboBoxEditPriority.Properties.Items2")),
                new ImageComboBoxItem(resources.GetString("imageComboBoxEditPriority.Properties.Items3"), resources.GetObject("imageComboBoxEditPriority.Properties.Items4"), (int)resources.GetObject("imageComboBoxEditPriority.Properties.Items5")),
                new ImageComboBoxItem(resources.GetString("imageComboBoxEditPriority.Properties.Items6"), resources.GetObject("imageComboBoxEditPriority.Properties.Items7"), (int)resources.GetObject("imageComboBoxEditPriority.Properties.Items8"))});
            imageComboBoxEditPriority.StyleController = layoutControl1;
            // 
            // textEditUser5
            // 
            resources.ApplyResources(textEditUser5, "textEditUser5");
            textEditUser5.Name = "textEditUser5";
            textEditUser5.Properties.AutoHeight = (bool)resources.GetObject("textEditUser5.Properties.AutoHeight");
            textEditUser5.Properties.Mask.EditMask = resources.GetString("textEditUser5.Properties.Mask.EditMask");
            textEditUser5.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("textEditUser5.Properties.Mask.IgnoreMaskBlank");
            textEditUser5.Properties.Mask.SaveLiteral = (bool)resources.GetObject("textEditUser5.Properties.Mask.SaveLiteral");
            textEditUser5.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("textEditUser5.Properties.Mask.ShowPlaceHolders");
            textEditUser5.Properties.MaxLength = 254;
            textEditUser5.StyleController = layoutControl1;
            // 
            // checkEditImport
            // 
            resources.ApplyResources(checkEditImport, "checkEditImport");
            checkEditImport.MenuManager = barManager1;
            checkEditImport.Name = "checkEditImport";
            checkEditImport.Properties.Caption = resources.GetString("checkEditImport.Properties.Caption");
            checkEditImport.StyleController = layoutControl1;
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new Bar[] {
                bar1,
                bar2});
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] {
                ButtonAddFiles,
                ButtonPlay,
                ButtonStop,
                ButtonImport,
                barSubItem1,
                ButtonClose,
                ButtonSetPassword});
            barManager1.MainMenu = bar2;
            barManager1.MaxItemId = 8;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.CanDockStyle = BarCanDockStyle.Top;
            bar1.DockCol = 0;
            bar1.DockRow = 1;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(ButtonAddFiles),
                new LinkPersistInfo(ButtonPlay),
                new LinkPersistInfo(ButtonStop),
                new LinkPersistInfo(ButtonSetPassword),
                new LinkPersistInfo(ButtonImport)});
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar1, "bar1");
            // 
            // ButtonAddFiles
            // 
            resources.ApplyResources(ButtonAddFiles, "ButtonAddFiles");
            ButtonAddFiles.Id = 0;
            ButtonAddFiles.ImageOptions.Image = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Resources.folder;
            ButtonAddFiles.Name = "ButtonAddFiles";
            ButtonAddFiles.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            ButtonAddFiles.ItemClick += new ItemClickEventHandler(ButtonAddFiles_ItemClick);
            // 
            // ButtonPlay
            // 
            resources.ApplyResources(ButtonPlay, "ButtonPlay");
            ButtonPlay.Enabled = false;
            ButtonPlay.Id = 1;
            ButtonPlay.ImageOptions.Image = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Resources.media_play;
            ButtonPlay.Name = "ButtonPlay";
            ButtonPlay.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            ButtonPlay.ItemClick += new ItemClickEventHandler(ButtonPlay_ItemClick);
            // 
            // ButtonStop
            // 
            resources.ApplyResources(ButtonStop, "ButtonStop");
            ButtonStop.Id = 2;
            ButtonStop.ImageOptions.Image = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Resources.media_stop;
            ButtonStop.Name = "ButtonStop";
            ButtonStop.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            ButtonStop.ItemClick += new ItemClickEventHandler(ButtonStop_ItemClick);
            // 
            // ButtonSetPassword
            // 
            resources.ApplyResources(ButtonSetPassword, "ButtonSetPassword");
            ButtonSetPassword.Id = 6;
            ButtonSetPassword.ImageOptions.Image = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Resources.SecuredJob_Unlock_Gold;
            ButtonSetPassword.Name = "ButtonSetPassword";
            ButtonSetPassword.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            ButtonSetPassword.ItemClick += new ItemClickEventHandler(ButtonSetPassword_ItemClick);
            // 
            // ButtonImport
            // 
            resources.ApplyResources(ButtonImport, "ButtonImport");
            ButtonImport.Id = 3;
            ButtonImport.ImageOptions.Image = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Resources.import1;
            ButtonImport.Name = "ButtonImport";
            ButtonImport.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            ButtonImport.ItemClick += new ItemClickEventHandler(ButtonImport_ItemClick);
            // 
            // bar2
            // 
            bar2.BarName = "Main menu";
            bar2.CanDockStyle = BarCanDockStyle.Top;
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Top;
            bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barSubItem1)});
            bar2.OptionsBar.AllowQuickCustomization = false;
            bar2.OptionsBar.MultiLine = true;
            bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(barSubItem1, "barSubItem1");
            barSubItem1.Id = 4;
            barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(ButtonClose)});
            barSubItem1.Name = "barSubItem1";
            // 
            // ButtonClose
            // 
            resources.ApplyResources(ButtonClose, "ButtonClose");
            ButtonClose.Id = 5;
            ButtonClose.ImageOptions.Image = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Resources.Exit;
            ButtonClose.Name = "ButtonClose";
            ButtonClose.ItemClick += new ItemClickEventHandler(ButtonClose_ItemClick);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = barManager1;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = barManager1;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = barManager1;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = barManager1;
            // 
            // textEditUser4
            // 
            resources.ApplyResources(textEditUser4, "textEditUser4");
            textEditUser4.Name = "textEditUser4";
            textEditUser4.Properties.AutoHeight = (bool)resources.GetObject("textEditUser4.Properties.AutoHeight");
            textEditUser4.Properties.Mask.EditMask = resources.GetString("textEditUser4.Properties.Mask.EditMask");
            textEditUser4.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("textEditUser4.Properties.Mask.IgnoreMaskBlank");
            textEditUser4.Properties.Mask.SaveLiteral = (bool)resources.GetObject("textEditUser4.Properties.Mask.SaveLiteral");
            textEditUser4.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("textEditUser4.Properties.Mask.ShowPlaceHolders");
            textEditUser4.Properties.MaxLength = 254;
            textEditUser4.StyleController = layoutControl1;
            // 
            // textEditUser3
            // 
            resources.ApplyResources(textEditUser3, "textEditUser3");
            textEditUser3.Name = "textEditUser3";
            textEditUser3.Properties.AutoHeight = (bool)resources.GetObject("textEditUser3.Properties.AutoHeight");
            textEditUser3.Properties.Mask.EditMask = resources.GetString("textEditUser3.Properties.Mask.EditMask");
            textEditUser3.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("textEditUser3.Properties.Mask.IgnoreMaskBlank");
            textEditUser3.Properties.Mask.SaveLiteral = (bool)resources.GetObject("textEditUser3.Properties.Mask.SaveLiteral");
            textEditUser3.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("textEditUser3.Properties.Mask.ShowPlaceHolders");
            textEditUser3.Properties.MaxLength = 254;
            textEditUser3.StyleController = layoutControl1;
            // 
            // ButtonApplyToAll
            // 
            resources.ApplyResources(ButtonApplyToAll, "ButtonApplyToAll");
            ButtonApplyToAll.Name = "ButtonApplyToAll";
            ButtonApplyToAll.StyleController = layoutControl1;
            ButtonApplyToAll.Click += new System.EventHandler(ButtonApply_Click);
            // 
            // checkEditConfidential
            // 
            resources.ApplyResources(checkEditConfidential, "checkEditConfidential");
            checkEditConfidential.MenuManager = barManager1;
            checkEditConfidential.Name = "checkEditConfidential";
            checkEditConfidential.Properties.AutoHeight = (bool)resources.GetObject("checkEditConfidential.Properties.AutoHeight");
            checkEditConfidential.Properties.Caption = resources.GetString("checkEditConfidential.Properties.Caption");
            checkEditConfidential.Properties.GlyphAlignment = (DevExpress.Utils.HorzAlignment)resources.GetObject("checkEditConfidential.Properties.GlyphAlignment");
            checkEditConfidential.StyleController = layoutControl1;
            // 
            // memoEditNotes
            // 
            resources.ApplyResources(memoEditNotes, "memoEditNotes");
            memoEditNotes.Name = "memoEditNotes";
            memoEditNotes.Properties.MaxLength = 254;
            memoEditNotes.StyleController = layoutControl1;
            // 
            // textEditUser1
            // 
            resources.ApplyResources(textEditUser1, "textEditUser1");
            textEditUser1.Name = "textEditUser1";
            textEditUser1.Properties.AutoHeight = (bool)resources.GetObject("textEditUser1.Properties.AutoHeight");
            textEditUser1.Properties.Mask.EditMask = resources.GetString("textEditUser1.Properties.Mask.EditMask");
            textEditUser1.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("textEditUser1.Properties.Mask.IgnoreMaskBlank");
            textEditUser1.Properties.Mask.SaveLiteral = (bool)resources.GetObject("textEditUser1.Properties.Mask.SaveLiteral");
            textEditUser1.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("textEditUser1.Properties.Mask.ShowPlaceHolders");
            textEditUser1.Properties.MaxLength = 254;
            textEditUser1.StyleController = layoutControl1;
            // 
            // textEditUser2
            // 
            resources.ApplyResources(textEditUser2, "textEditUser2");
            textEditUser2.Name = "textEditUser2";
            textEditUser2.Properties.AutoHeight = (bool)resources.GetObject("textEditUser2.Properties.AutoHeight");
            textEditUser2.Properties.Mask.EditMask = resources.GetString("textEditUser2.Properties.Mask.EditMask");
            textEditUser2.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("textEditUser2.Properties.Mask.IgnoreMaskBlank");
            textEditUser2.Properties.Mask.SaveLiteral = (bool)resources.GetObject("textEditUser2.Properties.Mask.SaveLiteral");
            textEditUser2.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("textEditUser2.Properties.Mask.ShowPlaceHolders");
            textEditUser2.Properties.MaxLength = 254;
            textEditUser2.StyleController = layoutControl1;
            // 
            // lookUpEditAuthor
            // 
            resources.ApplyResources(lookUpEditAuthor, "lookUpEditAuthor");
            lookUpEditAuthor.Name = "lookUpEditAuthor";
            lookUpEditAuthor.Properties.AutoHeight = (bool)resources.GetObject("lookUpEditAuthor.Properties.AutoHeight");
            lookUpEditAuthor.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditAuthor.Properties.Buttons"))});
            lookUpEditAuthor.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(resources.GetString("lookUpEditAuthor.Properties.Columns"), resources.GetString("lookUpEditAuthor.Properties.Columns1"), (int)resources.GetObject("lookUpEditAuthor.Properties.Columns2"), (DevExpress.Utils.FormatType)resources.GetObject("lookUpEditAuthor.Properties.Columns3"), resources.GetString("lookUpEditAuthor.Properties.Columns4"), (bool)resources.GetObject("lookUpEditAuthor.Properties.Columns5"), (DevExpress.Utils.HorzAlignment)resources.GetObject("lookUpEditAuthor.Properties.Columns6"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("lookUpEditAuthor.Properties.Columns7"))});
            lookUpEditAuthor.Properties.DisplayMember = "A_NAME";
            lookUpEditAuthor.Properties.NullText = resources.GetString("lookUpEditAuthor.Properties.NullText");
            lookUpEditAuthor.Properties.ShowFooter = false;
            lookUpEditAuthor.Properties.ShowHeader = false;
            lookUpEditAuthor.Properties.TextEditStyle = TextEditStyles.Standard;
            lookUpEditAuthor.Properties.ValueMember = "A_ID";
            lookUpEditAuthor.StyleController = layoutControl1;
            lookUpEditAuthor.EditValueChanged += new System.EventHandler(lookUpEditAuthor_EditValueChanged);
            // 
            // checkEditRemoveFile
            // 
            resources.ApplyResources(checkEditRemoveFile, "checkEditRemoveFile");
            checkEditRemoveFile.Name = "checkEditRemoveFile";
            checkEditRemoveFile.Properties.AutoHeight = (bool)resources.GetObject("checkEditRemoveFile.Properties.AutoHeight");
            checkEditRemoveFile.Properties.Caption = resources.GetString("checkEditRemoveFile.Properties.Caption");
            checkEditRemoveFile.Properties.GlyphAlignment = (DevExpress.Utils.HorzAlignment)resources.GetObject("checkEditRemoveFile.Properties.GlyphAlignment");
            checkEditRemoveFile.StyleController = layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemApplyToAll,
                layoutControlItemApplyToSelected,
                layoutControlItemGrid,
                labelJobsSource,
                layoutControlGroup2,
                layoutControlItemApplyInstructions,
                layoutControlGroup4,
                layoutControlGroup3,
                Notes,
                emptySpaceItem1});
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new Size(937, 469);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemApplyToAll
            // 
            layoutControlItemApplyToAll.Control = ButtonApplyToAll;
            resources.ApplyResources(layoutControlItemApplyToAll, "layoutControlItemApplyToAll");
            layoutControlItemApplyToAll.Location = new Point(752, 416);
            layoutControlItemApplyToAll.MaxSize = new Size(165, 33);
            layoutControlItemApplyToAll.MinSize = new Size(165, 33);
            layoutControlItemApplyToAll.Name = "layoutControlItemApplyToAll";
            layoutControlItemApplyToAll.Size = new Size(165, 33);
            layoutControlItemApplyToAll.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemApplyToAll.TextSize = new Size(0, 0);
            layoutControlItemApplyToAll.TextVisible = false;
            // 
            // layoutControlItemApplyToSelected
            // 
            layoutControlItemApplyToSelected.Control = ButtonApplyToSelected;
            resources.ApplyResources(layoutControlItemApplyToSelected, "layoutControlItemApplyToSelected");
            layoutControlItemApplyToSelected.Location = new Point(547, 416);
            layoutControlItemApplyToSelected.MaxSize = new Size(205, 33);
            layoutControlItemApplyToSelected.MinSize = new Size(205, 33);
            layoutControlItemApplyToSelected.Name = "layoutControlItemApplyToSelected";
            layoutControlItemApplyToSelected.Size = new Size(205, 33);
            layoutControlItemApplyToSelected.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemApplyToSelected.TextSize = new Size(0, 0);
            layoutControlItemApplyToSelected.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            layoutControlItemGrid.Control = gridControl1;
            resources.ApplyResources(layoutControlItemGrid, "layoutControlItemGrid");
            layoutControlItemGrid.Location = new Point(0, 17);
            layoutControlItemGrid.Name = "layoutControlItemGrid";
            layoutControlItemGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 3, 5, 5);
            layoutControlItemGrid.Size = new Size(917, 218);
            layoutControlItemGrid.TextSize = new Size(0, 0);
            layoutControlItemGrid.TextVisible = false;
            // 
            // labelJobsSource
            // 
            labelJobsSource.AllowHotTrack = false;
            labelJobsSource.AppearanceItemCaption.Font = (Font)resources.GetObject("labelJobsSource.AppearanceItemCaption.Font");
            labelJobsSource.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(labelJobsSource, "labelJobsSource");
            labelJobsSource.Location = new Point(0, 0);
            labelJobsSource.Name = "labelJobsSource";
            labelJobsSource.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 2, 2);
            labelJobsSource.Size = new Size(917, 17);
            labelJobsSource.TextSize = new Size(3, 13);
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(layoutControlGroup2, "layoutControlGroup2");
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemDepartment,
                layoutControlItemJobtype,
                layoutControlItemTypist,
                layoutControlItemPriority,
                layoutControlItemAuthor});
            layoutControlGroup2.Location = new Point(0, 269);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            layoutControlGroup2.Size = new Size(260, 147);
            // 
            // layoutControlItemDepartment
            // 
            layoutControlItemDepartment.Control = lookUpEditDepartment;
            resources.ApplyResources(layoutControlItemDepartment, "layoutControlItemDepartment");
            layoutControlItemDepartment.Location = new Point(0, 21);
            layoutControlItemDepartment.MaxSize = new Size(0, 21);
            layoutControlItemDepartment.MinSize = new Size(100, 21);
            layoutControlItemDepartment.Name = "layoutControlItemDepartment";
            layoutControlItemDepartment.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 0, 0);
            layoutControlItemDepartment.Size = new Size(236, 21);
            layoutControlItemDepartment.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemDepartment.TextSize = new Size(57, 13);
            // 
            // layoutControlItemJobtype
            // 
            layoutControlItemJobtype.Control = lookUpEditJobtype;
            resources.ApplyResources(layoutControlItemJobtype, "layoutControlItemJobtype");
            layoutControlItemJobtype.Location = new Point(0, 42);
            layoutControlItemJobtype.MaxSize = new Size(0, 21);
            layoutControlItemJobtype.MinSize = new Size(100, 21);
            layoutControlItemJobtype.Name = "layoutControlItemJobtype";
            layoutControlItemJobtype.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 0, 0);
            layoutControlItemJobtype.Size = new Size(236, 21);
            layoutControlItemJobtype.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemJobtype.TextSize = new Size(57, 13);
            // 
            // layoutControlItemTypist
            // 
            layoutControlItemTypist.Control = lookUpEditTypist;
            resources.ApplyResources(layoutControlItemTypist, "layoutControlItemTypist");
            layoutControlItemTypist.Location = new Point(0, 63);
            layoutControlItemTypist.MaxSize = new Size(0, 21);
            layoutControlItemTypist.MinSize = new Size(100, 21);
            layoutControlItemTypist.Name = "layoutControlItemTypist";
            layoutControlItemTypist.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 0, 0);
            layoutControlItemTypist.Size = new Size(236, 21);
            layoutControlItemTypist.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemTypist.TextSize = new Size(57, 13);
            // 
            // layoutControlItemPriority
            // 
            layoutControlItemPriority.Control = imageComboBoxEditPriority;
            resources.ApplyResources(layoutControlItemPriority, "layoutControlItemPriority");
            layoutControlItemPriority.Location = new Point(0, 84);
            layoutControlItemPriority.MaxSize = new Size(0, 21);
            layoutControlItemPriority.MinSize = new Size(100, 21);
            layoutControlItemPriority.Name = "layoutControlItemPriority";
            layoutControlItemPriority.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 0, 2);
            layoutControlItemPriority.Size = new Size(236, 21);
            layoutControlItemPriority.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemPriority.TextSize = new Size(57, 13);
            // 
            // layoutControlItemAuthor
            // 
            layoutControlItemAuthor.Control = lookUpEditAuthor;
            resources.ApplyResources(layoutControlItemAuthor, "layoutControlItemAuthor");
            layoutControlItemAuthor.FillControlToClientArea = false;
            layoutControlItemAuthor.Location = new Point(0, 0);
            layoutControlItemAuthor.MaxSize = new Size(0, 21);
            layoutControlItemAuthor.MinSize = new Size(100, 21);
            layoutControlItemAuthor.Name = "layoutControlItemAuthor";
            layoutControlItemAuthor.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 0, 0);
            layoutControlItemAuthor.Size = new Size(236, 21);
            layoutControlItemAuthor.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemAuthor.TextSize = new Size(57, 13);
            // 
            // layoutControlItemApplyInstructions
            // 
            layoutControlItemApplyInstructions.Control = labelApplyInstructions;
            resources.ApplyResources(layoutControlItemApplyInstructions, "layoutControlItemApplyInstructions");
            layoutControlItemApplyInstructions.Location = new Point(0, 235);
            layoutControlItemApplyInstructions.MaxSize = new Size(832, 34);
            layoutControlItemApplyInstructions.MinSize = new Size(832, 34);
            layoutControlItemApplyInstructions.Name = "layoutControlItemApplyInstructions";
            layoutControlItemApplyInstructions.Size = new Size(917, 34);
            layoutControlItemApplyInstructions.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemApplyInstructions.TextSize = new Size(0, 0);
            layoutControlItemApplyInstructions.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            resources.ApplyResources(layoutControlGroup4, "layoutControlGroup4");
            layoutControlGroup4.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItem1,
                layoutControlItemConfidential,
                emptySpaceItem2,
                layoutControlItemRemoveFile});
            layoutControlGroup4.Location = new Point(732, 269);
            layoutControlGroup4.Name = "layoutControlGroup4";
            layoutControlGroup4.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            layoutControlGroup4.Size = new Size(185, 147);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = checkEditImport;
            resources.ApplyResources(layoutControlItem1, "layoutControlItem1");
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(161, 23);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemConfidential
            // 
            layoutControlItemConfidential.Control = checkEditConfidential;
            resources.ApplyResources(layoutControlItemConfidential, "layoutControlItemConfidential");
            layoutControlItemConfidential.Location = new Point(0, 42);
            layoutControlItemConfidential.Name = "layoutControlItemConfidential";
            layoutControlItemConfidential.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            layoutControlItemConfidential.Size = new Size(161, 19);
            layoutControlItemConfidential.TextSize = new Size(0, 0);
            layoutControlItemConfidential.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem2, "emptySpaceItem2");
            emptySpaceItem2.Location = new Point(0, 61);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(161, 44);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // layoutControlItemRemoveFile
            // 
            layoutControlItemRemoveFile.Control = checkEditRemoveFile;
            resources.ApplyResources(layoutControlItemRemoveFile, "layoutControlItemRemoveFile");
            layoutControlItemRemoveFile.Location = new Point(0, 23);
            layoutControlItemRemoveFile.Name = "layoutControlItemRemoveFile";
            layoutControlItemRemoveFile.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            layoutControlItemRemoveFile.Size = new Size(161, 19);
            layoutControlItemRemoveFile.TextSize = new Size(0, 0);
            layoutControlItemRemoveFile.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(layoutControlGroup3, "layoutControlGroup3");
            layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemUser4,
                layoutControlItemUser5,
                layoutControlItemUser1,
                layoutControlItemUser2,
                layoutControlItemUser3});
            layoutControlGroup3.Location = new Point(260, 269);
            layoutControlGroup3.Name = "layoutControlGroup3";
            layoutControlGroup3.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            layoutControlGroup3.Size = new Size(240, 147);
            // 
            // layoutControlItemUser4
            // 
            layoutControlItemUser4.Control = textEditUser4;
            resources.ApplyResources(layoutControlItemUser4, "layoutControlItemUser4");
            layoutControlItemUser4.Location = new Point(0, 63);
            layoutControlItemUser4.MaxSize = new Size(0, 21);
            layoutControlItemUser4.MinSize = new Size(100, 21);
            layoutControlItemUser4.Name = "layoutControlItemUser4";
            layoutControlItemUser4.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 0, 0);
            layoutControlItemUser4.Size = new Size(216, 21);
            layoutControlItemUser4.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemUser4.TextSize = new Size(45, 13);
            // 
            // layoutControlItemUser5
            // 
            layoutControlItemUser5.Control = textEditUser5;
            resources.ApplyResources(layoutControlItemUser5, "layoutControlItemUser5");
            layoutControlItemUser5.Location = new Point(0, 84);
            layoutControlItemUser5.MaxSize = new Size(0, 21);
            layoutControlItemUser5.MinSize = new Size(100, 21);
            layoutControlItemUser5.Name = "layoutControlItemUser5";
            layoutControlItemUser5.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 0, 2);
            layoutControlItemUser5.Size = new Size(216, 21);
            layoutControlItemUser5.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemUser5.TextSize = new Size(45, 13);
            // 
            // layoutControlItemUser1
            // 
            layoutControlItemUser1.Control = textEditUser1;
            resources.ApplyResources(layoutControlItemUser1, "layoutControlItemUser1");
            layoutControlItemUser1.Location = new Point(0, 0);
            layoutControlItemUser1.MaxSize = new Size(0, 21);
            layoutControlItemUser1.MinSize = new Size(100, 21);
            layoutControlItemUser1.Name = "layoutControlItemUser1";
            layoutControlItemUser1.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 0, 0);
            layoutControlItemUser1.Size = new Size(216, 21);
            layoutControlItemUser1.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemUser1.TextSize = new Size(45, 13);
            // 
            // layoutControlItemUser2
            // 
            layoutControlItemUser2.Control = textEditUser2;
            resources.ApplyResources(layoutControlItemUser2, "layoutControlItemUser2");
            layoutControlItemUser2.Location = new Point(0, 21);
            layoutControlItemUser2.MaxSize = new Size(0, 21);
            layoutControlItemUser2.MinSize = new Size(100, 21);
            layoutControlItemUser2.Name = "layoutControlItemUser2";
            layoutControlItemUser2.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 0, 0);
            layoutControlItemUser2.Size = new Size(216, 21);
            layoutControlItemUser2.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemUser2.TextSize = new Size(45, 13);
            // 
            // layoutControlItemUser3
            // 
            layoutControlItemUser3.Control = textEditUser3;
            resources.ApplyResources(layoutControlItemUser3, "layoutControlItemUser3");
            layoutControlItemUser3.Location = new Point(0, 42);
            layoutControlItemUser3.MaxSize = new Size(0, 21);
            layoutControlItemUser3.MinSize = new Size(100, 21);
            layoutControlItemUser3.Name = "layoutControlItemUser3";
            layoutControlItemUser3.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 2, 0, 0);
            layoutControlItemUser3.Size = new Size(216, 21);
            layoutControlItemUser3.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemUser3.TextSize = new Size(45, 13);
            // 
            // Notes
            // 
            resources.ApplyResources(Notes, "Notes");
            Notes.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemNotes});
            Notes.Location = new Point(500, 269);
            Notes.Name = "Notes";
            Notes.Size = new Size(232, 147);
            // 
            // layoutControlItemNotes
            // 
            layoutControlItemNotes.Control = memoEditNotes;
            resources.ApplyResources(layoutControlItemNotes, "layoutControlItemNotes");
            layoutControlItemNotes.ImageToTextDistance = 2;
            layoutControlItemNotes.Location = new Point(0, 0);
            layoutControlItemNotes.MaxSize = new Size(0, 110);
            layoutControlItemNotes.MinSize = new Size(100, 60);
            layoutControlItemNotes.Name = "layoutControlItemNotes";
            layoutControlItemNotes.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 0);
            layoutControlItemNotes.Size = new Size(208, 105);
            layoutControlItemNotes.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItemNotes.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItemNotes.TextSize = new Size(0, 0);
            layoutControlItemNotes.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem1, "emptySpaceItem1");
            emptySpaceItem1.Location = new Point(0, 416);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(547, 33);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            // 
            // FormImport
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "FormImport";
            FormClosing += new FormClosingEventHandler(FormImport_FormClosing);
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)lookUpEditTypist.Properties).EndInit();
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ((ISupportInitialize)repositoryItemCheckEdit).EndInit();
            ((ISupportInitialize)repositoryItemImageComboBoxCompleted).EndInit();
            ((ISupportInitialize)imageCollection1).EndInit();
            ((ISupportInitialize)repositoryItemImageComboBoxEncrypted).EndInit();
            ((ISupportInitialize)repositoryItemImageComboBoxPriority).EndInit();
            ((ISupportInitialize)repositoryItemLookUpEditAuthor).EndInit();
            ((ISupportInitialize)repositoryItemLookUpEditJobtype).EndInit();
            ((ISupportInitialize)repositoryItemLookUpEditDepartment).EndInit();
            ((ISupportInitialize)repositoryItemLookUpEditTypist).EndInit();
            ((ISupportInitialize)repositoryItemTextEditUserFields).EndInit();
            ((ISupportInitialize)repositoryItemMemoExEditNotes).EndInit();
            ((ISupportInitialize)lookUpEditJobtype.Properties).EndInit();
            ((ISupportInitialize)lookUpEditDepartment.Properties).EndInit();
            ((ISupportInitialize)imageComboBoxEditPriority.Properties).EndInit();
            ((ISupportInitialize)textEditUser5.Properties).EndInit();
            ((ISupportInitialize)checkEditImport.Properties).EndInit();
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)textEditUser4.Properties).EndInit();
            ((ISupportInitialize)textEditUser3.Properties).EndInit();
            ((ISupportInitialize)checkEditConfidential.Properties).EndInit();
            ((ISupportInitialize)memoEditNotes.Properties).EndInit();
            ((ISupportInitialize)textEditUser1.Properties).EndInit();
            ((ISupportInitialize)textEditUser2.Properties).EndInit();
            ((ISupportInitialize)lookUpEditAuthor.Properties).EndInit();
            ((ISupportInitialize)checkEditRemoveFile.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlItemApplyToAll).EndInit();
            ((ISupportInitialize)layoutControlItemApplyToSelected).EndInit();
            ((ISupportInitialize)layoutControlItemGrid).EndInit();
            ((ISupportInitialize)labelJobsSource).EndInit();
            ((ISupportInitialize)layoutControlGroup2).EndInit();
            ((ISupportInitialize)layoutControlItemDepartment).EndInit();
            ((ISupportInitialize)layoutControlItemJobtype).EndInit();
            ((ISupportInitialize)layoutControlItemTypist).EndInit();
            ((ISupportInitialize)layoutControlItemPriority).EndInit();
            ((ISupportInitialize)layoutControlItemAuthor).EndInit();
            ((ISupportInitialize)layoutControlItemApplyInstructions).EndInit();
            ((ISupportInitialize)layoutControlGroup4).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlItemConfidential).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ((ISupportInitialize)layoutControlItemRemoveFile).EndInit();
            ((ISupportInitialize)layoutControlGroup3).EndInit();
            ((ISupportInitialize)layoutControlItemUser4).EndInit();
            ((ISupportInitialize)layoutControlItemUser5).EndInit();
            ((ISupportInitialize)layoutControlItemUser1).EndInit();
            ((ISupportInitialize)layoutControlItemUser2).EndInit();
            ((ISupportInitialize)layoutControlItemUser3).EndInit();
            ((ISupportInitialize)Notes).EndInit();
            ((ISupportInitialize)layoutControlItemNotes).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
