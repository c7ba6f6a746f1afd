namespace DrabeTia.Client
{
    public partial class PlaybarJob : DevExpress.XtraEditors.XtraForm
    {
        internal TypistCurrentJob currentJob;
        private Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator;
        private string xmlFilePath;
        internal System.Threading.SynchronizationContext syncContext;

        public struct SHFILEINFO
        {
            public System.IntPtr hIcon;
            public System.IntPtr iIcon;
            public uint dwAttributes;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        internal class Win32
        {
            public const uint SHGFI_ICON = 0x100;
            public const uint SHGFI_LARGEICON = 0x0;
            public const uint SHGFI_SMALLICON = 0x000000001;

            [System.Runtime.InteropServices.DllImport("shell32.dll")]
            public static extern System.IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi,
                uint cbSizeFileInfo, uint uFlags);
        }

        private System.Collections.Hashtable fileExtensionImageIndex =
            new System.Collections.Hashtable();

        private FormCorrectedText rtbForm;
        private System.Windows.Forms.FormWindowState previousMainWindowState = System.Windows.Forms.FormWindowState.Normal;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Bar bar1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarManager barManagerPlaybar;
        private DevExpress.XtraBars.BarButtonItem buttonStart;
        private DevExpress.XtraBars.BarCheckItem buttonRewind;
        private DevExpress.XtraBars.BarCheckItem buttonPlay;
        private DevExpress.XtraBars.BarCheckItem buttonForward;
        private DevExpress.XtraBars.BarButtonItem buttonEnd;
        private DevExpress.XtraBars.BarButtonItem buttonComplete;
        private DevExpress.XtraBars.BarButtonItem buttonIncomplete;
        private DevExpress.XtraBars.BarButtonItem buttonNextJob;
        private DevExpress.XtraBars.BarButtonItem buttonCorrectionComplete;
        private DevExpress.XtraBars.BarButtonItem buttonDisplayCorrectedText;
        private DevExpress.XtraBars.BarSubItem buttonSubItemAudio;
        private DevExpress.XtraBars.BarEditItem barEditItemSpeed;
        private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repositoryItemZoomTrackBarSpeed;
        private DevExpress.XtraBars.BarEditItem barEditItemVolume;
        private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repositoryItemZoomTrackBarVolume;
        private DevExpress.XtraBars.BarEditItem barEditPosition;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarPosition;
        private DevExpress.XtraBars.BarStaticItem barStaticItemSecs;
        private DevExpress.XtraBars.BarButtonItem buttonPropertiesShow;
        private DevExpress.XtraBars.BarButtonItem buttonNextBookmark;
        private DevExpress.XtraBars.BarButtonItem buttonPreviousBookmark;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonPropertiesSave;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.PopupMenu popupMenuAttachments;
        private DevExpress.XtraBars.BarButtonItem ButtonAttachmentOpen;
        private DevExpress.XtraBars.BarButtonItem ButtonAttachmentAdd;
        private DevExpress.XtraBars.BarButtonItem ButtonAttachmentDelete;
        private DevExpress.XtraBars.BarButtonItem ButtonAttachmentPaste;
        public DevExpress.XtraBars.Bar barTypistAudioPlayer;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockPlaybar;
        private DevExpress.XtraBars.BarButtonItem buttonAddBookmark;
        private DevExpress.XtraBars.BarButtonItem buttonRemoveBookmark;
        private DevExpress.XtraBars.BarButtonItem buttonRemoveAllBookmarks;
        private DevExpress.XtraBars.BarButtonItem buttonEditBookmark;
        private DevExpress.XtraBars.BarButtonItem buttonSaveReject;

        public event PlaybackEventHandler Playbar;

        protected virtual void OnPlaybar(PlaybackEventArgs e)
        {
            if (this.Playbar != null)
            {
                this.Playbar(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaybarJob));
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.barManagerPlaybar = new DevExpress.XtraBars.BarManager();
            this.barTypistAudioPlayer = new DevExpress.XtraBars.Bar();
            this.buttonStart = new DevExpress.XtraBars.BarButtonItem();
            this.buttonRewind = new DevExpress.XtraBars.BarCheckItem();
            this.buttonPlay = new DevExpress.XtraBars.BarCheckItem();
            this.buttonForward = new DevExpress.XtraBars.BarCheckItem();
            this.buttonEnd = new DevExpress.XtraBars.BarButtonItem();
            this.buttonComplete = new DevExpress.XtraBars.BarButtonItem();
            this.buttonIncomplete = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNextJob = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCorrectionComplete = new DevExpress.XtraBars.BarButtonItem();
            this.buttonDisplayCorrectedText = new DevExpress.XtraBars.BarButtonItem();
            this.buttonSubItemAudio = new DevExpress.XtraBars.BarSubItem();
            this.barEditItemSpeed = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemZoomTrackBarSpeed = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.barEditItemVolume = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemZoomTrackBarVolume = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.barEditPosition = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTrackBarPosition = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.barStaticItemSecs = new DevExpress.XtraBars.BarStaticItem();
            this.buttonPropertiesShow = new DevExpress.XtraBars.BarButtonItem();
            this.buttonPreviousBookmark = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNextBookmark = new DevExpress.XtraBars.BarButtonItem();
            this.buttonAddBookmark = new DevExpress.XtraBars.BarButtonItem();
            this.buttonRemoveBookmark = new DevExpress.XtraBars.BarButtonItem();
            this.buttonSaveReject = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockPlaybar = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonPropertiesSave = new DevExpress.XtraBars.BarButtonItem();
            this.ButtonAttachmentOpen = new DevExpress.XtraBars.BarButtonItem();
            this.ButtonAttachmentAdd = new DevExpress.XtraBars.BarButtonItem();
            this.ButtonAttachmentDelete = new DevExpress.XtraBars.BarButtonItem();
            this.ButtonAttachmentPaste = new DevExpress.XtraBars.BarButtonItem();
            this.buttonRemoveAllBookmarks = new DevExpress.XtraBars.BarButtonItem();
            this.buttonEditBookmark = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.popupMenuAttachments = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPlaybar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBarSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBarVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAttachments)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.BarName = "AttachmentsToolbar";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(378, 290);
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // barManagerPlaybar
            // 
            this.barManagerPlaybar.AllowCustomization = false;
            this.barManagerPlaybar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barTypistAudioPlayer});
            this.barManagerPlaybar.DockControls.Add(this.barDockControlTop);
            this.barManagerPlaybar.DockControls.Add(this.barDockControlBottom);
            this.barManagerPlaybar.DockControls.Add(this.barDockControlLeft);
            this.barManagerPlaybar.DockControls.Add(this.barDockControlRight);
            this.barManagerPlaybar.DockControls.Add(this.standaloneBarDockPlaybar);
            this.barManagerPlaybar.Form = this;
            this.barManagerPlaybar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonStart,
            this.buttonEnd,
            this.barEditPosition,
            this.barStaticItemSecs,
            this.buttonComplete,
            this.buttonIncomplete,
            this.buttonCorrectionComplete,
            this.buttonDisplayCorrectedText,
            this.buttonNextJob,
            this.barEditItemVolume,
            this.barEditItemSpeed,
            this.buttonSubItemAudio,
            this.buttonRewind,
            this.buttonForward,
            this.buttonPlay,
            this.barButtonPropertiesSave,
            this.buttonPropertiesShow,
            this.buttonNextBookmark,
            this.buttonPreviousBookmark,
            this.ButtonAttachmentOpen,
            this.ButtonAttachmentAdd,
            this.ButtonAttachmentDelete,
            this.ButtonAttachmentPaste,
            this.buttonAddBookmark,
            this.buttonRemoveBookmark,
            this.buttonRemoveAllBookmarks,
            this.buttonEditBookmark,
            this.buttonSaveReject});
            this.barManagerPlaybar.MainMenu = this.barTypistAudioPlayer;
            this.barManagerPlaybar.MaxItemId = 60;
            this.barManagerPlaybar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTrackBarPosition,
            this.repositoryItemZoomTrackBarVolume,
            this.repositoryItemZoomTrackBarSpeed,
            this.repositoryItemTextEdit1});
            // 
            // barTypistAudioPlayer
            // 
            this.barTypistAudioPlayer.BarItemHorzIndent = 2;
            this.barTypistAudioPlayer.BarItemVertIndent = 0;
            this.barTypistAudioPlayer.BarName = "Main menu";
            this.barTypistAudioPlayer.DockCol = 0;
            this.barTypistAudioPlayer.DockRow = 0;
            this.barTypistAudioPlayer.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barTypistAudioPlayer.FloatLocation = new System.Drawing.Point(180, 214);
            this.barTypistAudioPlayer.FloatSize = new System.Drawing.Size(567, 30);
            this.barTypistAudioPlayer.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonStart),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonRewind),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonPlay),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonForward),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEnd),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonComplete),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonIncomplete),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNextJob),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonCorrectionComplete),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDisplayCorrectedText),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonSubItemAudio),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditPosition, "", false, true, true, 144),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemSecs),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonPropertiesShow),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.buttonPreviousBookmark, false),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.buttonNextBookmark, false),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.buttonAddBookmark, false),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.buttonRemoveBookmark, false),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.buttonSaveReject, false)});
            this.barTypistAudioPlayer.OptionsBar.DrawDragBorder = false;
            this.barTypistAudioPlayer.StandaloneBarDockControl = this.standaloneBarDockPlaybar;
            resources.ApplyResources(this.barTypistAudioPlayer, "barTypistAudioPlayer");
            this.barTypistAudioPlayer.DockChanged += new System.EventHandler(this.barTypistAudioPlayer_DockChanged);
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonStart.Glyph")));
            this.buttonStart.Id = 1;
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonStart_ItemClick);
            // 
            // buttonRewind
            // 
            resources.ApplyResources(this.buttonRewind, "buttonRewind");
            this.buttonRewind.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonRewind.Glyph")));
            this.buttonRewind.Id = 32;
            this.buttonRewind.Name = "buttonRewind";
            this.buttonRewind.Tag = false;
            this.buttonRewind.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonRewind_CheckedChanged);
            // 
            // buttonPlay
            // 
            resources.ApplyResources(this.buttonPlay, "buttonPlay");
            this.buttonPlay.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Glyph")));
            this.buttonPlay.Id = 34;
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPlay_CheckedChanged);
            this.buttonPlay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPlay_ItemClick);
            // 
            // buttonForward
            // 
            resources.ApplyResources(this.buttonForward, "buttonForward");
            this.buttonForward.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonForward.Glyph")));
            this.buttonForward.Id = 33;
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Tag = false;
            this.buttonForward.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonForward_CheckedChanged);
            // 
            // buttonEnd
            // 
            resources.ApplyResources(this.buttonEnd, "buttonEnd");
            this.buttonEnd.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonEnd.Glyph")));
            this.buttonEnd.Id = 2;
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEnd_ItemClick);
            // 
            // buttonComplete
            // 
            resources.ApplyResources(this.buttonComplete, "buttonComplete");
            this.buttonComplete.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonComplete.Glyph")));
            this.buttonComplete.Id = 5;
            this.buttonComplete.ImageIndex = 4;
            this.buttonComplete.Name = "buttonComplete";
            this.buttonComplete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonComplete_ItemClick);
            // 
            // buttonIncomplete
            // 
            resources.ApplyResources(this.buttonIncomplete, "buttonIncomplete");
            this.buttonIncomplete.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonIncomplete.Glyph")));
            this.buttonIncomplete.Id = 6;
            this.buttonIncomplete.ImageIndex = 6;
            this.buttonIncomplete.Name = "buttonIncomplete";
            this.buttonIncomplete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonIncomplete_ItemClick);
            // 
            // buttonNextJob
            // 
            resources.ApplyResources(this.buttonNextJob, "buttonNextJob");
            this.buttonNextJob.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonNextJob.Glyph")));
            this.buttonNextJob.Id = 8;
            this.buttonNextJob.ImageIndex = 3;
            this.buttonNextJob.Name = "buttonNextJob";
            this.buttonNextJob.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNextJob_ItemClick);
            // 
            // buttonCorrectionComplete
            // 
            resources.ApplyResources(this.buttonCorrectionComplete, "buttonCorrectionComplete");
            this.buttonCorrectionComplete.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonCorrectionComplete.Glyph")));
            this.buttonCorrectionComplete.Id = 7;
            this.buttonCorrectionComplete.ImageIndex = 5;
            this.buttonCorrectionComplete.Name = "buttonCorrectionComplete";
            this.buttonCorrectionComplete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCorrectionComplete_ItemClick);
            // 
            // buttonDisplayCorrectedText
            // 
            resources.ApplyResources(this.buttonDisplayCorrectedText, "buttonDisplayCorrectedText");
            this.buttonDisplayCorrectedText.Glyph = global::DrabeTia.Client.Properties.Resources.form_blue_16x16;
            this.buttonDisplayCorrectedText.Id = 7;
            this.buttonDisplayCorrectedText.ImageIndex = 5;
            this.buttonDisplayCorrectedText.Name = "buttonDisplayCorrectedText";
            this.buttonDisplayCorrectedText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDisplayCorrectedText_ItemClick);
            // 
            // buttonSubItemAudio
            // 
            resources.ApplyResources(this.buttonSubItemAudio, "buttonSubItemAudio");
            this.buttonSubItemAudio.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonSubItemAudio.Glyph")));
            this.buttonSubItemAudio.Id = 14;
            this.buttonSubItemAudio.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("buttonSubItemAudio.LargeGlyph")));
            this.buttonSubItemAudio.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemSpeed),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemVolume)});
            this.buttonSubItemAudio.Name = "buttonSubItemAudio";
            this.buttonSubItemAudio.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // barEditItemSpeed
            // 
            resources.ApplyResources(this.barEditItemSpeed, "barEditItemSpeed");
            this.barEditItemSpeed.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barEditItemSpeed.Edit = this.repositoryItemZoomTrackBarSpeed;
            this.barEditItemSpeed.Glyph = ((System.Drawing.Image)(resources.GetObject("barEditItemSpeed.Glyph")));
            this.barEditItemSpeed.Id = 11;
            this.barEditItemSpeed.Name = "barEditItemSpeed";
            this.barEditItemSpeed.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barEditItemSpeed.EditValueChanged += new System.EventHandler(this.barEditItemSpeed_EditValueChanged);
            // 
            // repositoryItemZoomTrackBarSpeed
            // 
            this.repositoryItemZoomTrackBarSpeed.Middle = 5;
            this.repositoryItemZoomTrackBarSpeed.Name = "repositoryItemZoomTrackBarSpeed";
            this.repositoryItemZoomTrackBarSpeed.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.repositoryItemZoomTrackBarSpeed.EditValueChanged += new System.EventHandler(this.repositoryItemZoomTrackBarSpeed_EditValueChanged);
            // 
            // barEditItemVolume
            // 
            resources.ApplyResources(this.barEditItemVolume, "barEditItemVolume");
            this.barEditItemVolume.Edit = this.repositoryItemZoomTrackBarVolume;
            this.barEditItemVolume.Glyph = ((System.Drawing.Image)(resources.GetObject("barEditItemVolume.Glyph")));
            this.barEditItemVolume.Id = 9;
            this.barEditItemVolume.Name = "barEditItemVolume";
            this.barEditItemVolume.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barEditItemVolume.EditValueChanged += new System.EventHandler(this.barEditItemVolume_EditValueChanged);
            // 
            // repositoryItemZoomTrackBarVolume
            // 
            this.repositoryItemZoomTrackBarVolume.Middle = 5;
            this.repositoryItemZoomTrackBarVolume.Name = "repositoryItemZoomTrackBarVolume";
            this.repositoryItemZoomTrackBarVolume.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.repositoryItemZoomTrackBarVolume.EditValueChanged += new System.EventHandler(this.repositoryItemZoomTrackBarVolume_EditValueChanged);
            // 
            // barEditPosition
            // 
            resources.ApplyResources(this.barEditPosition, "barEditPosition");
            this.barEditPosition.Edit = this.repositoryItemTrackBarPosition;
            this.barEditPosition.EditHeight = 25;
            this.barEditPosition.EditValue = "0";
            this.barEditPosition.Id = 3;
            this.barEditPosition.Name = "barEditPosition";
            this.barEditPosition.Tag = false;
            this.barEditPosition.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditPosition_ItemPress);
            // 
            // repositoryItemTrackBarPosition
            // 
            this.repositoryItemTrackBarPosition.Maximum = 10000;
            this.repositoryItemTrackBarPosition.Name = "repositoryItemTrackBarPosition";
            this.repositoryItemTrackBarPosition.TickFrequency = 500;
            this.repositoryItemTrackBarPosition.EditValueChanged += new System.EventHandler(this.repositoryItemTrackBarPosition_EditValueChanged);
            // 
            // barStaticItemSecs
            // 
            this.barStaticItemSecs.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.barStaticItemSecs, "barStaticItemSecs");
            this.barStaticItemSecs.Id = 4;
            this.barStaticItemSecs.Name = "barStaticItemSecs";
            this.barStaticItemSecs.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItemSecs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStaticItemSecs_ItemClick);
            // 
            // buttonPropertiesShow
            // 
            resources.ApplyResources(this.buttonPropertiesShow, "buttonPropertiesShow");
            this.buttonPropertiesShow.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonPropertiesShow.Glyph")));
            this.buttonPropertiesShow.Id = 44;
            this.buttonPropertiesShow.Name = "buttonPropertiesShow";
            this.buttonPropertiesShow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPropertiesShow_ItemClick);
            // 
            // buttonPreviousBookmark
            // 
            resources.ApplyResources(this.buttonPreviousBookmark, "buttonPreviousBookmark");
            this.buttonPreviousBookmark.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonPreviousBookmark.Glyph")));
            this.buttonPreviousBookmark.Id = 48;
            this.buttonPreviousBookmark.Name = "buttonPreviousBookmark";
            this.buttonPreviousBookmark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPreviousBookmark_ItemClick);
            // 
            // buttonNextBookmark
            // 
            resources.ApplyResources(this.buttonNextBookmark, "buttonNextBookmark");
            this.buttonNextBookmark.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonNextBookmark.Glyph")));
            this.buttonNextBookmark.Id = 47;
            this.buttonNextBookmark.Name = "buttonNextBookmark";
            this.buttonNextBookmark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNextBookmark_ItemClick);
            // 
            // buttonAddBookmark
            // 
            resources.ApplyResources(this.buttonAddBookmark, "buttonAddBookmark");
            this.buttonAddBookmark.Glyph = global::DrabeTia.Client.Properties.Resources.bookmark_add;
            this.buttonAddBookmark.Id = 55;
            this.buttonAddBookmark.Name = "buttonAddBookmark";
            this.buttonAddBookmark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddBookmark_ItemClick);
            // 
            // buttonRemoveBookmark
            // 
            resources.ApplyResources(this.buttonRemoveBookmark, "buttonRemoveBookmark");
            this.buttonRemoveBookmark.Glyph = global::DrabeTia.Client.Properties.Resources.bookmark_delete;
            this.buttonRemoveBookmark.Id = 56;
            this.buttonRemoveBookmark.Name = "buttonRemoveBookmark";
            this.buttonRemoveBookmark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonRemoveBookmark_ItemClick);
            // 
            // buttonSaveReject
            // 
            resources.ApplyResources(this.buttonSaveReject, "buttonSaveReject");
            this.buttonSaveReject.Glyph = global::DrabeTia.Client.Properties.Resources.RejectJob_16x16;
            this.buttonSaveReject.Id = 59;
            this.buttonSaveReject.Name = "buttonSaveReject";
            this.buttonSaveReject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSaveReject_ItemClick);
            // 
            // standaloneBarDockPlaybar
            // 
            resources.ApplyResources(this.standaloneBarDockPlaybar, "standaloneBarDockPlaybar");
            this.standaloneBarDockPlaybar.CausesValidation = false;
            this.standaloneBarDockPlaybar.Name = "standaloneBarDockPlaybar";

            //
            // this.barDockControlTop
            //
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            //
            // this.barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            //
            // this.barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            //
            // this.barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");

            // 
            // barButtonPropertiesSave
            // 
            resources.ApplyResources(this.barButtonPropertiesSave, "barButtonPropertiesSave");
            this.barButtonPropertiesSave.Id = 40;
            this.barButtonPropertiesSave.Name = "barButtonPropertiesSave";
            // 
            // ButtonAttachmentOpen
            // 
            resources.ApplyResources(this.ButtonAttachmentOpen, "ButtonAttachmentOpen");
            this.ButtonAttachmentOpen.Id = 50;
            this.ButtonAttachmentOpen.Name = "ButtonAttachmentOpen";
            // 
            // ButtonAttachmentAdd
            // 
            resources.ApplyResources(this.ButtonAttachmentAdd, "ButtonAttachmentAdd");
            this.ButtonAttachmentAdd.Id = 51;
            this.ButtonAttachmentAdd.Name = "ButtonAttachmentAdd";
            // 
            // ButtonAttachmentDelete
            // 
            resources.ApplyResources(this.ButtonAttachmentDelete, "ButtonAttachmentDelete");
            this.ButtonAttachmentDelete.Id = 52;
            this.ButtonAttachmentDelete.Name = "ButtonAttachmentDelete";
            // 
            // ButtonAttachmentPaste
            // 
            resources.ApplyResources(this.ButtonAttachmentPaste, "ButtonAttachmentPaste");
            this.ButtonAttachmentPaste.Id = 53;
            this.ButtonAttachmentPaste.Name = "ButtonAttachmentPaste";
            // 
            // buttonRemoveAllBookmarks
            // 
            resources.ApplyResources(this.buttonRemoveAllBookmarks, "buttonRemoveAllBookmarks");
            this.buttonRemoveAllBookmarks.Glyph = global::DrabeTia.Client.Properties.Resources.bookmark_delete_all;
            this.buttonRemoveAllBookmarks.Id = 57;
            this.buttonRemoveAllBookmarks.Name = "buttonRemoveAllBookmarks";
            this.buttonRemoveAllBookmarks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonRemoveAllBookmarks_ItemClick);
            // 
            // buttonEditBookmark
            // 
            resources.ApplyResources(this.buttonEditBookmark, "buttonEditBookmark");
            this.buttonEditBookmark.Id = 58;
            this.buttonEditBookmark.Name = "buttonEditBookmark";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // popupMenuAttachments
            // 
            this.popupMenuAttachments.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ButtonAttachmentOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.ButtonAttachmentAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.ButtonAttachmentDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.ButtonAttachmentPaste)});
            this.popupMenuAttachments.Manager = this.barManagerPlaybar;
            this.popupMenuAttachments.Name = "popupMenuAttachments";
            // 
            // PlaybarJob
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.standaloneBarDockPlaybar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PlaybarJob";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PlaybarJob_FormClosing);
            this.Resize += new System.EventHandler(this.PlaybarJob_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPlaybar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBarSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBarVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAttachments)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
