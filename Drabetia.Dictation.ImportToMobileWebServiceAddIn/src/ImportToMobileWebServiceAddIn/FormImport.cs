/*
 * Collects dictation audio files from discovered drives or a file dialog into a grid, lets the
 * user set job details per file, and uploads each file with a job record to a mobile web service.
 * The `audioFiles` ArrayList is the grid's data source; the lookup DataTables stored by
 * `Initialize` feed both the form editors and the grid cell editors. `Initialize` must run before
 * files are added, because it sets the author defaults that `AddAudioFile` copies, the tables that
 * `findId` searches, and the `_blackberry` helper that play, stop and upload use. The `_dss`
 * object is created on first need, reads one file header at a time, and is disposed by
 * `ClearForm`. Import runs on `backgroundWorker1` behind a modal progress dialog. A user close
 * hides and clears the form instead of closing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Drabetia.Client.Services.JobImport;
using Drabetia.Dictation.AudioConversion;
using Drabetia.Dictation.Core;
using Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties;
using DrabeTia.Client.Import.DSSFileSupport;
using DrabeTia.Client.Resources;
using DrabeTia.Client.Shared;
using DrabeTia.Libraries.Diagnostics;
using DrabeTia.Libraries.Utility;

namespace ImportToMobileWebServiceAddIn
{
    /// <summary>
    /// Form displayed when the add-in is called to display form mode.
    /// </summary>
    public partial class FormImport : XtraForm
    {
        /// <summary>
        /// Event raised when Add-In form is opening.
        /// </summary>
        public event EventHandler AddinOpeningEvent;

        /// <summary>
        /// Event raised when device is discovered.
        /// </summary>
        public event EventHandler DeviceDiscoveredEvent;

        /// <summary>
        /// Event raised when discovered device is removed from the system.
        /// </summary>
        public event EventHandler DiscoveredDeviceRemovedEvent;

        /// <summary>
        /// Event raised when Add-In is closing.
        /// </summary>
        public event EventHandler AddinClosingEvent;

        /// <summary>
        /// Shown by `ButtonImport_ItemClick` when the availability check throws rather than
        /// returning a reply; the text is read from `LangStrings` when the form is constructed.
        /// </summary>
        private readonly string MobileWebServiceCheckFailureMessage = LangStrings.ValidEndpoint;

        /// <summary>
        /// `CheckBlackBerryLicense` upper-cases the service reply before comparing, so "ok", "Ok"
        /// and "OK" all count as a licence.
        /// </summary>
        private const string BlackberryLicenseCheckSuccessMessage = "OK";
        /// <summary>
        /// Caption for every error box shown through `DisplayMessageBox`.
        /// </summary>
        private const string MessageBoxTitle = "Blackberry";
        /// <summary>
        /// Becomes true after the first Add Files dialog, so the start folder from
        /// `_addFilesDirectoryPath` is set only on that first dialog.
        /// </summary>
        private bool addFilesInitialDirectorySet;

        /// <summary>
        /// Read from the author row's A_ALT_TYPIST column in `Initialize`; -1 means no value was
        /// found.
        /// </summary>
        private int alternateTypistId = -1;

        /// <summary>
        /// This will be the comma seperated list of drives (ADMIN) passed with the -a flag.
        /// </summary>
        public string AttachedDrives = string.Empty;

        /// <summary>
        /// Holds `AudioFile` objects and is bound directly to `gridControl1`. An ArrayList raises
        /// no change events, so every change is followed by `RefreshData` or a rebind.
        /// `AudioFileExists` keeps a path from being listed twice, and `AddAudioFile` re-sorts the
        /// list after each add.
        /// </summary>
        private readonly ArrayList audioFiles = new ArrayList();
        /// <summary>
        /// The importing author's id from `Initialize`. In author mode `AddAudioFile` copies it
        /// into every new file, and `AddBlackberryFile` uses it when a file has no author.
        /// </summary>
        private int authorId = -1;

        /// Holder of the password entered by the typist on the DSS pop-up window.
        private string encryptionPassword = "";

        /// <summary>
        /// Mobile web service credentials from `Initialize`, sent with every `CreateJobInDatabase`
        /// call.
        /// </summary>
        private string userid, password;
        private bool _AlwaysUseSpeex;
        /// <summary>
        /// Authors table. When `_fullauthorlist` is null, its `DefaultView` feeds both author
        /// lookups, and its first view row supplies the author-mode defaults.
        /// </summary>
        private DataTable _authors;
        /// <summary>
        /// Created once in `Initialize`. `ButtonPlay`, `ButtonStop` and `UploadToServer`
        /// dereference it without a null check, so they need `Initialize` to have run.
        /// </summary>
        private Blackberry _blackberry;
        /// <summary>
        /// The author's default department (A_DEPT), -1 when absent. `AddAudioFile` uses it in
        /// author mode; `AddBlackberryFile` always uses it.
        /// </summary>
        private int _deptId = -1;
        /// <summary>
        /// Departments table shared by the form and grid department lookups; `Initialize` may
        /// filter its default view to one department.
        /// </summary>
        private DataTable _departments;
        /// <summary>
        /// From A_CJDEPT. When false and there is no full author list, `Initialize` restricts the
        /// department lists to the author's own department.
        /// </summary>
        private bool _changeDepartment;
        /// <summary>
        /// Department-to-jobtype rows (DT_DEPTID, DT_JOBTYPE) read by `jobtypeFilter`.
        /// </summary>
        private DataTable _deptTypes;
        /// <summary>
        /// Created lazily by `GetDSSObject` and disposed by `ClearForm`. It keeps the state of the
        /// last `ReadHeader` call, so `StartPlay`, `Decrypt`, `ConvertToWave` and the header
        /// properties all refer to the most recently read file.
        /// </summary>
        private IDSSFileSupport _dss;
        /// <summary>
        /// Proxy passed to the constructor. Its `URI`, together with the `MobileWebServiceURL`
        /// setting, builds each `MobileWebServiceHelper`.
        /// </summary>
        private readonly IImporter _importToMobileWebService;
        /// <summary>
        /// True for author mode, false for typist mode. It decides whether new files get author
        /// defaults and which table `GetDSSHeaderInfo` uses to resolve the header's author.
        /// </summary>
        private bool _isAuthorImport;
        /// <summary>
        /// The author's default jobtype (A_JOBTYPE), -1 when absent.
        /// </summary>
        private int _jobtypeId = -1;
        /// <summary>
        /// Jobtypes table. It feeds the jobtype lookups and supplies the JT_UTYPEn and JT_UDESCn
        /// columns that `GetUserFieldDescription` reads.
        /// </summary>
        private DataTable _jobtypes;
        /// <summary>
        /// Process launched to play non-DSS files; `ButtonStop` closes and releases it.
        /// </summary>
        private Process _playbackProcess;
        /// <summary>
        /// The author's preferred typist (A_PREF_TYPIST), used as each new file's default typist.
        /// </summary>
        private int _preferredTypistId = -1;

        /// <summary>
        /// Name of the device whose drives were last scanned. `DeviceRemoved` closes the form only
        /// for this name, and `GetDSSObject` passes it to `DssSupported`.
        /// </summary>
        private string _sourceDevice = string.Empty;
        /// <summary>
        /// Typists table shared by the form and grid typist lookups and searched by `findId` for
        /// header typists.
        /// </summary>
        private DataTable _typists;
        /// <summary>
        /// `OpenFileDialog.FilterIndex` is 1-based. This value keeps the user's last filter choice
        /// for the next dialog.
        /// </summary>
        private int _addFilesFilterIndex = 1;
        /// <summary>
        /// Starts as the user's Personal folder. After each successful Add Files dialog it is set
        /// to the folder of the first chosen file.
        /// </summary>
        private string _addFilesDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// Optional wider author table. When present, it replaces `_authors` for the author
        /// lookups, for resolving header authors in author mode, and in `findDepartment` and the
        /// author-change handler.
        /// </summary>
        private DataTable _fullauthorlist;
        /// <summary>
        /// Created in the constructor and disposed with this form in `FormImport_Disposed`.
        /// </summary>
        private UploadResults _resultsForm;
        /// <summary>
        /// Modal dialog shown during import. `GetPassword` uses it as the password dialog's owner
        /// while it is visible.
        /// </summary>
        private ProgressForm _progressForm;
        /// <summary>
        /// Password dialog reused for every prompt. `ClearForm` resets it with an empty string.
        /// </summary>
        private FormPassword _passwordForm;
        /// <summary>
        /// UI culture captured at construction and reapplied to the current thread in `Load` and
        /// `Initialize`.
        /// </summary>
        private System.Globalization.CultureInfo _uiCultureInfo;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="importToMobileWebService">Import Mobile web service proxy.</param>
        public FormImport(IImporter importToMobileWebService)
        {
            // The culture is applied before `InitializeComponent`, so the
            // `ComponentResourceManager` lookups there resolve captions for this culture.
            _uiCultureInfo = System.Globalization.CultureInfo.CurrentUICulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = _uiCultureInfo;
            // The child dialogs are built before the controls; `GetPassword` and
            // `ButtonImport_ItemClick` rely on them existing.
            _progressForm = new ProgressForm();
            _resultsForm = new UploadResults();
            _passwordForm = new FormPassword();

            InitializeComponent();
            // The child dialogs are not placed in `components`, so disposing them is done by this
            // handler instead.
            this.Disposed += new EventHandler(FormImport_Disposed);
            this.Load += new EventHandler(FormImport_Load);

            _importToMobileWebService = importToMobileWebService;

            // Logs the settings this form reads. For EncryptionInfo only whether it is set is
            // logged, because that setting holds stored passwords.
            Logger.Debug("AddFilesFilter = " + Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.AddFilesFilter);
            Logger.Debug("DeviceDetectionTimeoutSecs = " + Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.DeviceDetectionTimeoutSecs.ToString());
            Logger.Debug("EncryptionInfo set = " + (!string.IsNullOrEmpty(Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.EncryptionInfo)).ToString());
            Logger.Debug("ImportExcludePaths = " + Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.ImportExcludePaths);
            Logger.Debug("ImportFileFilter = " + Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.ImportFileFilter);
            Logger.Debug("IsSynchronized = " + Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.IsSynchronized.ToString());
            Logger.Debug("MobileWebServiceURL = " + Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.MobileWebServiceURL);
            Logger.Debug("RemoveAfterImport = " + Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.RemoveAfterImport.ToString());
            Logger.Debug("SettingsKey = " + Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.SettingsKey);
            Logger.Debug("USBSupportedDevices = " + Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.USBSupportedDevices);

            // The checkbox starts from the same setting that `AddAudioFile` copies into each new
            // file's `RemoveAfterImport`.
            checkEditRemoveFile.Checked = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.RemoveAfterImport;
        }

        private void FormImport_Load(object sender, EventArgs e)
        {
            // Reapplies the captured culture on the thread that raises `Load`.
            _uiCultureInfo = System.Globalization.CultureInfo.CurrentUICulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = _uiCultureInfo;
        }

        private void FormImport_Disposed(object sender, EventArgs e)
        {
            // Releases the child dialogs created in the constructor when this form is disposed.
            if (_progressForm != null) _progressForm.Dispose();
            if (_resultsForm != null) _resultsForm.Dispose();
            if (_resultsForm != null) _passwordForm.Dispose();
        }

        /// <summary>
        /// Initialize the Add-In form by setting the data sources for the combos, etc.
        /// </summary>
        /// <param name="authors">DataTable of Authors.</param>
        /// <param name="departments">DataTable of Departments.</param>
        /// <param name="jobTypes">DataTable of Jobtypes.</param>
        /// <param name="deptTypes">DataTable of Departemnt Types.</param>
        /// <param name="typists">DataTable of Typist.</param>
        /// <param name="isAuthorImport">True if author mode else typist mode.</param>
        /// <param name="authorId">Processing Author ID.</param>
        /// <param name="skinName">Currently defunct wants to be skinned using current skin.</param>
        /// <param name="userId">MWS userid.</param>
        /// <param name="initializePassword">MWS password.</param>
        /// <param name="fullAuthorList">full list of authors.</param>
        public void Initialize(DataTable authors, DataTable departments, DataTable jobTypes, DataTable deptTypes, DataTable typists, bool isAuthorImport, int authorId, string skinName, string userId, string initializePassword, DataTable fullAuthorList)
        {
			// Reapplies the culture captured at construction to the calling thread.
			System.Threading.Thread.CurrentThread.CurrentUICulture = _uiCultureInfo;
            // Stores the lookup tables; `findId`, `findDepartment`, `jobtypeFilter` and the
            // EditValueChanged handlers read them later.
            _fullauthorlist = fullAuthorList;
            _authors = authors;
            _departments = departments;
            _jobtypes = jobTypes;
            _deptTypes = deptTypes;
            _typists = typists;

            // Without a full list, the author lookups bind to `_authors.DefaultView`, so any row
            // filter already on that view also limits the author choices.
            if (_fullauthorlist == null)
            {
                lookUpEditAuthor.Properties.DataSource = _authors.DefaultView;
                repositoryItemLookUpEditAuthor.DataSource = _authors.DefaultView;
            }
            else
            {
                lookUpEditAuthor.Properties.DataSource = _fullauthorlist;
                repositoryItemLookUpEditAuthor.DataSource = _fullauthorlist;
            }

            // The form editor and the grid column editor share each source, so a value picked in
            // either shows the same display name.
            lookUpEditDepartment.Properties.DataSource = _departments;
            repositoryItemLookUpEditDepartment.DataSource = _departments;

            lookUpEditJobtype.Properties.DataSource = _jobtypes;
            repositoryItemLookUpEditJobtype.DataSource = _jobtypes;

            lookUpEditTypist.Properties.DataSource = _typists;
            repositoryItemLookUpEditTypist.DataSource = _typists;

            // Author mode and the ids are stored before any file is added, because `AddAudioFile`
            // copies them into each new file.
            _isAuthorImport = isAuthorImport;
            this.authorId = authorId;
            userid = userId;
            password = initializePassword;
            // `FormImport_FormClosing` unboxes `Tag` as bool; false makes a user close hide and
            // clear the form. If `Tag` were not a bool, the cast would throw, the handler would
            // log it, and the close would go ahead.
            Tag = false;

            // In author mode the defaults come from the first row of `_authors.DefaultView`, which
            // is assumed to be the importing author. Each column goes through
            // `Converter.ToInteger` or `ToBoolean`, so a missing value becomes -1 or false. An
            // empty view throws `ArgumentOutOfRangeException`.
            if (isAuthorImport)
            {
                if (_authors.DefaultView.Count >= 1)
                {
                    _deptId = Converter.ToInteger(_authors.DefaultView[0]["A_DEPT"], -1);
                    _preferredTypistId = Converter.ToInteger(_authors.DefaultView[0]["A_PREF_TYPIST"], -1);
                    alternateTypistId = Converter.ToInteger(_authors.DefaultView[0]["A_ALT_TYPIST"], -1);
                    _jobtypeId = Converter.ToInteger(_authors.DefaultView[0]["A_JOBTYPE"], -1);
                    _changeDepartment = Converter.ToBoolean(_authors.DefaultView[0]["A_CJDEPT"], false);
                }
                else
                    throw new ArgumentOutOfRangeException("AuthorId", "AuthorId not found in Authors table");

                // Data binding to a DataTable goes through its `DefaultView`. This filter, for
                // example "D_ID = 4", therefore narrows both the form and grid department lists to
                // the author's department.
                if (_fullauthorlist == null && _changeDepartment == false)
                    _departments.DefaultView.RowFilter = string.Format("D_ID = {0}", _deptId);
            }

            // The helper is created only once, so calling `Initialize` again keeps the same
            // instance.
            if (_blackberry == null) _blackberry = new Blackberry(this);

            // Hidden until `AddAudioFile` sees an encrypted file or `GetPassword` is reached.
            ButtonSetPassword.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Event handler for an external notifier when a device is removed.
        /// </summary>
        /// <param name="sourceDevice">Device.</param>
        public void DeviceRemoved(string sourceDevice)
        {
            // Any playback from the helper stops whichever device is removed.
            if (_blackberry != null) _blackberry.StopPlayingBlackberryFile();

            // Only removal of the device that was scanned raises the event and closes the form;
            // other devices are ignored.
            if (sourceDevice == _sourceDevice)
            {
                if (DiscoveredDeviceRemovedEvent != null)
                    DiscoveredDeviceRemovedEvent(null, new EventArgs());

                // `Close` goes through `FormImport_FormClosing`, which hides and clears the form
                // for a user close while `Tag` is false.
                if (Visible)
                    Close();
            }
        }

        /// <summary>
        /// Event handler for an external notifier when a device is discovered.
        /// </summary>
        /// <param name="driveLetters">Drive letter.</param>
        /// <param name="sourceDevice">Device.</param>
        public void DeviceDiscovered(string[] driveLetters, string sourceDevice)
        {
            // Subscribers are told before the scan starts.
            if (DeviceDiscoveredEvent != null) DeviceDiscoveredEvent(null, new EventArgs());

            // Scanning is delegated to `FindFiles`, which is also public, so it can be called
            // without raising the discovery event.
            FindFiles(driveLetters, sourceDevice);
        }

        /// <summary>
        /// Scans each drive and adds matching files to `audioFiles`, then rebinds the grid. Drives
        /// of a device the helper recognises are handed to `_blackberry`; other drives are searched
        /// with the `ImportFileFilter` patterns, minus the `ImportExcludePaths` folders.
        /// </summary>
        public void FindFiles(string[] driveLetters, string sourceDevice)
        {
            // Kept so other code can see which drives were scanned; `ClearForm` sets it back to
            // null.
            DriveLetters = driveLetters;
            _sourceDevice = sourceDevice;

            // Shared by all drives in the loop and never reset, so files found on earlier drives
            // are checked again on later passes; `AudioFileExists` stops them being added twice.
            List<string> foundFiles = new List<string>();

            foreach (string drive in driveLetters)
            {
                Logger.Debug("Drive = " + drive);
                // Empty entries, for example from a trailing separator in the drive list, are
                // skipped.
                if (drive == string.Empty) continue;

                // For a device the helper recognises, the drive goes to `_blackberry` instead of
                // the pattern search below.
                if ((_blackberry != null) && _blackberry.isBlackberryDevice(_sourceDevice))
                {
                    _blackberry.GetBlackberryFiles(drive);
                }
                else
                {
                    // `ImportFileFilter` holds '|'-separated patterns, each searched through all
                    // subfolders. For example "*.dss|*.ds2" runs two searches per drive. An
                    // unreadable folder makes `Directory.GetFiles` throw, and the exception leaves
                    // this method.
                    string[] audioFileFilterArray = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.ImportFileFilter.Split('|');
                    foreach (string pattern in audioFileFilterArray)
                    {
                        Logger.Debug("pattern = " + pattern);
                        string[] files = Directory.GetFiles(drive, pattern, SearchOption.AllDirectories);
                        Logger.Debug("Files = " + string.Join("\r\n", files));
                        foundFiles.AddRange(files);
                    }

                    // Exclude paths are compared against the file's folder with the drive root
                    // removed. For "E:\System\a.dss", the root "E:\" and the folder "E:\System"
                    // give "System", so an exclude entry "System" skips the file. The `StartsWith`
                    // comparison is case-sensitive.
                    string[] excludePathArray = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.ImportExcludePaths.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string file in foundFiles)
                    {
                        //excludePathArray contains the path of nondictation speacial files. We don't want to include these files in import
                        string pathRoot = Path.GetPathRoot(file);
                        string directoryName = Path.GetDirectoryName(file);

                        bool excluded = false;
                        foreach (string excludePath in excludePathArray)
                        {
                            if (directoryName.Remove(0, pathRoot.Length).StartsWith(excludePath))
                            {
                                excluded = true;
                                break;
                            }
                        }

                        // A file is added only if it is not excluded and not already listed;
                        // `AddAudioFile` also ignores paths that no longer exist.
                        if (!excluded && !AudioFileExists(file))
                            AddAudioFile(file);
                    }
                }

                // The first device sets "Jobs on: X" and later ones append " and Y". The check is
                // case-insensitive through `ToUpper`. It runs once per non-empty drive, so a
                // device with two drives is named twice.
                if (labelJobsSource.Text.ToUpper().Contains("JOBS ON:"))
                    labelJobsSource.Text += $" and {_sourceDevice}";
                else
                    labelJobsSource.Text = $"Jobs on: {_sourceDevice}";
            }

            // Clearing `DataSource` before reassigning the same ArrayList forces the grid to
            // rebind, because the list sends no change notifications. An empty list leaves the
            // existing binding in place.
            if (audioFiles.Count > 0)
            {
                gridControl1.DataSource = null;
                gridControl1.DataSource = audioFiles;
            }
            gridView1.RefreshData();
        }


        /// <summary>
        /// Displays the Add-In form.
        /// </summary>
        public void ShowForm()
        {
            // Subscribers are told before the form appears.
            if (AddinOpeningEvent != null) AddinOpeningEvent(null, new EventArgs());

            // Switching `TopMost` on and off brings the form to the front without leaving it
            // permanently above other windows.
            Show();
            TopMost = true;
            Focus();
            TopMost = false;
        }

        // -----------------------------------------------------------------------------
        /// <summary>
        /// Given department return comma delimited list of jobtypes in that department.
        /// </summary>
        /// <param name="departmentId">Department ID.</param>
        /// <returns>List of jobtypes.</returns>
        // -----------------------------------------------------------------------------
        private string jobtypeFilter(int departmentId)
        {
            // Builds a comma list of jobtype ids for one department. For example, rows with
            // DT_JOBTYPE 3 and 7 give "3,7"; a null DT_JOBTYPE becomes "0"; no rows give "". The
            // row filter stays set on `_deptTypes.DefaultView` after the call.
            List<string> jobtypes = new List<string>();

            _deptTypes.DefaultView.RowFilter = $"DT_DEPTID = {departmentId}";
            foreach (DataRowView row in _deptTypes.DefaultView)
            {
                jobtypes.Add(Converter.ToString(row["DT_JOBTYPE"], "0"));
            }

            return string.Join(",", jobtypes.ToArray());
        }

        private void AddAudioFile(string audioFile)
        {
            // A path that no longer exists is silently skipped.
            if (!File.Exists(audioFile)) return;

            AudioFile thisFile = new AudioFile
            {
                FilePath = audioFile,
                FileName = Path.GetFileName(audioFile),
                FileExtension = Path.GetExtension(audioFile)
            };

            FileInfo fileInfo = new FileInfo(audioFile);
            // Size is kept in whole kilobytes, truncated. For example 1500 bytes becomes 1, shown
            // by the grid's "###,##0 KB" format as "1 KB".
            thisFile.FileSize = fileInfo.Length / 1024;
            thisFile.ModifiedDate = fileInfo.LastWriteTime;

            // In author mode each new file starts with the author's defaults. In typist mode these
            // ids keep `AudioFile`'s own initial values unless the DSS header supplies them.
            if (_isAuthorImport)
            {
                thisFile.AuthorId = authorId;
                thisFile.DepartmentId = _deptId;
                thisFile.JobtypeId = _jobtypeId;
                thisFile.TypistId = _preferredTypistId;
            }

            // For .dss and .ds2 files the header can fill in the job details. If the header cannot
            // be read, a read-only file is marked not completed. Other file types always count as
            // completed.
            if (isDSSFile(thisFile.FileExtension))
            {
                if (!GetDSSHeaderInfo(ref thisFile))
                    thisFile.Completed = !fileInfo.IsReadOnly;
            }
            else
            {
                thisFile.Completed = true;
            }

            // The first encrypted file reveals the Set Password button.
            if (thisFile.Encrypted)
                ButtonSetPassword.Visibility = BarItemVisibility.Always;

            // Each new file takes the stored setting, not the current state of
            // `checkEditRemoveFile`; Apply copies the checkbox later.
            thisFile.RemoveAfterImport = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.RemoveAfterImport;
            audioFiles.Add(thisFile);
            // The whole list is re-sorted after every add, so grid order follows
            // `AudioFileSortingClass` no matter in which order drives and dialogs supply files.
            audioFiles.Sort(new AudioFileSortingClass());
        }

        /// <summary>
        /// Blackberry Add File, need this instead of AddAudioFile because we don't have a datetime nor filesize for blackberry files.
        /// </summary>
        /// <param name="thisFile">AudioFile instance.</param>
        /// <param name="audioFile">Audio File path or URI.</param>
        public void AddBlackberryFile(ref AudioFile thisFile, string audioFile)
        {
            // Called with an `AudioFile` already partly filled. This method sets the path fields
            // and size but not `ModifiedDate`.
            thisFile.FilePath = audioFile;
            thisFile.FileName = Path.GetFileName(audioFile);
            thisFile.FileExtension = Path.GetExtension(audioFile);

            FileInfo fileInfo = new FileInfo(audioFile);
            // `FileInfo.Length` throws if `audioFile` is not a path to an existing file.
            thisFile.FileSize = fileInfo.Length / 1024;

            // The department is always the author's default. Author, jobtype and typist are
            // replaced only when they are 0, which this method treats as unset.
            thisFile.DepartmentId = _deptId;
            if (thisFile.AuthorId == 0) thisFile.AuthorId = authorId;
            if (thisFile.JobtypeId == 0) thisFile.JobtypeId = _jobtypeId;
            if (thisFile.TypistId == 0) thisFile.TypistId = _preferredTypistId;
            // These values reach `CheckBlackberryLicense` as the Sim and Email arguments during
            // upload.
            thisFile.Email = "typist";
            thisFile.Sim = "typist";

            // Unlike `AddAudioFile`, there is no duplicate check and no sort here.
            audioFiles.Add(thisFile);
        }

        /// <summary>
        /// Cuts a header string at its first NUL character and turns null into "". For example "Dr
        /// Jones\0\0\0" becomes "Dr Jones".
        /// </summary>
        private static string GetSafeString(string text)
        {
            string returnString = string.Empty;

            if (text != null)
            {
                if (text.Contains("\0"))
                {
                    int pos = text.IndexOf('\0');
                    returnString = text.Substring(0, pos);
                }
                else
                    returnString = text;

                if (returnString == null)
                    returnString = string.Empty;
            }

            return returnString;
        }

        /// <summary>
        /// Gets info as required from the DSS Header.
        /// </summary>
        /// <param name="thisFile"></param>
        /// <returns></returns>
        private bool GetDSSHeaderInfo(ref AudioFile thisFile)
        {
            // Returns false when DSS support is unavailable, so `AddAudioFile` falls back to the
            // read-only test for the completed flag.
            if (!GetDSSObject()) return false;
            // `ReadHeader` loads this file's header into `_dss`; every `_dss` property read below
            // refers to this file.
            if (_dss.ReadHeader(thisFile.FilePath))
            {
                // In typist mode the header's author is resolved against `_authors`. In author
                // mode it is resolved only against the full list; otherwise the id set by
                // `AddAudioFile` stays.
                if (!_isAuthorImport)
                {
                    Logger.Debug("Typist is importing a job");
                    thisFile.AuthorId = findId(_dss.Author, _authors);
                }
                else
                {
                    if (_fullauthorlist != null)
                    {
                        Logger.Debug("FullAuthorList was not null");
                        thisFile.AuthorId = findId(_dss.Author, _fullauthorlist);
                    }
                }

                // `findId` returns -1 when nothing matches, and that replaces the author-mode
                // defaults set earlier.
                thisFile.JobtypeId = findId(_dss.JobType, _jobtypes);
                thisFile.TypistId = findId(_dss.Typist, _typists);
                // The department comes from the resolved author's A_DEPT, not from the header; an
                // unresolved author gives -1.
                thisFile.DepartmentId = findDepartment(thisFile.AuthorId);
                // Only the first user field and the notes come from the header, each cut at its
                // first NUL.
                thisFile.User1 = GetSafeString(_dss.UserField);
                thisFile.Notes = GetSafeString(_dss.Notes);
                thisFile.Priority = _dss.Priority;
                thisFile.JobNumber = _dss.JobNumber;
                // The header's completed and encrypted flags replace the file-attribute values.
                thisFile.Completed = _dss.Completed;
                thisFile.Encrypted = _dss.IsEncrypted;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Find the department Id given the author Id.
        /// </summary>
        /// <param name="authorId">Author Id.</param>
        private int findDepartment(int authorId)
        {
            // A negative author id has no department and returns -1.
            if (authorId < 0) return -1;

            DataRow[] foundRows;
            // Looks in the full author list when present, otherwise in `_authors`.
            if (_fullauthorlist != null)
            {
                foundRows = _fullauthorlist.Select("A_ID = " + authorId.ToString());
            }
            else
            {
                foundRows = _authors.Select("A_ID = " + authorId.ToString());
            }

            // Exactly one matching row is required; no match or duplicate ids give -1.
            if (foundRows != null && foundRows.Length == 1)
                return Converter.ToInteger(foundRows[0]["A_DEPT"], -1);

            return -1;
        }

        /// <summary>
        /// Given the Id (string from DSSFileSupport) and DataTable to search return the Id.
        /// </summary>
        /// <param name="dssId">DSS Id.</param>
        /// <param name="lookupTable">Table to retrieve Id from.</param>
        /// <returns>The id from the table for the DSS specifier.</returns>
        private static int findId(string dssId, DataTable lookupTable)
        {
            // Resolves a header value in two steps: first as a numeric id that must exist exactly
            // once, then as a name prefix. Which table is searched is chosen by
            // `lookupTable.TableName`, case-insensitively. Any unmatched or ambiguous case returns
            // -1. A null `dssId` throws on `Length`.
            Logger.Debug("Attempting to find Id {0} from the device", dssId);
            // ----------- Never heard of this one ----------
            if (dssId.Length == 0)
                return -1;

            int intId;
            DataRow[] foundRows;

            // ----------------------------------------------
            // Try and find a number in the Id string
            // ----------------------------------------------
            string numericId = Regex.Replace(dssId, "[^0-9]", string.Empty);
            // Non-digits are removed first, so "Author 12" yields 12 and "A1B2" yields 12. "Smith"
            // yields "", which fails `TryParse` and goes straight to the name search. Digit runs
            // beyond the int range also fail and fall through.
            if (int.TryParse(numericId, out intId))
            {
                Logger.Debug("Id was numeric");
                Logger.Debug("Table name passed in was {0}", lookupTable.TableName.ToUpper());
                // The table name picks the id column. An unknown table name returns -1 without
                // trying a name search.
                switch (lookupTable.TableName.ToUpper())
                {
                    case "AUTHOR":
                        Logger.Debug("Looking in AUTHOR table");
                        foundRows = lookupTable.Select(string.Format("A_ID = {0}", intId));
                        break;

                    case "AUTHORLIST":
                        Logger.Debug("Looking in AUTHORLIST table");
                        foundRows = lookupTable.Select(string.Format("A_ID = {0}", intId));
                        break;

                    case "DEPT":
                        foundRows = lookupTable.Select(string.Format("D_ID = {0}", intId));
                        break;

                    case "TRANS":
                        foundRows = lookupTable.Select(string.Format("T_ID = {0}", intId));
                        break;

                    case "JOBTYPE":
                        foundRows = lookupTable.Select(string.Format("JT_ID = {0}", intId));
                        break;

                    default:
                        return -1;
                }

                // The numeric id is used only if exactly one row has it. Otherwise the original
                // string is tried as a name; for example "12" not found as an id is searched as
                // "A_NAME LIKE '12%'".
                if (foundRows.Length == 1)
                    return intId;
            }

            // Set by the name branches so the shared ending below knows which column to read.
            string idColumn = string.Empty;  // The id column we'll return

            try
            {
                Logger.Debug("Id was not numeric");
                Logger.Debug("Looking for name: {0}", dssId);

                switch (lookupTable.TableName.ToUpper())
                {
                    case "AUTHOR":
                        Logger.Debug("Looking in table {0}", "AUTHOR");
                        // A prefix match on the name. Single quotes are doubled so a name such as
                        // "O'Neil" does not end the filter literal early.
                        foundRows = lookupTable.Select(string.Format(
                            "A_NAME LIKE '{0}%'", dssId.Replace("'", "''")));
                        idColumn = "A_ID";

						// The author branches return here when there is exactly one match;
						// otherwise they break to the shared check below.
						if (foundRows.Length == 1)
							return Converter.ToInteger(foundRows[0]["A_ID"], -1);
						break;
					
					// Same as the AUTHOR branch, for a full author list table named AUTHORLIST.
					case "AUTHORLIST":
                        Logger.Debug("Looking in table {0}", "AUTHORLIST");
                        foundRows = lookupTable.Select(string.Format(
                            "A_NAME LIKE '{0}%'", dssId.Replace("'", "''")));
                        idColumn = "A_ID";

                        if (foundRows.Length == 1)
                            return Converter.ToInteger(foundRows[0]["A_ID"], -1);

                        break;

                    case "DEPT":
                        foundRows = lookupTable.Select(string.Format(
                            "D_DESC LIKE '{0}%'", dssId.Replace("'", "''")));
                        idColumn = "D_ID";
                        break;

                    case "TRANS":
                        foundRows = lookupTable.Select(string.Format(
                            "T_NAME LIKE '{0}%'", dssId.Replace("'", "''")));
                        idColumn = "T_ID";
                        break;

                    case "JOBTYPE":
                        foundRows = lookupTable.Select(string.Format(
                            "JT_DESC LIKE '{0}%'", dssId.Replace("'", "''")));
                        idColumn = "JT_ID";
                        break;

                    default:
                        return -1;
                }
            }
            catch (Exception)
            {
                // An invalid filter expression makes `Select` throw; the error is logged and
                // rethrown to the caller.
                Logger.Error("Failed to find an id");
                throw;
            }

            // Exactly one prefix match returns its id. For example "Sm" matching "Smith" and
            // "Smyth" is ambiguous and gives -1.
            if (foundRows.Length == 1)
                return Converter.ToInteger(foundRows[0][idColumn], -1);

            return -1;
        }

        /// <summary>
        /// Clears the Add-In form.
        /// </summary>
        private void ClearForm()
        {
            // Returns the form to its empty state so the hidden form can be reused for the next
            // device.
            ButtonSetPassword.Visibility = BarItemVisibility.Never;

            // The grid stays bound to the same list, so clearing it and calling `RefreshData`
            // below empties the grid.
            audioFiles.Clear();
            lookUpEditTypist.EditValue = null;
            lookUpEditJobtype.EditValue = null;
            lookUpEditDepartment.EditValue = null;
            lookUpEditAuthor.EditValue = null;
            _passwordForm.Initialize("");
            textEditUser1.Text = string.Empty;
            textEditUser2.Text = string.Empty;
            textEditUser3.Text = string.Empty;
            textEditUser4.Text = string.Empty;
            textEditUser5.Text = string.Empty;
            // Labels go back to the grid column captions, undoing any jobtype-specific names set
            // by `SetCustomUserFieldDescription`.
            layoutControlItemUser1.Text = colUser1.Caption;
            layoutControlItemUser2.Text = colUser2.Caption;
            layoutControlItemUser3.Text = colUser3.Caption;
            layoutControlItemUser4.Text = colUser4.Caption;
            layoutControlItemUser5.Text = colUser5.Caption;
            textEditUser1.Enabled = true;
            textEditUser2.Enabled = true;
            textEditUser3.Enabled = true;
            textEditUser4.Enabled = true;
            textEditUser5.Enabled = true;
            // 2 is the value that `UpdateAudioFileFromForm` treats as "leave each file's priority
            // unchanged".
            imageComboBoxEditPriority.EditValue = 2;
            memoEditNotes.Text = string.Empty;
            checkEditConfidential.Checked = false;
            // Clearing the device name means a later `DeviceRemoved` for the old device no longer
            // closes the form.
            _sourceDevice = string.Empty;
            DriveLetters = null;
            labelJobsSource.Text = " ";
            gridView1.RefreshData();

            // Disposing `_dss` makes the next `GetDSSObject` build a new object and check support
            // for the new device.
            if (_dss != null)
            {
                _dss.Dispose();
                _dss = null;
            }
        }

        /// <summary>
        /// Update the properties of a Drabetia file with values from the form.
        /// </summary>
        /// <param name="thisFile">Drabetia job.</param>
        private void UpdateAudioFileFromForm(AudioFile thisFile)
        {
            // Only editors that hold a value override the file, so blank editors keep each file's
            // own value. For example, with only an author chosen, Apply changes `AuthorId` and
            // nothing else among the lookups.
            if ((lookUpEditAuthor.EditValue != null) && (lookUpEditAuthor.EditValue.ToString() != string.Empty))
                thisFile.AuthorId = Converter.ToInteger(lookUpEditAuthor.EditValue, -1);

            if ((lookUpEditJobtype.EditValue != null) && (lookUpEditJobtype.EditValue.ToString() != string.Empty))
                thisFile.JobtypeId = Converter.ToInteger(lookUpEditJobtype.EditValue, -1);

            if ((lookUpEditDepartment.EditValue != null) && (lookUpEditDepartment.EditValue.ToString() != string.Empty))
                thisFile.DepartmentId = Converter.ToInteger(lookUpEditDepartment.EditValue, -1);

            if ((lookUpEditTypist.EditValue != null) && (lookUpEditTypist.EditValue.ToString() != string.Empty))
                thisFile.TypistId = Converter.ToInteger(lookUpEditTypist.EditValue, -1);

            // User fields and notes are copied only when non-empty, so Apply cannot clear a file's
            // text.
            if (textEditUser1.Text != string.Empty)
                thisFile.User1 = textEditUser1.Text;

            if (textEditUser2.Text != string.Empty)
                thisFile.User2 = textEditUser2.Text;

            if (textEditUser3.Text != string.Empty)
                thisFile.User3 = textEditUser3.Text;

            if (textEditUser4.Text != string.Empty)
                thisFile.User4 = textEditUser4.Text;

            if (textEditUser5.Text != string.Empty)
                thisFile.User5 = textEditUser5.Text;

            if (memoEditNotes.Text != string.Empty)
                thisFile.Notes = memoEditNotes.Text;

            // The three checkboxes always overwrite the file's flags, unlike the optional fields
            // above.
            thisFile.RemoveAfterImport = checkEditRemoveFile.Checked;
            thisFile.Confidential = checkEditConfidential.Checked;
            thisFile.ImportFile = checkEditImport.Checked;

            // `EditValue` is unboxed as int, so a non-int value throws here and
            // `ButtonApply_Click` logs it. The value 2 leaves the file's priority untouched.
            if ((imageComboBoxEditPriority.EditValue != null) && ((int)imageComboBoxEditPriority.EditValue != 2))
                thisFile.Priority = (int)imageComboBoxEditPriority.EditValue;
        }

        /// <summary>
        /// Creates an DSS object to be used when working with Olympus files.
        /// </summary>
        /// <returns></returns>
        private bool GetDSSObject()
        {
            // Attempt to create a DSSFileSupport object if one hasn't been setup yet
            if (_dss == null)
            {
                // Built only when none exists, so all DSS work shares one object until `ClearForm`
                // disposes it.
                _dss = new DSSFileSupport();

                // Support is checked against the current `_sourceDevice`.
                if (!_dss.DssSupported(_sourceDevice))
                {
                    return false;
                }

                // Encrypted headers raise `NeedPassword`; this handler answers it through
                // `GetPassword`.
                _dss.NeedPassword += dss_NeedPassword;
            }

            return true;
        }

        ///<summary>
        ///Need to handle the Dss's NeedPassword EventHandler in a way that makes sense in the Add-In.
        ///</summary>
        ///<param name="sender">Dss support.</param>
        ///<param name="e">Need Password event arguments.</param>
        private void dss_NeedPassword(object sender, NeedPasswordEventArgs e)
        {
            // The device id from the event is the key for stored passwords. `PromptPassword`
            // forces the dialog even when a stored password exists.
            e.Password = GetPassword(e.DeviceId, e.PromptPassword);
        }

        /// <summary>
        /// Determines whether the extension belongs to a DSS or DS2 file.
        /// </summary>
        /// <param name="extension">File extension.</param>
        /// <returns>True for DSS or DS2 files.</returns>
        private static bool isDSSFile(string extension)
        {
            // Both DSS extensions are matched case-insensitively, so ".DSS" and ".Ds2" also count.
            return extension.Equals(".ds2", StringComparison.OrdinalIgnoreCase) || extension.Equals(".dss", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Native conversion entry point used by `ConvertWavToSpeexFile`. With no `CharSet` given,
        /// strings are marshalled as ANSI.
        /// </summary>
        [DllImport("WSVOXWAV.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern int Function3(string InputFileName, string OutputFileName, int MagicNumber1, int MagicNumber2);

        /// <summary>
        /// True only for an existing .wav file whose header gives a 16000 Hz sample rate.
        /// </summary>
        private static bool isPCM16KFile(string wavFileName)
        {
            FileInfo wavFile = new FileInfo(wavFileName);
            if (!wavFile.Exists)
                return false;

            if (!wavFile.Extension.Equals(".wav", StringComparison.OrdinalIgnoreCase))
                return false;

            // A canonical RIFF/WAVE header is 44 bytes, with the sample rate as a little-endian
            // int at offset 24. A file with extra chunks before "fmt " would put other bytes at
            // that offset.
            byte[] headerBytes = new byte[44];

            using (FileStream stream = new FileStream(wavFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                stream.Read(headerBytes, 0, 44);
                stream.Close();
            }

            // If the file is shorter than 28 bytes, the unread bytes stay zero, the rate reads as
            // 0, and the result is false.
            System.Int32 sampleRate = BitConverter.ToInt32(headerBytes, 24);
            return sampleRate == 16000;
        }

        /// <summary>
        /// Finds a password in a fixed order: a pending password from Set Password, then a stored
        /// one unless prompting is forced, then the dialog. A cancelled dialog returns "".
        /// </summary>
        private string GetPassword(string authorId, bool alwaysPromptPassword = false)
        {
            // The Set Password button appears once any file has asked for a password.
            ButtonSetPassword.Visibility = BarItemVisibility.Always;
            string password = string.Empty;

            // A pending password is used once: it is saved under this id and then cleared.
            if (!string.IsNullOrEmpty(encryptionPassword))
            {
                SavePassword(authorId, encryptionPassword);
                password = encryptionPassword;
                encryptionPassword = "";
                return password;
            }

            if (!alwaysPromptPassword)
            {
                if (LookupPassword(authorId, out password))
                    return password;
            }

            // ***This gets the password from the user from the form that pops up***
            DialogResult dialogResult;

            // While the modal progress dialog is up, the password dialog is owned by it so it
            // appears above it.
            if (_progressForm.Visible)
                dialogResult = _passwordForm.ShowDialog(_progressForm);
            else
                dialogResult = _passwordForm.ShowDialog(this);

            // Only a password confirmed with OK is saved for this id and returned.
            if (dialogResult == DialogResult.OK)
            {
                password = _passwordForm.Password;
                SavePassword(authorId, password);
                return password;
            }

            return string.Empty;
        }

        /// <summary>
        /// Searches the EncryptionInfo setting, which `SavePassword` writes as Users/User elements
        /// with an Id attribute and a DSSPassword child.
        /// </summary>
        private bool LookupPassword(string authorId, out string password)
        {
            password = string.Empty;

            // An empty setting means nothing has been stored yet.
            if (Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.EncryptionInfo.Length == 0)
                return false;

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading the stored XML never fetches external resources.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.EncryptionInfo);
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName("User");

            foreach (XmlNode node in nodeList)
            {
                // Matches on the first attribute of each User element and returns its first
                // child's text; the first match wins.
                if (node.Attributes[0].Value == authorId)
                {
                    password = node.FirstChild.InnerText;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Inserts or updates the password for an id in the EncryptionInfo XML and saves the
        /// settings. An empty password is not stored and returns false.
        /// </summary>
        private bool SavePassword(string AuthorId, string Password)
        {
            if (Password.Length == 0)
                return false;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            // With no stored XML, a new document is started with a declaration and an empty Users
            // root.
            if (Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.EncryptionInfo.Length == 0)
            {
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmlDoc.AppendChild(xmldecl);

                XmlElement userListNode = xmlDoc.CreateElement("Users");
                xmlDoc.AppendChild(userListNode);
            }
            else
                xmlDoc.LoadXml(Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.EncryptionInfo);

            XmlNodeList nodeList = xmlDoc.GetElementsByTagName("User");
            // An existing entry for the id gets its password replaced and the settings are saved
            // straight away.
            foreach (XmlNode node in nodeList)
            {
                if (node != null && node.Attributes != null && node.Attributes.Count > 0 && node.Attributes[0].Value == AuthorId)
                {
                    node.FirstChild.InnerText = Password;
                    Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.EncryptionInfo = xmlDoc.OuterXml;
                    Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.Save();
                    return true;
                }
            }

            XmlElement userNode = xmlDoc.CreateElement("User");
            userNode.SetAttribute("Id", AuthorId);

            XmlElement encryptionPasswordNode = xmlDoc.CreateElement("DSSPassword");
            encryptionPasswordNode.InnerText = Password;
            userNode.AppendChild(encryptionPasswordNode);
            // The declaration is appended first, so `LastChild` is the Users root; a new User is
            // added there.
            xmlDoc.LastChild.AppendChild(userNode);

            Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.EncryptionInfo = xmlDoc.OuterXml;
            Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.Save();
            return true;
        }

        /// <summary>
        /// Compares full paths case-insensitively through `ToUpper`, so "E:\A.DSS" and "e:\a.dss"
        /// count as the same file.
        /// </summary>
        private bool AudioFileExists(string audioFile)
        {
            foreach (AudioFile thisAudioFile in audioFiles)
            {
                if (thisAudioFile.FilePath.ToUpper() == audioFile.ToUpper())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Never throws. It returns true when there is nothing to delete or the delete succeeds,
        /// and false when an exception was logged.
        /// </summary>
        private static bool TryToDelete(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                    return true;

                FileInfo inFile = new FileInfo(fileName);
                // Read-only is cleared only when the attributes are exactly ReadOnly or
                // ReadOnly|Archive. A file with ReadOnly|Hidden keeps the flag, `File.Delete` then
                // throws, and the method returns false.
                if (inFile.Attributes.Equals(FileAttributes.ReadOnly | FileAttributes.Archive) || inFile.Attributes == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(fileName, FileAttributes.Normal);
                }

                File.Delete(fileName);
                return true;
            }
            catch (IOException e)
            {
                Logger.Error("An IO exception occurred while attempting to remove file {0}", fileName, e);
                return false;
            }
            catch (Exception e)
            {
                Logger.Error("An unknown exception occurred while attempting to remove file {0}", fileName, e);
                return false;
            }
        }

        #region Events
        /// <summary>
        /// Validates the SSL certificate presented by the remote server.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="policyErrors"></param>
        /// <returns>Flag indicating certificate acceptability.</returns>
        private static bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors)
        {
            // Accepts any certificate when the IgnoreSSLCertificateWarnings registry value is "1".
            // Otherwise it accepts only a certificate with no policy errors. A failure while
            // reading the registry rejects the certificate.
            try
            {
                object oValue = GetDrabeTiaRegistryKey("IgnoreSSLCertificateWarnings", @"SOFTWARE\DrabeTia\General", "0");
                if (oValue.ToString() == "1")
                {
                    Logger.Debug("Allowing invalid certificate. Policy errors = {0}", policyErrors);
                    return true;
                }

                Logger.Debug("Policy errors = {0}", policyErrors);
                return (policyErrors == SslPolicyErrors.None);
            }
            catch (Exception e)
            {
                Logger.Error("An error occured while attempting to validate the SSL certificate", e);
                return false;
            }
        }

        /// <summary>
        /// Looks in the current-user key first, then the local-machine key, then returns
        /// `defaultValue`. For example, no user value and a machine value "1" give "1".
        /// </summary>
        private static object GetDrabeTiaRegistryKey(string keyName, string keyPath, object defaultValue)
        {
            RegistryKey userKey = Registry.CurrentUser.OpenSubKey(keyPath);
            object oValue = userKey != null ? userKey.GetValue(keyName) : null;
            if (null == oValue)
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath);
                // An existing machine key without the value also yields `defaultValue`, through
                // `GetValue`'s second argument.
                if (null != key)
                    oValue = Registry.LocalMachine.OpenSubKey(keyPath).GetValue(keyName, defaultValue);
                else
                    oValue = defaultValue;
            }

            return oValue;
        }

        private void FormImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Subscribers are told on every close attempt, including ones cancelled below.
                if (AddinClosingEvent != null) AddinClosingEvent(null, new EventArgs());

                // A user close while `Tag` is false is turned into hide-and-clear, so the same
                // instance can be reused. Other close reasons, or `Tag` set to true, let the form
                // close.
                if ((e.CloseReason == CloseReason.UserClosing) && ((bool)Tag == false))
                {
                    e.Cancel = true;
                    Hide();
                    ClearForm();
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Exception in FormImport.FormImport_FormClosing", exception);
            }
        }

        //Apply To All, or To selected button
        private void ButtonApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Both Apply buttons share this handler and are told apart by `Name`. Apply To All
                // updates every listed file, including rows whose import box is unchecked.
                SimpleButton clickedButton = sender as SimpleButton;
                if (clickedButton.Name == ButtonApplyToAll.Name)
                    foreach (AudioFile tempAudioFile in audioFiles)
                        UpdateAudioFileFromForm(tempAudioFile);
                else
                {
                    // With no selected rows, the user hears a beep and nothing changes.
                    if (gridView1.SelectedRowsCount == 0)
				{
                    System.Media.SystemSounds.Exclamation.Play();
                    return;
                }

                    // `GetSelectedRows` returns row handles, which `GetRow` turns into the bound
                    // `AudioFile` objects.
                    int[] rows = gridView1.GetSelectedRows();
                    foreach (int row in rows)
                        UpdateAudioFileFromForm(gridView1.GetRow(row) as AudioFile);
                }

                // Needed because the ArrayList does not notify the grid of property changes.
                gridView1.RefreshData();
            }
            catch (Exception exception)
            {
                Logger.Error("Exception in FormImport.ButtonApply_Click", exception);
            }
        }

        private void lookUpEditAuthor_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing the author editor leaves the department and jobtype editors as they
                // are.
                if (lookUpEditAuthor.EditValue == null)
                    return;

                Logger.Debug("lookupEditAuthorValue trying to parse " + lookUpEditAuthor.EditValue.ToString());

                int selectedAuthorId;
                // Only an integer author id triggers the lookup; the id is used in a Select filter
                // below.
                if (int.TryParse(lookUpEditAuthor.EditValue.ToString(), out selectedAuthorId))
                {
                    Logger.Debug("lookupEditAuthorValue try parse successful.  Value of author selected = " + selectedAuthorId.ToString());
                    DataRow[] foundAuthorRows;
                    if (_fullauthorlist != null)
                    {
                        foundAuthorRows = _fullauthorlist.Select("A_ID = " + lookUpEditAuthor.EditValue.ToString());
                    }
                    else
                    {
                        foundAuthorRows = _authors.Select("A_ID = " + lookUpEditAuthor.EditValue.ToString());
                    }

                    if (foundAuthorRows != null && foundAuthorRows.Length == 1)
                    {
                        // Fills department and jobtype with the author's defaults. Setting the
                        // jobtype raises `lookUpEditJobtype_EditValueChanged`, which relabels the
                        // user fields. This happens only when exactly one author row matches.
                        lookUpEditDepartment.EditValue = foundAuthorRows[0]["A_DEPT"];
                        lookUpEditJobtype.EditValue = foundAuthorRows[0]["A_JOBTYPE"];
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Exception in FormImport.lookUpEditAuthor_EditValueChanged", exception);
            }
        }
        #endregion

        #region Control events

        private void ButtonClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Goes through `FormImport_FormClosing`, so this normally hides the form instead
                // of closing it.
                Close();
            }
            catch (Exception exception)
            {
                Logger.Error("Exception in FormImport.ButtonClose_ItemClick", exception);
            }
        }

        private void ButtonAddFiles_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Removes focus from any grid row before the dialog opens.
                gridView1.FocusedRowHandle = -1;

                using (OpenFileDialog fileDialog = new OpenFileDialog() { Multiselect = true })
                {
                    // The remembered folder is used only on the first dialog.
                    if (!addFilesInitialDirectorySet)
                    {
                        fileDialog.InitialDirectory = _addFilesDirectoryPath;
                        addFilesInitialDirectorySet = true;
                    }

                    // When attached drives were passed in, the first one in the comma list
                    // replaces the start folder on every dialog.
                    if ((AttachedDrives.Length > 0))
                    {
                        string[] ListOfDrives = AttachedDrives.Split(',');
                        if ((ListOfDrives != null) && (ListOfDrives.Length != 0))
                            fileDialog.InitialDirectory = ListOfDrives[0];
                    }

                    // Filter text comes from settings; the index restores the filter the user
                    // chose last time.
                    fileDialog.Filter = Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.AddFilesFilter;
                    fileDialog.FilterIndex = _addFilesFilterIndex;
                    fileDialog.CheckFileExists = true;
                    fileDialog.Title = LangStrings.SelectFilesToImportDialogCaption;

                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        _addFilesFilterIndex = fileDialog.FilterIndex;

                        if (fileDialog.FileNames.Length == 0)
                            return;

                        // The folder of the first chosen file becomes the remembered folder.
                        _addFilesDirectoryPath = Path.GetDirectoryName(fileDialog.FileNames[0]);

                        foreach (string file in fileDialog.FileNames)
                        {
                            // The extension is accepted when its upper-case form appears anywhere
                            // in the upper-cased `ImportFileFilter`. For example, with
                            // "*.dss|*.wav", "note.WAV" passes and "note.mp3" is dropped without a
                            // message.
                            if (Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.ImportFileFilter.ToUpper().Contains(Path.GetExtension(file).ToUpper()) == true)
                            {
                                if (AudioFileExists(file) == false)
                                {
                                    AddAudioFile(file);
                                }
                            }
                        }

                        // The grid is bound the first time files exist; later additions only need
                        // a refresh.
                        if (gridControl1.DataSource == null && audioFiles.Count > 0)
                            gridControl1.DataSource = audioFiles;

                        gridView1.RefreshData();
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Exception in FormImport.ButtonAddFiles_ItemClick", exception);
            }
        }

        private void ButtonPlay_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Playing needs exactly one selected row, the same rule
                // `gridView1_SelectionChanged` uses to enable the button.
                if (gridView1.SelectedRowsCount != 1)
                {
                    System.Media.SystemSounds.Exclamation.Play();
                    return;
                }

                int[] rows = gridView1.GetSelectedRows();
                AudioFile audioFile = gridView1.GetRow(rows[0]) as AudioFile;

                if (isDSSFile(audioFile.FileExtension))
                {
                    // A DSS file must have its header read into `_dss` before `StartPlay`, because
                    // playback acts on the last header read.
                    if (!GetDSSObject() || !_dss.ReadHeader(audioFile.FilePath))
                    {
                        System.Media.SystemSounds.Exclamation.Play();
                        return;
                    }

                    if (!_dss.StartPlay())
                    {
                        // The error box is shown only for encrypted files; every failure also
                        // beeps.
                        if (_dss.IsEncrypted)
                            MessageBox.Show(LangStrings.PlayFailedError, @"Drabetia", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        System.Media.SystemSounds.Exclamation.Play();
                        return;
                    }
                }
                else
                {
                    // Files the helper recognises play through it. Anything else is opened with
                    // its associated program through `Process.Start`, which can return null when
                    // an existing process handles the file; Stop then has nothing to close.
                    if (_blackberry.isBlackberryFile(audioFile.FilePath))
                    {
                        _blackberry.PlayBlackberryFile(audioFile.FilePath);
                    }
                    else
                        _playbackProcess = Process.Start(audioFile.FilePath);
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Exception in FormImport.ButtonPlay_ItemClick", exception);
            }
        }

        private void ButtonStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // `Refresh` updates the cached state before `HasExited` is checked.
                // `CloseMainWindow` asks the player to close rather than killing it, and the
                // handle is then released.
                if (_playbackProcess != null)
                {
                    _playbackProcess.Refresh();

                    if (!_playbackProcess.HasExited)
                        _playbackProcess.CloseMainWindow();

                    _playbackProcess.Dispose();
                    _playbackProcess = null;
                }

                // stop any playback
                if (_dss != null)
                    _dss.StopPlay();

                // All three kinds of playback are stopped; any exception is ignored so Stop never
                // shows an error.
                _blackberry.StopPlayingBlackberryFile();
            }
            catch
            {
            }
        }

        private void ButtonSetPassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Exactly one selected row is required.
                if (gridView1.SelectedRowsCount != 1)
                {
                    System.Media.SystemSounds.Exclamation.Play();
                    return;
                }

                int[] rows = gridView1.GetSelectedRows();
                AudioFile audioFile = gridView1.GetRow(rows[0]) as AudioFile;
                string password = string.Empty;

                // Without DSS support there is no device to key the password to.
                if (!GetDSSObject())
                {
                    System.Media.SystemSounds.Exclamation.Play();
                    return;
                }

                DialogResult dialogResult;

                if (_progressForm.Visible)
                    dialogResult = _passwordForm.ShowDialog(_progressForm);
                else
                    dialogResult = _passwordForm.ShowDialog(this);

                if (dialogResult == DialogResult.OK)
                {
                    string deviceid = string.Empty;
                    // If the device id cannot be read, the password is kept pending; `GetPassword`
                    // then uses it for the next `NeedPassword` and saves it under the id that
                    // event supplies.
                    if (!_dss.GetDeviceId(ref deviceid))
                    {
                        encryptionPassword = _passwordForm.Password;
                        return;
                    }

                    password = _passwordForm.Password;
                    // Otherwise it is stored at once under the device id, which is the key
                    // `LookupPassword` searches.
                    SavePassword(deviceid, password);

                    gridView1.RefreshData();
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Exception in FormImport.ButtonSetPassword_ItemClick", exception);
            }
        }

        private void ButtonImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Removes focus from any grid row before the import starts.
            gridView1.FocusedRowHandle = -1;
            // Builds the helper from the proxy's URI and the `MobileWebServiceURL` setting;
            // `UploadToServer` builds one the same way for each file.
            MobileWebServiceHelper mobileEndpointClient = new MobileWebServiceHelper(_importToMobileWebService.URI, Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.MobileWebServiceURL);

            string testAvailabilityMessage = string.Empty;
            try
            {
                testAvailabilityMessage = mobileEndpointClient.TestAvailability();
                // The reply must equal this exact sentence; any other reply is shown to the user
                // as an error and no import starts.
                if (testAvailabilityMessage == "Valid Blackberry license, good SQL Connection String and valid Upload Folder entry")
                {
                    // The worker starts first. `ShowDialog` then blocks until
                    // `backgroundWorker1_DoWork` hides the progress form, after which the cancel
                    // handler is detached so repeated imports do not add duplicate subscriptions.
                    backgroundWorker1.RunWorkerAsync();
                    _progressForm.CancelUpload += new EventHandler(progressForm_CancelUpload);
                    _progressForm.ShowDialog(this);
                    _progressForm.CancelUpload -= new EventHandler(progressForm_CancelUpload);
                }
                else
                    MessageBox.Show(this, testAvailabilityMessage, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                // Any exception from the availability check is logged and the user sees only the
                // generic endpoint message.
                Logger.Error((object)exception);
                MessageBox.Show(this, MobileWebServiceCheckFailureMessage, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs `ImportFiles` on the worker thread; a false result is only logged.
            if (!ImportFiles())
            {
                Logger.Debug("Failed to import files.");
            }

            // Hiding the progress form ends the modal `ShowDialog` in `ButtonImport_ItemClick`.
            _progressForm.HideProgressForm();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

            // `RefreshGridControl` marshals to the UI thread itself, so it works from whichever
            // thread raises this event.
            RefreshGridControl();

        }

        #endregion

        #region Private functions

        /// <summary>
        /// Converts a PCM file to a .vox file with a random name in the temp folder, logs the time
        /// taken and both sizes in KB, and returns the new path. It throws when no output file was
        /// created.
        /// </summary>
        private string ConvertToGSM(string inputPcmFilename, AudioFile audioFile)
        {
            AudioConvert conversion = new AudioConvert();
            conversion.Register("DrabeTia", "+1-555-0100");

            Logger.Info("Converting to gsm wav.");
            DateTime startTime = System.DateTime.Now;

            FileInfo inputFileInfo = new FileInfo(inputPcmFilename);

            // `GetRandomFileName` includes its own extension; `ChangeExtension` replaces it, so
            // "x1y2z3ab.c4d" becomes "x1y2z3ab.vox".
            string outputVOXFilename = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            outputVOXFilename = Path.ChangeExtension(outputVOXFilename, ".vox");

            conversion.ConvertToVOX(inputPcmFilename, outputVOXFilename, true, true);

            TimeSpan runningTime = System.DateTime.Now - startTime;
            FileInfo outputFileInfo = new FileInfo(outputVOXFilename);
            Logger.Debug("Conversion to gsm: Time={0}, File={1}, InputFileSize={2}kb, OutputFileSize={3}kb", runningTime.ToString(), audioFile.FileName, (inputFileInfo.Length / 1024).ToString().PadLeft(5, ' '), (outputFileInfo.Length / 1024).ToString().PadLeft(5, ' '));

            if (!File.Exists(outputVOXFilename))
            {
                throw new Exception("Output file " + outputVOXFilename + " was not created,  Converting Wav To GSM vox File failed");
            }

            return outputVOXFilename;
        }

        private string ConvertWavToSpeexFile(string tempWavFile)
        {
            // Fixed arguments passed unchanged to the native `Function3`.
            int speexMagicNumber1 = 1587593568;
            int speexMagicNumber2 = 135618950;

            string speexFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            speexFile = Path.ChangeExtension(speexFile, ".vox");

            Logger.Debug("speex file = {0} (output), tempwavfile = {1} (intput)", speexFile, tempWavFile);

            // The native return value is ignored; success is judged only by whether the output
            // file exists.
            Function3(tempWavFile, speexFile, speexMagicNumber1, speexMagicNumber2);

            if (!File.Exists(speexFile))
            {
                throw new Exception("Output file " + speexFile + " was not created,  Converting Wav To Speex File failed");
            }

            return speexFile;
        }

        /// <summary>
        /// Unlike `isDSSFile`, this matches .ds2 only, case-insensitively.
        /// </summary>
        private static bool isDs2File(string fileExtension)
        {
            return fileExtension.Equals(".ds2", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks one file against the upload rules and collects every failed rule into a single
        /// `FailedImport` entry. For example, a confidential file with no typist and author -1 gets
        /// "MissingTypistId, MissingAuthorId". Returns true only when all rules pass.
        /// </summary>
        private bool IsValid(AudioFile audioFile, ref List<FailedImport> failedImports)
        {
            bool retVal = true;
            FailedImport tempFailedImport = new FailedImport { File = audioFile.FileName, Reasons = string.Empty };

            // A confidential job needs a typist id greater than 0, read through `GetSafeInt`.
            if (audioFile.Confidential && Constants.GetSafeInt(audioFile.TypistId) <= 0)
            {
                Logger.Warning("{0} skipped cause confidential job does not have the typist id", audioFile.FileName);
                tempFailedImport.Reasons = LangStrings.MissingTypistId;
                retVal = false;
            }

            // Only -1 counts as a missing author or department; other values pass these checks.
            if (audioFile.AuthorId == -1)
            {
                Logger.Warning("{0} skipped cause it does not have the author id", audioFile.FileName);
                if (tempFailedImport.Reasons != string.Empty)
                    tempFailedImport.Reasons += string.Format(", {0}", LangStrings.MissingAuthorId);
                else
                    tempFailedImport.Reasons = LangStrings.MissingAuthorId;

                retVal = false;
            }

            if (audioFile.DepartmentId == -1)
            {
                Logger.Warning("{0} skipped cause it does not have the department id", audioFile.FileName);
                if (tempFailedImport.Reasons != string.Empty)
                    tempFailedImport.Reasons += string.Format(", {0}", LangStrings.MissingDeparmentId);
                else
                    tempFailedImport.Reasons += LangStrings.MissingDeparmentId;

                retVal = false;
            }

            if (!retVal)
            {
                failedImports.Add(tempFailedImport);
            }

            return retVal;
        }

        /// <summary>
        /// When the user has asked to cancel, the file is recorded as canceled and its temp file is
        /// deleted. Returning true tells the caller to stop.
        /// </summary>
        private bool isCancellationPending(ref List<FailedImport> failedImports, AudioFile audioFile, string tempFilename)
        {
            if (backgroundWorker1.CancellationPending)
            {

                Logger.Info("Upload Canceled");
                failedImports.Add(new FailedImport() { File = audioFile.FileName, Reasons = LangStrings.UploadCanceled });

                if (File.Exists(tempFilename))
                {
                    Logger.Info("Deleting {0}", tempFilename);
                    TryToDelete(tempFilename);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decrypts the DSS file whose header was last read into `_dss` to a temp .wav file and
        /// returns the path. It throws when `Decrypt` reports failure.
        /// </summary>
        private string DecryptToWav(AudioFile audioFile)
        {
            Logger.Info("Decrypting audio file to wav.");
            DateTime startTime = System.DateTime.Now;

            string tempWavFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            TryToDelete(tempWavFile);

            tempWavFile = Path.ChangeExtension(tempWavFile, ".wav");
            Logger.Debug("Temp path {0}", tempWavFile);
            // `Decrypt` takes the path by ref and may change it; the returned path is the one it
            // leaves.
            bool result = _dss.Decrypt(ref tempWavFile);

            TimeSpan runningTime = System.DateTime.Now - startTime;
            FileInfo fileInfo = new FileInfo(tempWavFile);
            if (File.Exists(tempWavFile))
                Logger.Debug("Decrypt to wav: Time={0}, File={1}, InputFileSize={2}kb, OutputFileSize={3}kb",
                    runningTime.ToString(), audioFile.FileName, audioFile.FileSize.ToString().PadLeft(5, ' '),
                    (fileInfo.Length / 1024).ToString().PadLeft(5, ' '));
            else
                Logger.Debug("Failed to decrypt {0} to wav", audioFile.FileName);

            // The log line above runs before this check, so a failed decrypt is logged before the
            // exception is thrown.
            if (!result)
                throw new Exception("Failed to decrypt the DS2 file.");

            return tempWavFile;
        }

        /// <summary>
        /// Like `DecryptToWav`, but converts an unencrypted header-loaded file with
        /// `ConvertToWave`.
        /// </summary>
        private string ConvertToWav(AudioFile audioFile)
        {
            Logger.Info("Convert audio file to wav.");
            DateTime startTime = System.DateTime.Now;

            string tempWavFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            tempWavFile = Path.ChangeExtension(tempWavFile, ".wav");
            Logger.Debug("Temp path {0}", tempWavFile);

            // Removing any file at the target name first keeps a leftover file from passing the
            // existence check in the log step.
            TryToDelete(tempWavFile);
            bool result = _dss.ConvertToWave(tempWavFile);

            TimeSpan runningTime = System.DateTime.Now - startTime;
            FileInfo fileInfo = new FileInfo(tempWavFile);
            if (File.Exists(tempWavFile))
                Logger.Debug("Conversion to wav: Time={0}, File={1}, InputFileSize={2}kb, OutputFileSize={3}kb",
                    runningTime.ToString(), audioFile.FileName, audioFile.FileSize.ToString().PadLeft(5, ' '),
                    (fileInfo.Length / 1024).ToString().PadLeft(5, ' '));
            else
                Logger.Debug("Failed to convert {0} to wav", audioFile.FileName);

            if (!result)
                throw new Exception("Failed to convert the audio file to wav.");

            return tempWavFile;
        }

        /// <summary>
        /// Uploads one file and creates its job. A file the helper recognises needs a licence
        /// first. `UploadFile` exceptions reach the caller; job-creation failures come back as
        /// false with `uploadFailure` set.
        /// </summary>
        private bool UploadToServer(AudioFile audioFile, ref string jobNumber, ref string uploadFailure)
        {
            MobileWebServiceHelper mobileRequestSoapClient = new MobileWebServiceHelper(_importToMobileWebService.URI, Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties.Settings.Default.MobileWebServiceURL);

            // Only helper-recognised files go through the licence check, using the Sim and Email
            // values set in `AddBlackberryFile`.
            if (_blackberry.isBlackberryFile(audioFile.FilePath))
            {
                Logger.Debug("Found a blackberry file, checking license...");
                if (!CheckBlackBerryLicense(audioFile, mobileRequestSoapClient))
                {
                    Logger.Error("Failed to import file: No license available");
                    uploadFailure = "No license available";
                    return false;
                }
            }

            UploadFile(audioFile, mobileRequestSoapClient);

            // The job is created only after all chunks were sent, and it references the uploaded
            // file by name.
            return CreateJobInDatabase(audioFile, mobileRequestSoapClient, ref jobNumber, ref uploadFailure,userid,password);
        }

        private bool CheckBlackBerryLicense(AudioFile audioFile, MobileWebServiceHelper mobileRequestSoapClient)
        {
            // The author id, Sim and Email identify the licence request.
            string testAvailabilityMessage = mobileRequestSoapClient.CheckBlackberryLicense(audioFile.AuthorId.ToString(), audioFile.Sim, audioFile.Email);

            if (testAvailabilityMessage.ToUpper() == BlackberryLicenseCheckSuccessMessage)
            {
                Logger.Debug("Found blackberry license");
                return true;
            }
            else
            {
                Logger.Debug("Did not find a valid blackberry license. Check if there's one available");
                return false;
            }
        }

        private static void UploadFile(AudioFile audioFile, MobileWebServiceHelper mobileRequestSoapClient)
        {
            try
            {
                // `Attachments` is a comma list of suffixes. Each attachment file is named
                // "<original name without extension>_<suffix>" in the export folder. For example,
                // FileName "job1.dss" with suffix "a.pdf" and export folder "C:\tmp" reads
                // "C:\tmp\job1_a.pdf".
                if (audioFile.Attachments.Length > 0)
                {
                    string[] attachments = audioFile.Attachments.Split(',');
                    string dirPath = Path.GetDirectoryName(audioFile.FilePathAndNameToExport);
                    string origFilename = Path.GetFileNameWithoutExtension(audioFile.FileName);

                    foreach (string attachment in attachments)
                    {
                        string attachmentFilename = Path.Combine(dirPath, origFilename + "_" + attachment);
                        using (FileStream fileStream = new FileStream(attachmentFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            int numBytes = (int)fileStream.Length;
                            int bytesRead = 0;
                            //maximum chunk size
                            int readBytesBufferSize = new BasicHttpBinding("MobileRequestSoap").MaxBufferSize;
                            // The chunk size is `MaxBufferSize` of the "MobileRequestSoap" binding
                            // configuration, and the total sent is length / size + 1. With
                            // 65536-byte chunks, 150000 bytes gives 3 chunks of 65536, 65536 and
                            // 18928.
                            long fileChunks = Convert.ToInt64(fileStream.Length / readBytesBufferSize) + 1; //The number of loops needed to read and upload all of it

                            int currentFileChunk = 1;
                            while (numBytes > 0)
                            {
                                // The last chunk shrinks to the bytes left, so no padding is sent.
                                if (numBytes < readBytesBufferSize)
                                {
                                    readBytesBufferSize = numBytes;
                                }

                                byte[] binaryData = new byte[readBytesBufferSize];
                                int n = fileStream.Read(binaryData, 0, readBytesBufferSize);
                                // A read returning 0 ends the loop early instead of sending an
                                // empty chunk.
                                if (n == 0) break;
                                // Chunks are numbered from 1 and sent with the total, so the
                                // service can put them together in order.
                                mobileRequestSoapClient.UploadAttachment(audioFile.AuthorId.ToString(), string.Empty, string.Empty, fileChunks, currentFileChunk, origFilename + "_" + attachment, binaryData, string.Empty);
                                currentFileChunk++;

                                //The total bytes read since the file started
                                bytesRead += n;

                                //if there are still bytes to read in file, then just do a progress update
                                numBytes = numBytes - n;
                            }
                        }
                    }
                }

                // The main file is sent the same way, under the file name of
                // `FilePathAndNameToExport`, which can differ from the grid's `FileName`.
                using (FileStream fileStream = new FileStream(audioFile.FilePathAndNameToExport, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    int numBytes = (int)fileStream.Length;
                    int bytesRead = 0;
                    //maximum chunk size
                    int readBytesBufferSize = new BasicHttpBinding("MobileRequestSoap").MaxBufferSize;
                    // Same chunk count rule as for attachments.
                    long fileChunks = Convert.ToInt64(fileStream.Length / readBytesBufferSize) + 1; //The number of loops needed to read and upload all of it

                    int currentFileChunk = 1;
                    while (numBytes > 0)
                    {
                        if (numBytes < readBytesBufferSize)
                        {
                            readBytesBufferSize = numBytes;
                        }

                        byte[] binaryData = new byte[readBytesBufferSize];
                        int n = fileStream.Read(binaryData, 0, readBytesBufferSize);
                        if (n == 0) break;
                        mobileRequestSoapClient.UploadFile(audioFile.AuthorId.ToString(), string.Empty, string.Empty, fileChunks, currentFileChunk, Path.GetFileName(audioFile.FilePathAndNameToExport), binaryData, string.Empty);

                        currentFileChunk++;
                        //The total bytes read since the file started
                        bytesRead += n;

                        //if there are still bytes to read in file, then just do a progress update
                        numBytes = numBytes - n;
                    }
                }
            }
            catch (Exception exception)
            {
                // Logged and rethrown, so the caller skips creating a job for a partial upload.
                Logger.Error("Failed to upload file chunks", exception);
                throw;
            }
        }

        private static bool CreateJobInDatabase(AudioFile audioFile, MobileWebServiceHelper mobileRequestSoapClient, ref string jobNumber, ref string uploadFailure,string userid, string password)
        {
            try
            {
                // A negative jobtype is sent as an empty string rather than a number.
                string jobType = string.Empty;
                if (audioFile.JobtypeId >= 0)
                    jobType = audioFile.JobtypeId.ToString();

                // `ModifiedDate` is sent as yyyyMMddHHmmss, for example a file saved at 14:05:09
                // gives a string ending "140509". The file name must match the one used by
                // `UploadFile`.
                string returnJobNumber = mobileRequestSoapClient.CreateJobInDatabase(audioFile.AuthorId, string.Empty, string.Empty, jobType, string.Empty, audioFile.ModifiedDate.ToString("yyyyMMddHHmmss"), Path.GetFileName(audioFile.FilePathAndNameToExport),
                    audioFile.Priority, audioFile.TypistId, audioFile.Notes, audioFile.Attachments, audioFile.Confidential, audioFile.DepartmentId,
                    audioFile.User1, audioFile.User2, audioFile.User3, audioFile.User4, audioFile.User5, string.Empty,userid,password);

                // Set even when empty, so the caller always sees what the service returned.
                jobNumber = returnJobNumber;

                // A null or empty job number is the service's failure signal.
                if (string.IsNullOrEmpty(returnJobNumber))
                {
                    Logger.Error("Failed to upload file to mobile web service. Check Mobile Web Service logs.");
                    uploadFailure = "Failed to upload file to mobile web service. Check Mobile Web Service logs.";
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                // Service exceptions do not propagate; their message becomes the failure reason.
                Logger.Error(string.Format("Failed to upload file. {0}", exception.Message), exception);
                uploadFailure = exception.Message;
                return false;
            }
        }

        private void RefreshGridControl()
        {
            // Called from the worker's completion event; `Invoke` runs the refresh on the UI
            // thread and waits for it.
            if (InvokeRequired)
            {
                Invoke(new RefreshGridControlDelegate(RefreshGridControl));
                return;
            }
            // Rereads the whole ArrayList, showing status changes made during import.
            gridControl1.RefreshDataSource();
        }

        private void progressForm_CancelUpload(object sender, EventArgs e)
        {
            // `WorkerSupportsCancellation` is enabled, so this sets `CancellationPending`, which
            // `isCancellationPending` checks between steps.
            backgroundWorker1.CancelAsync();
        }
        #endregion

        #region Propeties

        /// <summary>
        /// Delegate types used by `Invoke` to re-enter these methods on the UI thread.
        /// </summary>
        private delegate void RefreshGridControlDelegate();

        private delegate void ShowHideDelegate(bool show);

        delegate void BackgroundWorkerDelegate(object sender, System.ComponentModel.DoWorkEventArgs e);

        delegate void DisplayMessageBoxDelegate(string msg);

        /// <summary>
        /// Src control we will skin.
        /// </summary>
        public string SkinName
        {
            set
            {
                string skinName = value;
            }
        }

        /// <summary>
        /// Allowed usb drives.
        /// </summary>
        public string[] DriveLetters
        {
            // Set by `FindFiles` to the drives last scanned and cleared by `ClearForm`.
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Callable from any thread. It shows or hides both toolbars and enables or disables both
        /// Apply buttons together.
        /// </summary>
        private void ShowHide(bool show)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowHideDelegate(ShowHide), new object[] { show });
                return;
            }

            bar1.Visible = show;
            bar2.Visible = show;
            ButtonApplyToAll.Enabled = show;
            ButtonApplyToSelected.Enabled = show;
        }

        /// <summary>
        /// Helper method for ImportFiles, display a messsage box.
        /// </summary>
        /// <param name="msg"></param>
        public void DisplayMessageBox(string msg)
        {
            // Callable from any thread; `Invoke` waits until the user closes the box.
            if (InvokeRequired)
            {
                Invoke(new DisplayMessageBoxDelegate(DisplayMessageBox), new object[] { msg });
                return;
            }

            MessageBox.Show(this, msg, MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Deletes the selected rows from the bound list, last to first, asking for the
            // selection again each time, because deleting a row shifts the handles of the rows
            // after it.
            if (e.KeyCode == Keys.Delete)
            {
                GridView gv = sender as GridView;

                for (int i = gv.GetSelectedRows().Length - 1; i >= 0; i--)
                {
                    gv.DeleteRow(gv.GetSelectedRows()[i]);
                }
            }
        }

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView gv = sender as GridView;
            // Play works on one file only, so the button is enabled only when exactly one row is
            // selected.
            if (gv.GetSelectedRows().Length == 1)
            {
                ButtonPlay.Enabled = true;
            }
            else
            {
                ButtonPlay.Enabled = false;
            }

        }

        private void lookUpEditJobtype_EditValueChanged(object sender, EventArgs e)
        {
            Logger.Debug("lookUpEditJobtype");

            try
            {
                // A cleared jobtype keeps the current user field labels.
                if (lookUpEditJobtype.EditValue == null) return;
                int jobtypeId = -1;

                Logger.Debug("lookUpEditJobtype_EditValueChanged trying to parse " + lookUpEditJobtype.EditValue.ToString());
                // Only an integer jobtype id relabels the user fields; other values are ignored.
                if (int.TryParse(lookUpEditJobtype.EditValue.ToString(), out jobtypeId))
                {
                    Logger.Debug("lookUpEditJobtype try parse successful.  Value of jobtype selected = " + jobtypeId.ToString());
                    SetCustomUserFieldDescription(jobtypeId);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("lookUpEditJobtype_EditValueChanged error=" + ex);
            }
        }

        /// <summary>
        /// Set the report works custom user field description based on the jobtypeId
        /// </summary>
        /// <param name="jobtypeId"></param>
        private void SetCustomUserFieldDescription(int jobtypeId)
        {
            Logger.Debug("SetCustomUserFieldDescription jobtypeId=" + jobtypeId.ToString());

            // Jobtype ids of 0 or below leave the labels unchanged.
            if (jobtypeId <= 0) return;

            // Field numbers 0 to 4 map to the five user fields.
            layoutControlItemUser1.Text = GetUserFieldDescription(jobtypeId, 0);
            layoutControlItemUser2.Text = GetUserFieldDescription(jobtypeId, 1);
            layoutControlItemUser3.Text = GetUserFieldDescription(jobtypeId, 2);
            layoutControlItemUser4.Text = GetUserFieldDescription(jobtypeId, 3);
            layoutControlItemUser5.Text = GetUserFieldDescription(jobtypeId, 4);
            // " " is the value `GetUserFieldDescription` returns for a field this jobtype does not
            // define. Such fields are disabled and emptied so Apply cannot copy old text into
            // files.
            textEditUser1.Enabled = (layoutControlItemUser1.Text != " ");
            textEditUser2.Enabled = (layoutControlItemUser2.Text != " ");
            textEditUser3.Enabled = (layoutControlItemUser3.Text != " ");
            textEditUser4.Enabled = (layoutControlItemUser4.Text != " ");
            textEditUser5.Enabled = (layoutControlItemUser5.Text != " ");
            if (textEditUser1.Enabled == false) textEditUser1.Text = "";
            if (textEditUser2.Enabled == false) textEditUser2.Text = "";
            if (textEditUser3.Enabled == false) textEditUser3.Text = "";
            if (textEditUser4.Enabled == false) textEditUser4.Text = "";
            if (textEditUser5.Enabled == false) textEditUser5.Text = "";
        }

        /// <summary>
        /// Get the user field description based on jobtypeId and field number
        /// </summary>
        /// <param name="jobtypeId"></param>
        /// <param name="fieldNo">0=user1, 1=user2, 2=user3, 3=user4 and 4 = user5</param>
        /// <returns></returns>
        private string GetUserFieldDescription(int jobtypeId, int fieldNo)
        {
            Logger.Debug("GetUserFieldDescription jobtypeId=" + jobtypeId.ToString() + " fieldNo=" + fieldNo.ToString());
            // Counts the JT_UTYPE0 to JT_UTYPE9 slots whose value is "A" or "T" and stops when the
            // count reaches `fieldNo`. The description is then read from JT_UDESC at that count.
            // For example, UTYPE0 "A" and UTYPE1 "T" with `fieldNo` 1 gives count 1 and returns
            // JT_UDESC1.
            int fieldCount;
            try
            {
                foreach (DataRow row in _jobtypes.Rows)
                {
                    if (Converter.ToInteger(row["JT_ID"].ToString(), -1) == jobtypeId)
                    {
                        Logger.Debug("GetUserFieldDescription found jobtypeId");
                        fieldCount = -1;
                        for (int i = 0; i < 10; i++)
                        {
                            // Slots with any other type are skipped and do not raise the count.
                            if (row["JT_UTYPE" + i.ToString()].ToString() == "A" || row["JT_UTYPE" + i.ToString()].ToString() == "T")
                                fieldCount = fieldCount + 1;
                            if (fieldNo == fieldCount)
                                break;
                        }
                        Logger.Debug("GetUserFieldDescription userFieldNo=" + fieldCount.ToString());
                        // If fewer matching slots exist than `fieldNo` + 1, this row gives nothing
                        // and the search goes on.
                        if (fieldCount >= 0 && fieldNo == fieldCount)
                        {
                            return row["JT_UDESC" + fieldCount.ToString()].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing JT_UTYPE or JT_UDESC column makes the row indexer throw; the error is
                // logged and " " is returned.
                Logger.Error("GetUserFieldDescription error=" + ex);
            }

            // " " is the not-defined marker that `SetCustomUserFieldDescription` uses to disable a
            // field.
            return " ";
        }

    }
}
