/*
 * Main ribbon window of the typist client, shown as one part of a partial class whose state
 * (current job, settings, device and add-in managers) other parts also use. The constructor sets
 * process-wide TLS and certificate rules and wires grid and card view events. Form1_Load then runs
 * startup in a fixed order: single-instance check, registry, add-ins, logon, update check, HTTP
 * client, UI culture, devices, settings, grid layout, scripts, online or offline mode, corrections
 * service and window layout. The selected job number is cached when the card view moves and
 * restored into both views whenever the bound DataView changes. CloseHardwareEvents and
 * CreateHardwareEvents tear down and rebuild the device, add-in and audio objects around the
 * current job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Win32;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Globalization;
using DrabeTia.Client.Modules.AutoUpdate.Controllers;
using DrabeTia.Client.Modules.AutoUpdate.Views;
using DrabeTia.Client.SpeechKit;
using DrabeTia.Client.SRSynching;
using DrabeTia.Client.Windows.InputDevice;
using DrabeTia.Client.Properties;
using DrabeTia.Client.Importer.Manager;
using DrabeTia.Client.Shared.AddIns;
using static DrabeTia.Client.Shared.Config;
using Drabetia.Client.Services.JobImport;
using Drabetia.Dictation.Core.Services.Registry;
using Drabetia.Dictation.Data.Requests;
using Drabetia.Dictation.Data.Entities;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Client.Core.Services.Security;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Client.Core.Services.DataProvider;
using Logger = DrabeTia.Libraries.Diagnostics.Logger;

namespace DrabeTia.Client
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private System.Collections.ArrayList listTypistGroupMembership = new System.Collections.ArrayList();
        private System.Collections.Hashtable treeNodeIndexLookup = new System.Collections.Hashtable();
        private System.Collections.Hashtable treeNodeIdLookup = new System.Collections.Hashtable();
        private int downloadFileReference = 15000000;
        private readonly object offlineWarnLock = new object();
        private object isQueueRefreshedLock = new object();
        private int uploadReference = 2000001;
        /// <summary>
        /// Job number to restore after a list change; -1 means none, and the restore loops then do
        /// not run at all.
        /// </summary>
        private int cachedSelectedJob = -1;
        private bool allowSavingMutex = true;

        public FormMain ()
            : base ()
        {
            speechKitCorrectionsService = new SpeechKitCorrectionsService();
            JobNumbersOfBadDownloads = new Dictionary<int, string>();
            upgradeDownloadRequests = new Dictionary<string, ServerUpgradeRequest>();

            // TLS 1.0 to 1.2 are enabled only when IsDotNet45Installed returns true; if setting
            // them throws, the error is logged and construction goes on with the runtime's default
            // protocols.
            try
            {
                if (IsDotNet45Installed())
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Form_Load SecurityProtocol error=" + ex);
            }
            // ServicePointManager is static, so this callback governs every HTTPS connection in
            // the process. It returns true when there are no policy errors or when
            // ignoreSslCertificateWarnings.Value is true, and it reads that value on each
            // validation, so a later change to it applies to the next connection.
            ServicePointManager.ServerCertificateValidationCallback =
                (sender, certificate, chain, sslPolicyErrors) =>
                {
                    if (sslPolicyErrors == SslPolicyErrors.None ||
                        ignoreSslCertificateWarnings.Value)
                        return true;
                    else
                        return false;
                };


            // The views and device manager subscribed below are created by InitializeComponent, so
            // these subscriptions must come after it.
            InitializeComponent();
            gridJobsView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridJobsView1_SelectionChanged);
            deviceManager1.LogMessage += new EventHandler<LogEventArgs>(this.deviceManager1_LogMessage);

            // An anonymous delegate that ignores its arguments and re-translates the tree captions
            // after every culture change; it cannot be unsubscribed later.
            CultureManager.ApplicationUICultureChanged +=
                new CultureManager.CultureChangedHandler(
                    delegate { tree_TranslateCaptions(); });

            parameterSerializer = new ParameterSerializer();
            this.layoutView1.HiddenEditor += new EventHandler(this.layoutView1_HiddenEditor);
            this.layoutView1.ShownEditor += new EventHandler(this.layoutView1_ShownEditor);
            this.layoutView1.DataSourceChanged += new EventHandler(this.layoutView1_DataSourceChanged);
            this.layoutView1.VisibleRecordIndexChanged += new DevExpress.XtraGrid.Views.Layout.Events.LayoutViewVisibleRecordIndexChangedEventHandler(this.layoutView1_VisibleRecordIndexChanged);
            this.layoutView1.CellValueChanged += new CellValueChangedEventHandler(layoutView1_CellValueChanged);
            this.layoutView1.CellValueChanging += new CellValueChangedEventHandler(layoutView1_CellValueChanging);
        }

        /// <summary>
        /// Every window message goes to the Citrix session first, when one exists. Any exception
        /// from it is swallowed so that base.WndProc still runs for each message. citrixSession
        /// stays null until Form1_Load creates it after logon and the update check.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (citrixSession != null)
                {
                    citrixSession.CheckMessage(m);
                }
            }
            catch { }

            base.WndProc(ref m);
        }      
        
        /// <summary>
        /// Sends PlayStart while the job is playing and Rewind while it is winding, then destroys
        /// the job's WSVox object. Errors are logged and not rethrown. CreateHardwareEvents builds
        /// that object again with CreateWSVoxClass.
        /// </summary>
        internal void StopPlayingJob()
        {
            try
            {
                Logger.Debug("StopPlayingJob start");
                if (currentJob != null)
                {
                    if (currentJob.IsJobLoaded)
                    {
                        if (currentJob.AudioState == AudioStates.playing)
                        {
                            currentJob.AudioMethods(audioFunction.PlayStart);
                        }
                        if (currentJob.AudioState == AudioStates.winding)
                        {
                            currentJob.AudioMethods(audioFunction.Rewind);
                        }
                    }
                }
                Logger.Debug("StopPlayingJob DestroyWSVoxClass");
                currentJob.DestroyWSVoxClass();
                Logger.Debug("StopPlayingJob finish");
            }
            catch (Exception ex)
            {
                Logger.Error("StopPlayingJob error " + ex.ToString());
            }
        }

        /// <summary>
        /// Teardown runs in order: hardware events are cleaned up against the device manager before
        /// that manager is disposed. The log handler is removed with a new delegate, which works
        /// because delegates compare by target and method. On success deviceManager1 and
        /// addInsManager are null until CreateHardwareEvents rebuilds them. If a step throws, the
        /// later steps are skipped and the error is only logged.
        /// </summary>
        internal void CloseHardwareEvents()
        {
            try
            {
                Logger.Debug("CloseHardwareEvents start");
                hardwareEvents.Cleanup(this.deviceManager1);
                hardwareEvents = null;
                this.deviceManager1.LogMessage -= new EventHandler<LogEventArgs>(this.deviceManager1_LogMessage);
                this.deviceManager1.AddInManager = null;
                this.deviceManager1.Dispose();
                deviceManager1 = null;
                addInsManager = null;

                Logger.Debug("CloseHardwareEvents finish");
            }
            catch (Exception ex)
            {
                Logger.Error("CloseHardwareEvents error " + ex.ToString());
            }
        }

        /// <summary>
        /// Invoke runs this method again on the UI thread and blocks the calling thread until it
        /// ends, so worker threads may call it.
        /// </summary>
        internal void CreateHardwareEvents()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(CreateHardwareEvents));
                return;
            }

            try
            {
                // Add-ins come first because the new device manager is given addInsManager.
                // IgnoreHardwareEvents is reset to false before it is passed by ref to
                // HardwareEvents. The device manager is initialized last, once its log handler and
                // add-in manager are attached.
                Logger.Debug("CreateHardwareEvents InitializeAddInStores");
                InitializeAddInStores();
                Logger.Debug("CreateHardwareEvents currentJob wsVoxClass");
                currentJob.CreateWSVoxClass(currentJob.JobNumber);
                Logger.Debug("CreateHardwareEvents deviceManager1 = new");
                deviceManager1 = new DeviceManager(components);
                this.deviceManager1.LogMessage += new EventHandler<LogEventArgs>(this.deviceManager1_LogMessage);
                this.deviceManager1.AddInManager = addInsManager;
                Logger.Debug("CreateHardwareEvents hardwareEvents = new");
                IgnoreHardwareEvents = false;
                hardwareEvents = new HardwareEvents(currentJob, deviceManager1, ref IgnoreHardwareEvents);
                Logger.Debug("CreateHardwareEvents Initialize deviceManager1");
                this.deviceManager1.Initialize();
            }
            catch (Exception ex)
            {
                Logger.Error("CreateHardwareEvents error " + ex.ToString());
            }
        }

        private void layoutView1_VisibleRecordIndexChanged(object sender, DevExpress.XtraGrid.Views.Layout.Events.LayoutViewVisibleRecordIndexChangedEventArgs e)
        {
            TryStoreSelectedJobNumber();
        }

        /// <summary>
        /// While disableJobNumberCaching is true the cached job stays frozen, so a later list
        /// change restores the old selection.
        /// </summary>
        private void TryStoreSelectedJobNumber()
        {
            if (!disableJobNumberCaching)
            {
                cachedSelectedJob = GetEitherSelectedJob();
            }
        }

        /// <summary>
        /// Only a DataView source gets the ListChanged hook. After any add, delete or reset in that
        /// view, both views refocus cachedSelectedJob. Other source types get no restoration.
        /// </summary>
        private void layoutView1_DataSourceChanged(object sender, EventArgs e)
        {
            DataView dv = this.layoutView1.DataSource as DataView;
            if (dv != null)
            {
                dv.ListChanged += new ListChangedEventHandler(set_ListChanged);
            }
        }

        void set_ListChanged(object sender, ListChangedEventArgs e)
        {
            SetVisibleAndFocusedRowFromJobNumber(cachedSelectedJob);
        }

        private void SetVisibleAndFocusedRowFromJobNumber(int jobNumber)
        {
            SetCardViewVisibleAndFocusedRowFromJobNumber(jobNumber);
            SetGridViewVisibleAndFocusedRowFromJobNumber(jobNumber);
        }

        /// <summary>
        /// Linear scan of the visible cards, comparing the fifth column of each row with jobNumber.
        /// The cast requires that column to hold a boxed int. With jobNumber -1, or with no
        /// matching row, focus is left unchanged. On a match the card is first scrolled into view
        /// and then focused.
        /// </summary>
        private void SetCardViewVisibleAndFocusedRowFromJobNumber(int jobNumber)
        {
            for (int i = 0; i < this.layoutView1.RowCount && jobNumber != -1; i++)
            {
                int rowHandle = layoutView1.GetVisibleRowHandle(i);
                DataRow drv = layoutView1.GetDataRow(rowHandle);
                if (drv != null && ((int)drv.ItemArray[4]) == jobNumber)
                {
                    layoutView1.VisibleRecordIndex = layoutView1.GetVisibleIndex(rowHandle);
                    layoutView1.FocusedRowHandle = rowHandle;
                    return;
                }
            }
        }

        /// <summary>
        /// Same scan as the card view. On a match, ClearSelection first leaves the found row as the
        /// only selected one; for example, rows 2 and 5 selected with a match at row 7 end with row
        /// 7 alone.
        /// </summary>
        private void SetGridViewVisibleAndFocusedRowFromJobNumber(int jobNumber)
        {
            for (int i = 0; i < this.gridJobsView1.RowCount && jobNumber != -1; i++)
            {
                int rowHandle = gridJobsView1.GetVisibleRowHandle(i);
                DataRow drv = gridJobsView1.GetDataRow(rowHandle);
                if (drv != null && ((int)drv.ItemArray[4]) == jobNumber)
                {
                    gridJobsView1.ClearSelection();
                    gridJobsView1.FocusedRowHandle = rowHandle;
                    gridJobsView1.SelectRow(gridJobsView1.FocusedRowHandle);
                    return;
                }

            }
        }

        private void layoutView1_ShownEditor(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Closing an inline editor resets lastJobEdited to 0.
        /// </summary>
        private void layoutView1_HiddenEditor(object sender, System.EventArgs e)
        {
            FormMain.staticClassMembers.lastJobEdited = 0;
        }


        /// <summary>
        /// Each call replaces addInsManager with a new one that searches the startup folder and the
        /// add-in folder. Initialize runs after both paths are added, so it sees both.
        /// </summary>
        private void InitializeAddInStores()
        {
            addInsManager = new AddInsManager(Application.StartupPath);
            addInsManager.AddInsFolderPaths.Add(Paths.DrabeTiaAddInFolder);
            addInsManager.Initialize();
        }

        /// <summary>
        /// Startup order matters: logon supplies the user id, security code and URL used by the
        /// update check, the HTTP client and the working directory. Each early return leaves the
        /// form as it is; the single-instance check has already called Close. Any exception is
        /// rethrown under a debugger, and otherwise it is logged, shown in a dialog and ends the
        /// application.
        /// </summary>
        private void Form1_Load(object sender, EventArgs eventArgs)
        {
            try
            {
                if (!OnLoad_OnlyInstanceRunning()) return;
                remoteControl = new RemoteControl(this);

                groupHelper = new GroupHelper();
                FireIntegrationEvent(eTypistEvents.TYPIST_EVENT_INIT_STARTED, string.Empty);

                LoadRegistry();
                SplashScreen.SetStatus("Initializing add-in support...", 5);
                InitializeAddInStores();

                OnLoad_CreateTypistObjects();
                if (!OnLoad_Logon()) return;
                // A true result means the update is to proceed, so this instance closes instead of
                // finishing the load.
                if (CheckForSoftwareUpdate())
                {
                    this.Close();
                    return;
                }

                citrixSession = new CitrixSession(this);
                TypistSuccessfullyLoggedIn = true;

                // The client is built from the typist's id and security code. A trailing slash is
                // added because Uri resolves relative paths against the last segment: base
                // "server/app" with "jobs" gives "server/jobs", while "server/app/" gives
                // "server/app/jobs".
                client = new DataProviderHttpClient(new Typist { Id = clsTypistSettings.UserId, SecurityCode = clsTypistSettings.SecurityCode }, parameterSerializer);
                
                var baseUrl = clsTypistSettings.DrabeTiaURL;
                if (!baseUrl.EndsWith("/"))
                {
                    baseUrl += "/";
                }

                client.BaseAddress = new Uri(baseUrl);

                // Culture is chosen only when online. A saved culture wins. Otherwise the current
                // UI culture's display name is turned into a two-letter code and saved. If that
                // fails, "en" is used for this run and not saved.
                if (clsTypistSettings.OnLine)
                {
                    string language = "";

                    string m_SettingLocalLanguage = (Settings.Default.Culture ?? string.Empty).Trim();
                    if (!string.IsNullOrEmpty(m_SettingLocalLanguage))
                    {
                        language = m_SettingLocalLanguage;
                    }
                    else
                    {
                        try
                        {
                            string clientPcLanguage = System.Globalization.CultureInfo.CurrentUICulture.DisplayName;
                            Logger.Debug("culture1 clientPcLanguage=" + clientPcLanguage.ToString());
                            // Converts display name into a Culture object and gets 2 letter name
                            language = CultureInfoHelper.GetCultureInfo(clientPcLanguage).TwoLetterISOLanguageName;
                            Logger.Debug("culture1 culture=" + language);
                            Settings.Default.Culture = language;
                            Settings.Default.Save();
                        }
                        catch (Exception ex)
                        {
                            Logger.Debug("culture1 error=" + ex.ToString());
                            var fallbackCulture = System.Globalization.CultureInfo.GetCultureInfo("en");
                            language = fallbackCulture.TwoLetterISOLanguageName;
                            Logger.Debug("culture1 culture=" + language);
                        }
                    }
                    Logger.Debug("chosen culture=" + language);

                    // Visible indexes are captured before the culture switch and put back after
                    // it, so the user's column arrangement is unchanged; for example, indexes 2,
                    // 0, -1 come back as 2, 0, -1, and the -1 column stays hidden.
                    int[] colOrder = new int[gridJobsView1.Columns.Count];
                    int position = 0;
                    foreach (GridColumn col in gridJobsView1.Columns)
                    {
                        colOrder[position++] = col.VisibleIndex;
                    }


                    // If the chosen culture cannot be applied, "en" is tried. An exception from
                    // that second attempt is not caught here and reaches the outer handler.
                    try
                    {
                        DrabeTia.Client.Globalization.CultureManager.ApplicationUICulture = CultureInfoHelper.GetCultureInfo(language);
                    }
                    catch (Exception ex)
                    {
                        Logger.Debug("culture2 error=" + ex.ToString());
                        var fallbackCulture = System.Globalization.CultureInfo.GetCultureInfo("en");
                        language = fallbackCulture.TwoLetterISOLanguageName;
                        Logger.Debug("culture2 culture=" + language);
                        DrabeTia.Client.Globalization.CultureManager.ApplicationUICulture = CultureInfoHelper.GetCultureInfo(language);
                    }

                    position = 0;
                    foreach (GridColumn col in gridJobsView1.Columns)
                    {
                        col.VisibleIndex = colOrder[position++];
                    }

                    Logger.Debug("clsLanguageResource culture=" + language);

                    // Resources load for the final language, which is "en" after either fallback.
                    clsLanguageResource.LoadLanguage(language);
                }
                // Appends the user id as six digits to the directory read by LoadRegistry; for
                // example, id 42 gives the subfolder "000042".
                UserWorkingDirectory = System.IO.Path.Combine(UserWorkingDirectory, clsTypistSettings.UserId.ToString("D6"));
                deviceManager1.AddInManager = addInsManager; // Devices were loaded before we were ready in Startup (although with a null manager) so load them (again) now

                InitializeHotKeys();
                OnLoad_Init_Controls();

                // Only COMException is caught here, so a device COM failure does not stop the
                // load; any other exception ends it through the outer handler.
                try
                {
                    SplashScreen.SetStatus("Loading device support...", 60);
                    Logger.Debug("Initializing devices ...");
                    this.deviceManager1.Initialize();
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    Logger.Error("DeviceManager error " + comException );
                }

                if (!OnLoad_LoadSettings()) return;
                if (clsTypistSettings.OnLine)
                {
                    OnLoad_DownloadUpdatedScripts();
                }

                // The columns below are hidden after the saved layout is applied, so a restored
                // layout cannot make them visible.
                OnLoad_Init_GridViewLayout();
                gridJobsView1.Columns.ColumnByFieldName("J_REVIEW").Visible = (false);
                gridJobsView1.Columns.ColumnByFieldName("J_USER1").Visible = (false);
                gridJobsView1.Columns.ColumnByFieldName("J_USER2").Visible = (false);
                gridJobsView1.Columns.ColumnByFieldName("J_USER3").Visible = (false);
                gridJobsView1.Columns.ColumnByFieldName("J_USER4").Visible = (false);
                gridJobsView1.Columns.ColumnByFieldName("J_USER5").Visible = (false);
                gridJobsView1.Columns.ColumnByFieldName("J_NOTES").Visible = (false);

                SplashScreen.SetStatus("Loading scripts...", 85);
                scripts_CreateScriptsObject();
                currentJob.UpdateTranLog(Constants.TranLogEventType.tlGui);

                // Offline mode is used only when offline access is allowed and the typist is not
                // online. If going offline fails, an error is shown and the form closes. Every
                // other case, including offline without offline access, takes the online path
                // after a password expiry check.
                if (clsTypistSettings.AllowedOfflineAccess && !clsTypistSettings.OnLine)
                {
                    try
                    {
                        GoOffLine();
                    }
                    catch (System.Exception excep)
                    {
                        Logger.Error("Couldn't go offline", excep);
                        MessageBox.Show(GetResourceString(2230), GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }
                }
                else
                {
                    if (!OnLoad_CheckPasswordExpiry())
                    {
                        this.Close();
                        return;
                    }

                    GoOnline();
                }


                SplashScreen.SetStatus("Configuring corrections service...", 90);
                // Settings are fetched first when the service needs them; a session opens only if
                // the service then reports it is configured.
                if (speechKitCorrectionsService.RequiresSettings)
                {
                    GetSpeechKitSRSettings();
                }
                if (speechKitCorrectionsService.IsConfigured)
                {
                    speechKitCorrectionsService.OpenSession(clsTypistSettings.SpeechKitPartnerName, clsTypistSettings.SpeechKitPartnerCode);
                }

                SplashScreen.SetStatus("Loading main window...", 98);
                SetLocationAndSize();
                LoadQuickAccessLayout();

                logonSucceeded = true;
                // The logon is the typist's first activity: inactivity is counted from it.
                staticClassMembers.lastUserActivity = DateTime.Now;
                timerAutologoff.Enabled = true;
                LoadMostRecent();
                DeleteTempZipFolders();

                SplashScreen.SetStatus("Ready", 100);

                // The hold and reject buttons are set both ways from the typist's rights. Allocate
                // and split are only switched on when allowed; otherwise they keep their designer
                // state.
                barButtonOnOffHold.Visibility = clsTypistSettings.AllowedToSelectJobs ? BarItemVisibility.Always : BarItemVisibility.Never;
                if (clsTypistSettings.AllowedToAllocateToOtherTypists)
                {
                    barButtonAllocate.Enabled = true;
                    barButtonAllocate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }

                if (clsTypistSettings.AllowedToSplitJobs)
                {
                    barButtonSplitAudio.Enabled = true;
                    barButtonSplitAudio.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }

                gridJobsView1.OptionsView.ShowPreview = clsTypistSettings.ReadingPaneDisplayed;

                barButtonReject.Visibility = clsTypistSettings.AllowedToRejectJobs ? BarItemVisibility.Always : BarItemVisibility.Never;


                clsTypistSettings.OwnerForm = this;
                // A non-empty saved find filter opens the find panel, so the active filter is
                // visible.
                if (gridJobsView1.FindFilterText.Trim().Length > 0)
                    barButtonFind.PerformClick();
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached)
                    throw;

                Logger.Fatal(string.Empty, e);

                Program.HideSplashScreen();
                var handler = new ExceptionHandlerForm(e);
                handler.ShowDialog();
                System.Windows.Forms.Application.Exit();
            }
        }

        /// <summary>
        ///     Checks for software updates.
        /// </summary>
        /// <returns>
        ///     <c>True</c> if the user wants to do the update, otherwise <c>False</c>.
        /// </returns>
        private bool CheckForSoftwareUpdate()
        {
            // Only logs when a debugger is attached.
            if (Debugger.IsAttached)
            {
                Logger.Debug("Skipping the update check as a debugger is attached.");
            }

            try
            {
                // Offline, or on any error, the result is false, so startup goes on without an
                // update; only the controller can return true.
                if (!clsTypistSettings.OnLine)
                {
                    Logger.Info("The user is offline, so skipping the update check.");
                    return false;
                }

                var updateView = new UpdateAvailableView();
                var authService = new WindowsAuthorizationService();
                var updateController = new AutoUpdateController(authService, clsTypistSettings.DrabeTiaURL, updateView);
                return updateController.CheckForUpdates();
            }
            catch (Exception e)
            {
                Logger.Warning("Couldn't check for software update", e);
            }

            return false;
        }

        /// <summary>
        /// Removes each direct subfolder of the working directory whose full path contains
        /// "TempZipFiles". The test is on the whole path string, not only the folder name.
        /// Attributes are reset before the recursive delete. The first failure stops the loop,
        /// leaving the remaining folders, and is logged.
        /// </summary>
        private void DeleteTempZipFolders()
        {
            try
            {
                Logger.Debug("Deleting temp zip files");
                string[] directoryEntries = Directory.GetDirectories(clsTypistSettings.UserWorkingDirectory);
                foreach (string directory in directoryEntries)
                {
                    Logger.Debug("Checking {0} to see if it's a {1}", directory, "TempZipFiles");
                    if (directory.Contains("TempZipFiles"))
                    {
                        Logger.Debug("Deleting {0}", directory);
                        TypistCurrentJob.SetFileAttributes(directory, FileAttributes.Normal);
                        Directory.Delete(directory, true);
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
            }
            // When offline, the grid is marked loaded whether or not the deletes succeeded.
            if (!clsTypistSettings.OnLine)
            {
                gridLoaded = true;
            }
        }

        /// <summary>
        /// Restores the quick access toolbar from the user's XML file if it exists; on error the
        /// designer toolbar stays and the error is logged.
        /// </summary>
        private void LoadQuickAccessLayout()
        {
            try
            {
                string quickAccessLayoutFile = Path.Combine(clsTypistSettings.UserWorkingDirectory, "QuickAccessLayout.xml");
                if (File.Exists(quickAccessLayoutFile))
                {
                    ribbonControl1.Toolbar.RestoreLayoutFromXml(quickAccessLayoutFile);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Was unable to restore previous quickAccessLayoutFile", ex);
            }
        }

        /// <summary>
        /// Both values live under HKCU. UserWorkingDirectory is looked up in HKCU, then HKLM, then
        /// the built-in default, and the value found is written back to HKCU so the next start
        /// finds it there. A missing HKLM key throws, which Form1_Load turns into an error dialog
        /// and exit.
        /// </summary>
        private void LoadRegistry()
        {
            SplashScreen.SetStatus("Loading registry...", 0);
            Logger.Debug("Instantiating clsRegistryAccess ...");

            var registryAccess = new RegistryService();

            var key = "WorkingDirectory";
            const string subKey = @"SOFTWARE\DrabeTia\General";
            object defaultValue = Application.StartupPath;
            var overwrite = true;
            registryAccess.SetCurrentUser();

            //Because we changed the WorkingDirectory key from being a string to an expansion string, any existing key won't be read because
            //it's always treated as a string

            if ((string)registryAccess.GetRegistryValue(key, subKey) == null)
            {
                Logger.Debug("Setting Registry Key {0}{1} to {2}", subKey, key, defaultValue);
                registryAccess.WriteRegistryValue(defaultValue, key, subKey, overwrite);
            }

            key = "UserWorkingDirectory";
            overwrite = true;
            defaultValue = registryAccess.GetRegistryValue(key, subKey);
            if (defaultValue == null)
            {
                Logger.Debug("UserWorkingDirectory not found in HKCU; looking in HKLM\\{0}", @"SOFTWARE\DrabeTia\General\UserWorkingDirectory");
                RegistryKey key2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DrabeTia\General");
                if (key2 == null)
                {
                    throw new InvalidOperationException(string.Format(@"There is no HKLM\{0} registry key! Please reinstall / repair Drabetia Client.", @"SOFTWARE\DrabeTia\General"));
                }

                defaultValue = key2.GetValue("UserWorkingDirectory");
                if (defaultValue == null)
                {
                    defaultValue = Paths.UserWorkingDirectory;
                    Logger.Debug("UserWorkingDirectory not found in HKCU or HKLM; using default of {0}", defaultValue);
                }

                Logger.Debug("Setting {0} to {1}", @"SOFTWARE\DrabeTia\General\UserWorkingDirectory", defaultValue);
                registryAccess.WriteRegistryValue(defaultValue, key, subKey, overwrite);
            }

            // The value is read back from HKCU and its environment variables expanded; for example
            // "%APPDATA%\X" becomes the full path of that folder.
            UserWorkingDirectory = (string)registryAccess.GetRegistryValue(key, subKey);

            UserWorkingDirectory = Environment.ExpandEnvironmentVariables(UserWorkingDirectory);
        }



        /// <summary>
        /// The import menu is hidden without import rights, or disabled with a hint when no
        /// importer add-in is found. The manager is created once and initialized once. The
        /// IsInitialized guard means menu items are added only on the first successful
        /// initialization, and each item opens the importer named by its caption.
        /// </summary>
        private void LoadImporter()
        {
            if (!clsTypistSettings.AllowedToImportJobs)
            {
                barSubItemImport.Visibility = BarItemVisibility.Never;
                return;
            }

            var importers = addInsManager.FindAddIns<IImporter>();
            if (importers.Count() == 0)
            {
                Logger.Warning("The typist is allowed to import jobs, but we couldn't find any installed importer add-ins.");
                barSubItemImport.Enabled = false;
                barSubItemImport.Hint = Properties.Resources.ImporterAddInNotFound;
                return;
            }

            try
            {
                if (importerManager == null)
                {
                    importerManager = new ImporterManager(addInsManager);
                }
                if (importerManager.IsInitialized)
                    return;

                importerManager.SkinName = defaultLookAndFeel1.LookAndFeel.SkinName;
                importerManager.DrabeTiaUrl = clsTypistSettings.DrabeTiaURL;
                importerManager.UserId = clsTypistSettings.UserId;
                importerManager.UserPassword = clsTypistSettings.SecurityCode;
                importerManager.Initialize(dsLocalLookupData);
                importerManager.Start();
                foreach (var importer in importers)
                {
                    var item = new BarButtonItem { Caption = importer.Metadata.Name };
                    item.ItemClick += (sender, e) => importerManager.ShowDialog(e.Item.Caption);
                    barSubItemImport.AddItem(item);
                }
            }
            catch (Exception e)
            {
                // To prevent the message box from being behind the splash screen:
                TopMost = true;
                Focus();
                TopMost = false;
                new ExceptionHandlerForm(e).ShowDialog(this);
            }
        }

        /// <summary>
        /// Looks for another process with the same name in the same session; processes in other
        /// sessions are ignored, so each session can run its own copy. The first one found is
        /// brought to the front, this form closes, and false stops the load. A missing user32 only
        /// skips bringing the other window forward.
        /// </summary>
        private bool OnLoad_OnlyInstanceRunning()
        {
            var currentProcess = Process.GetCurrentProcess();
            foreach (var item in Process.GetProcessesByName(currentProcess.ProcessName))
            {
                // Ignore the current process
                if (item.Id != currentProcess.Id)
                {
                    // Make sure that it is running in the same session
                    if (item.SessionId.Equals(currentProcess.SessionId))
                    {
                        Logger.Debug("Running instance found: {0} {1}", item.ProcessName, item.Id);
                        try
                        {
                            ShowWindow(item.MainWindowHandle, 9);
                            FormMain.SetForegroundWindow(item.MainWindowHandle);
                        }
                        catch (DllNotFoundException)
                        {
                            // No user32 (Mono): the running instance is not brought to the front.
                        }
                        Close();
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
