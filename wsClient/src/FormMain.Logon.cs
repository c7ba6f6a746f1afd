/*
 * Runs FormMain's start-up: it builds the typist objects, logs the typist on, applies settings to
 * the UI and the data provider, sets up controls and the job grid layout, checks security-code
 * expiry, and brings the client online. The splash percentages show the intended order: objects
 * (10–40), logon (50), controls (60–75), settings (80), going online (88–92). clsTypistSettings,
 * clsServerRequests, dataProviderClient and httpClient are created here and used by every later
 * step. LoginRecordsetLoaded runs when the typist settings raise their login-recordset event, and
 * it replaces the HTTP client. Remote commands defer their work onto one-shot timers that share
 * jobRemoteTimer and jobRemoteJobNumber.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using UpgradeHelpers.VB6;
using DrabeTia.Client;
using DrabeTia.Client.Modules.Configuration;
using DrabeTia.Client.Resources;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Client.SpeechKit;
using DrabeTia.Client.Windows.InputDevice;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
    partial class FormMain
    {
        #region ON LOAD METHODS

        /// <summary>
        /// Builds the objects the later start-up steps depend on. A failed language load closes the
        /// form and returns early, which skips the server-event wiring and leaves rejectedJobs
        /// unassigned; the method returns void, so closing the form is the only sign of that
        /// failure.
        /// </summary>
        private void OnLoad_CreateTypistObjects()
        {
            //get current typist settings
            SplashScreen.SetStatus("Loading Data Provider Client interface...", 10);
            Logger.Debug("Instantiating dataProviderClient ...");
            // The data provider client is created first because both TypistSettings and
            // clsWsiServerRequests take it in their constructors.
            dataProviderClient = Drabetia.Client.Services.DataProvider.DataProviderClient.Create(Drabetia.Dictation.Data.Constants.Clients.UpgradeCodeClientGuid);

            SplashScreen.SetStatus("Loading typist settings...", 20);
            Logger.Debug("Instantiating clsTypistSettings ...");
            clsTypistSettings = new Drabetia.Dictation.Client.Client2.TypistSettings(dataProviderClient);
            clsTypistSettings.OwnerForm = SplashScreen.Instance;
            // Subscribed here, before OnLoad_Logon runs, so LoginRecordsetLoaded is already
            // attached whenever the typist settings load the login recordset.
            clsTypistSettings.LoginRecordsetLoaded += LoginRecordsetLoaded;

            SplashScreen.SetStatus("Loading server request interface...", 25);
            Logger.Debug("Instantiating clsServerRequests ...");
            clsServerRequests = new Drabetia.Dictation.Client.Client2.clsWsiServerRequests(dataProviderClient);

            // instantiate the current job object
            Logger.Debug("Creating current job object and wiring events ...");
            // currentJob needs the settings and server-request objects built just above, so it
            // cannot be created earlier.
            currentJob = new TypistCurrentJob(clsTypistSettings, this.clsServerRequests, this, addInsManager);
            currentJob.JobCompleted += currentJob_JobCompleted;
            currentJob.JobStarted += currentJob_JobStarted;

            SplashScreen.SetStatus("Loading language resources...", 30);
            Logger.Debug("Instantiating clsLanguageResource ...");
            clsLanguageResource = new wsclsResource();
            Logger.Debug("Current culture is {0}", CultureInfo.CurrentUICulture);

            // This language comes from the typist settings before logon; OnLoad_Logon may later
            // load the last typist's language instead.
            string language = clsTypistSettings.Language;
            Logger.Debug("Loading language resources for {0}", language);
            if (!clsLanguageResource.LoadLanguage(language))
            {
                Logger.Error("Failed to load the language resource: {0}", language);
                MessageBox.Show(LangStrings.LanguageResourcesNotLoadedError, "Drabetia",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                Close();
                return;
            }

            Logger.Debug("Initialising clsTypistSettings ...");
            // Reading Handle forces the window handle to be created if it does not yet exist.
            clsTypistSettings.hWnd = this.Handle.ToInt32();
            Logger.Debug("clsTypistSettings.hWnd: {0}", clsTypistSettings.hWnd);
            // Keeps only the file name without extension, so an executable path ending in
            // Typist.exe gives "Typist".
            clsTypistSettings.ExeName = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            Logger.Debug("clsTypistSettings.ExeName: {0}", clsTypistSettings.ExeName);

            SplashScreen.SetStatus("Wiring server events...", 40);
            clsServerRequests.JobRejectComplete += new clsWsiServerRequests.JobRejectCompleteHandler(clsServerRequests_JobRejectComplete);
            clsServerRequests.JobOnHoldComplete += new clsWsiServerRequests.JobOnHoldCompleteHandler(clsServerRequests_JobOnHoldComplete);
            clsServerRequests.UpdateTypistGroupComplete += new clsWsiServerRequests.UpdateTypistGroupCompleteHandler(clsServerRequests_UpdateTypistGroupComplete);
            clsServerRequests.CompleteDownloadFile += new clsWsiServerRequests.CompleteDownloadFileHandler(clsServerRequests_CompleteDownloadFile);
            clsServerRequests.CompleteUploadFile += new clsWsiServerRequests.CompleteUploadFileHandler(clsServerRequests_CompleteUploadFile);
            clsServerRequests.CompleteTypingComplete += new clsWsiServerRequests.CompleteTypingCompleteHandler(clsServerRequests_CompleteTypingComplete);

            rejectedJobs = new List<string>();
        }

        /// <summary>
        /// Builds the HTTP client from the registry URL, creates the configuration controller from
        /// the login recordset, applies its BypassProxy setting, and then rebuilds the client if
        /// the configured URL differs from the registry one.
        /// </summary>
        private void LoginRecordsetLoaded(object sender, RecordsetLoadedEventArgs args)
        {
            string webServerUrl;
            // The user id is zero-padded to six digits, e.g. user 42 reads from
            // SOFTWARE\DrabeTia\Users\000042. OnLoad_Logon and OnLoad_LoadSettings build the same
            // path with "D6" and PadLeft(6, '0'), and all three must stay in step.
            string drabeTiaRegistryPath = @"SOFTWARE\DrabeTia\Users\" + clsTypistSettings.UserId.ToString("000000");
            // GetDrabeTiaURL returns the server URL through its out parameter, read under the
            // user's registry path.
            modGeneralFunctions.GetDrabeTiaURL(out webServerUrl, drabeTiaRegistryPath);

            // The handler sends the current Windows credentials, sends them pre-emptively on
            // requests after the first, and accepts gzip responses.
            HttpClientHandler httpHandler = new HttpClientHandler();
            httpHandler.UseDefaultCredentials = true;
            httpHandler.PreAuthenticate = true;
            httpHandler.AutomaticDecompression = System.Net.DecompressionMethods.GZip;
            System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient(httpHandler);
            this.httpClient = new Drabetia.Dictation.Client.Core.Services.Http.HttpClientWrapper(httpClient);
            var httpUrl = webServerUrl;
            if (!httpUrl.EndsWith("/"))
            {
                httpUrl = httpUrl + "/";
            }
            this.httpClient.BaseAddress = new Uri(httpUrl);

            // The controller gets the new HTTP client and the login recordset; Deserialize fills
            // Settings, which the code below reads.
            this.configurationController = ConfigurationController.Factory(args.Recordset, this.httpClient);
            this.configurationController.Deserialize();

            // If BypassProxy is checked, bypass the default proxy
            var userSettingsConfiguration = this.configurationController.Settings;

            // Reload discards any unsaved in-memory application settings and rereads the stored
            // values.
            DrabeTia.Client.Properties.Settings.Default.Reload();

            // Only a true value clears the proxy. The else branch restores nothing, so a proxy
            // already set to null by the ProxyEnabled check in OnLoad_Logon stays null.
            if (userSettingsConfiguration.BypassProxy == true)
            {
                Logger.Debug("ProxyEnabled is OFF; disabling / bypassing the proxy.");
                // WebRequest.DefaultWebProxy is a process-wide static, so clearing it affects
                // every later request that uses the default proxy.
                WebRequest.DefaultWebProxy = null;
            }
            else
            {
                Logger.Debug("ProxyEnabled setting is ON; the default proxy will be used (if any is configured).");
            }

            // The URL from configuration overrides the registry URL and gets the same
            // trailing-slash rule.
            httpUrl = userSettingsConfiguration.DrabeTiaURL;
            if (!httpUrl.EndsWith("/"))
            {
                httpUrl = httpUrl + "/";
            }

            Uri uri = new Uri(httpUrl);
            if (this.httpClient.BaseAddress != uri)
            {
                this.httpClient = new Drabetia.Dictation.Client.Core.Services.Http.HttpClientWrapper(new System.Net.Http.HttpClient(httpHandler));
                this.httpClient.BaseAddress = new Uri(httpUrl);
                this.dataProviderClient.ServerUrl = httpUrl;
            }
        }

        /// <summary>
        /// The job number and return code are not used; the job lists are reloaded only while
        /// online.
        /// </summary>
        private void clsServerRequests_CompleteTypingComplete(int JobNumber, int returncode)
        {
            // refresh the job lists
            if (clsTypistSettings.OnLine)
                LoadLocalJobsData(true, true);
        }

        /// <summary>
        /// Writes every value under the user's General key to the debug log. If the key is missing,
        /// OpenSubKey returns null and the failure lands in the catch, which only logs it.
        /// </summary>
        private void RegistryDump()
        {
            // for Debugging, shows list of registry items in HKEY_CURRENT_USER\SOFTWARE\DrabeTia\General

            try
            {
                Microsoft.Win32.RegistryKey DrabeTiaReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\DrabeTia\General", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                string[] rValues = DrabeTiaReg.GetValueNames();

                Logger.Debug("========= Registry Current User ==========");
                foreach (string valueKey in rValues)
                {
                    Logger.Debug("{0}:{1}", valueKey, DrabeTiaReg.GetValue(valueKey));
                }
                Logger.Debug("========= Registry End ==========");
            }
            catch (Exception e)
            {
                Logger.Debug("Debug could not dump registry. Error: {0}", e.Message);
            }
        }

        /// <summary>
        /// Returns true once the typist is authenticated, either by NTAuthenticate (single sign-on)
        /// or through the logon dialog. Every failure path closes the form and returns false. The
        /// proxy flag is read before authenticating so that it already applies to the
        /// NTAuthenticate request.
        /// </summary>
        private bool OnLoad_Logon()
        {
            Logger.Debug("OnLoad_Logon read ProxyEnabled from registry");
            SplashScreen.SetStatus("Logging on...", 50);
            Drabetia.Dictation.Core.Services.Registry.RegistryService registryService = new Drabetia.Dictation.Core.Services.Registry.RegistryService();
            registryService.SetLocalMachine();
            string strProxyEnabled = (string)registryService.GetRegistryValue("ProxyEnabled", @"SOFTWARE\DrabeTia\General");
            // ProxyEnabled is read from LocalMachine first; CurrentUser is tried only when the
            // machine value is missing or empty.
            if (string.IsNullOrEmpty(strProxyEnabled))
            {
                registryService.SetCurrentUser();
                strProxyEnabled = (string)registryService.GetRegistryValue("ProxyEnabled", @"SOFTWARE\DrabeTia\General");
            }
            if (!string.IsNullOrEmpty(strProxyEnabled))
            {
                // Only "0" or "false" in any case disables the proxy; any other value, such as
                // "1", leaves the default proxy in place.
                if (strProxyEnabled == "0" || strProxyEnabled.ToLower() == "false")
                {
                    Logger.Debug("OnLoad_Logon ProxyEnabled is OFF; disabling / bypassing the proxy.");
                    WebRequest.DefaultWebProxy = null;
                }
            }
            Logger.Debug("OnLoad_Logon NTAuthenticate strProxyEnabled=" + strProxyEnabled);
            var wsStatusCode = 0;
            // On failure, wsStatusCode receives the server's status, which the admin-only check
            // below uses.
            if (!clsTypistSettings.NTAuthenticate(ref wsStatusCode))
            {
                Logger.Debug("OnLoad_Logon check if using AD Authentication only");
                // check if using AD Authentication only
                registryService.SetCurrentUser();
                // ADAuthenticationOnly is read in the reverse order from ProxyEnabled: CurrentUser
                // first, then LocalMachine.
                string adAuthenticationOnly = (string)registryService.GetRegistryValue("ADAuthenticationOnly", @"SOFTWARE\DrabeTia\General");
                if (adAuthenticationOnly == null || adAuthenticationOnly.Length == 0)
                {
                    registryService.SetLocalMachine();
                    adAuthenticationOnly = (string)registryService.GetRegistryValue("ADAuthenticationOnly", @"SOFTWARE\DrabeTia\General");
                }
                // Only the text "true" in any case enables AD-only mode; "1" does not.
                if (adAuthenticationOnly != null && adAuthenticationOnly.ToLower().CompareTo("true") == 0)
                {
                    // The message is read from whichever hive the flag lookup left selected: the
                    // user hive if the flag was found there, otherwise the machine hive.
                    string msg = (string)registryService.GetRegistryValue("ADAuthenticationOnlyMsg", @"SOFTWARE\DrabeTia\General");
                    if (msg == null || msg.Length == 0)
                        msg = "This PC is configured to permit mapped Active Directory accounts only. If you are using a valid mapped account, the account may be logged on elsewhere.";
                    Logger.Debug("AD Authentication only so exiting application");
                    MessageBox.Show(msg, "Drabetia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                    SplashScreen.ActivateForm();
                    this.Close();
                    return false;
                }

                // For the administrators-only status, the last typist's language is loaded first
                // so the error message below uses that typist's language.
                if (wsStatusCode == (int)ServerErrors.DRABETIA_USER_SESSION_MANAGER_ADMINISTRATORS_ONLY)
                {
                    registryService.SetCurrentUser();
                    // A LastTypistId of 0 is treated as no previous typist, and the language stays
                    // unchanged.
                    int lastUserId = Utility
                        .GetSafeInt(registryService.GetRegistryValue("LastTypistId", @"SOFTWARE\DrabeTia\General"));
                    Logger.Debug("OnLoad_Logon LastTypistId=" + lastUserId.ToString());
                    if (lastUserId != 0)
                    {
                        string drabeTiaRegistryPath = @"SOFTWARE\DrabeTia\Users\" + lastUserId.ToString("D6");
                        string language = (string)registryService.GetRegistryValue("Language", drabeTiaRegistryPath);
                        Logger.Debug("OnLoad_Logon language=" + language);

                        if (!string.IsNullOrWhiteSpace(language))
                        {
                            Logger.Debug("OnLoad_Logon change language=" + language);
                            // The result of LoadLanguage is ignored; if it fails, the current
                            // language stays in use.
                            clsLanguageResource.LoadLanguage(language);
                        }
                    }

                    // The message joins the error text, resource 145 with the status code, the
                    // server's last error description, and resource 396, under caption 102. If
                    // GetWsInetError returns an empty string, no message is shown and the code
                    // goes on to the logon dialog.
                    var wsInetErrors = GetWsInetError(wsStatusCode);
                    if (wsInetErrors.Length > 0)
                    {
                        wsInetErrors = wsInetErrors + Environment.NewLine + GetResourceString(145) + " " + wsStatusCode.ToString() + Environment.NewLine + clsServerRequests.LastErrorDescription;
                        wsInetErrors = wsInetErrors + Environment.NewLine + Environment.NewLine + GetResourceString(396);

                        MessageBox.Show(wsInetErrors, GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        if (wsStatusCode == (int)ServerErrors.DRABETIA_USER_SESSION_MANAGER_ADMINISTRATORS_ONLY)
                        {
                            this.Close();
                            return false;
                        }
                    }
                }

                string szTypistName = "";
                // Element 0 is the executable path, so an upper bound above 0 means at least one
                // real argument was passed.
                if (System.Environment.GetCommandLineArgs().GetUpperBound(0) > 0)
                {
                    szTypistName = System.Environment.GetCommandLineArgs()[1]; // Typist Id passed in on command line
                }

                Logger.Debug("OnLoad_Logon Display logon screen");
                // The dialog is owned by the splash screen, or by this form when no splash screen
                // exists. A false result closes the form and returns false; on success the splash
                // screen is brought back to the front.
                while (!clsTypistSettings.Logon(szTypistName, Program.splashScreen ?? this, false))
                {
                    Logger.Debug("Login failed exiting application");
                    this.Close();
                    return false;
                }
                SplashScreen.ActivateForm();
            }

            else
            {
                // typist 'passed' authentication automatically
                this.isSingleSignOn = true;
            }

            // Both the single sign-on path and the dialog path reach here, so subscribers get the
            // login event once either way.
            Logger.Debug("Login succeeded, firing integration event to subscribers.");
            //fire login success event
            FireIntegrationEvent(eTypistEvents.wsiTypistLogin, string.Empty);
            return true;
        }

        /// <summary>
        /// Applies the logged-on typist's settings to the UI, the server-request object and the
        /// data provider, and always returns true. It needs UserId, so it must run after a
        /// successful logon. The reminder interval falls back to 10 minutes when
        /// NotifyReminderInterval is empty; otherwise the text is converted with Convert.ToInt32.
        /// </summary>
        private bool OnLoad_LoadSettings()
        {
            SplashScreen.SetStatus("Loading settings...", 80);
            string regPath = @"SOFTWARE\DrabeTia\Users\" + clsTypistSettings.UserId.ToString().PadLeft(6, '0');

            //********************************************
            // get user settings
            //********************************************

            //get the time interval for notification reminder
            FormMain.staticClassMembers.reminderIntervalMins = ((clsTypistSettings.NotifyReminderInterval).Length == 0) ? 10 : Convert.ToInt32(clsTypistSettings.NotifyReminderInterval);

            // The skin comes from the typist settings. Below, ColumnAutoWidth is the inverse of
            // UseJobScrollbar, and a missing LastJobRefresh defaults to DateTime.MinValue written
            // in round-trip "o" form, which DateTime.Parse then reads back.
            defaultLookAndFeel1.LookAndFeel.SkinName = clsTypistSettings.TypistSkin;

            // Check if using the Horizontal scroolbar or not
            this.gridJobsView1.OptionsView.ColumnAutoWidth = !clsTypistSettings.UseJobScrollbar;

            //get last refresh time
            FormMain.staticClassMembers.lastJobRefresh = DateTime.Parse(GetDrabeTiaRegistryKey("LastJobRefresh", regPath, DateTime.MinValue.ToString("o")).ToString());

            //download full items or headers only
            if (this.GetDrabeTiaRegistryKey("DownloadFullItems", regPath, "1").ToString() == "0")
            {
                // DownloadFullItems defaults to "1" when missing. Only "0" selects headers only,
                // and that case also shows the Download button so full items can be fetched on
                // demand.
                this.barCheckDownloadHeadersOnly.Checked = true;
                this.barButtonDownload.Visibility = BarItemVisibility.Always;
            }
            else
            {
                this.barCheckDownloadHeadersOnly.Checked = false;
            }

            Logger.Debug("Assigning user settings to server requests class");
            // UserSettings must be assigned before Load so that Load sees the logged-on typist.
            clsServerRequests.UserSettings = clsTypistSettings;

            Logger.Debug("Loading server requests class");
            clsServerRequests.Load();

            // The credentials, working folder and upload URL are copied from the typist settings,
            // so the data provider can act for this typist only after logon.
            dataProviderClient.WsUserId = clsTypistSettings.UserId;
            dataProviderClient.WsPassword = clsTypistSettings.SecurityCode;
            dataProviderClient.FilePath = clsTypistSettings.UserWorkingDirectory;
            dataProviderClient.URLPut = clsTypistSettings.UploadURL;
            dataProviderClient.InetPassword = clsTypistSettings.InternetPassword;
            dataProviderClient.InetUserId = clsTypistSettings.InternetUserName;

            // If not a Manager or isn't allowed to allocate jobs, remove the Managed Jobs group.
            if ((clsTypistSettings.AllowedToManage == 0))
            {
                // AllowedToManage is numeric here, and 0 means not a manager.
                this.navBarGroupManagedJobs.Visible = false;
            }

            // If not a Manager, don't allow view myTypists/myGroups
            if (clsTypistSettings.AllowedToManage == 0 &&
                 clsTypistSettings.AllowedToAllocateToOtherTypists == false)
            {
                // The typists-and-groups view stays visible if the typist is a manager or may
                // allocate to other typists; only when both are false is it hidden.
                navBarGroupTypistsAndGroups.Visible = false;
            }

            // Is the user allowed to change his login password?
            if (!clsTypistSettings.AllowedToEditSecurityCode)
            {
                this.barButtonPassword.Visibility = BarItemVisibility.Never;
            }

            // Is the user allowed to chat? (used to be a registry setting)
            if (!clsTypistSettings.ChatEnabled)
            {
                this.barButtonItemSendMessage.Visibility = BarItemVisibility.Never;
                this.barCheckItemChatActive.Visibility = BarItemVisibility.Never;
            }


            // debug info
            Logger.Debug("==== USER SETTINGS ====");
            Logger.Debug("User registry path is: {0}", regPath);
            Logger.Debug("Notification reminder set to: {0}", FormMain.staticClassMembers.reminderIntervalMins);
            Logger.Debug("Application Skin set to: {0}", defaultLookAndFeel1.LookAndFeel.SkinName);
            // ColumnAutoWidth is logged, so true here means no horizontal scrollbar.
            Logger.Debug("Use horizontal job scroll bar: {0}", this.gridJobsView1.OptionsView.ColumnAutoWidth);
            Logger.Debug("Last Job Refresh: {0}", FormMain.staticClassMembers.lastJobRefresh);
            Logger.Debug("Download Headers only: {0}", this.barCheckDownloadHeadersOnly.Checked);
            // The manager flag is logged through the Managed Jobs group's visibility, which was
            // set from AllowedToManage above.
            Logger.Debug("User is defined as a Manager: {0}", this.navBarGroupManagedJobs.Visible);
            Logger.Debug("User is allowed to edit security code: {0}", this.barButtonPassword.Visibility);
            return true;
        }

        /// <summary>
        /// Uses currentJob, clsTypistSettings and clsServerRequests, so it must run after
        /// OnLoad_CreateTypistObjects.
        /// </summary>
        private void OnLoad_Init_Controls()
        {
            //Load the default tree view
            Logger.Debug("Load default tree view ...");
            SplashScreen.SetStatus("Initializing tree view...", 60);
            tree_InitTreeControls();

            // instantiate hardware events object
            SplashScreen.SetStatus("Initializing hardware events...", 65);
            Logger.Debug("Instantiating hardware events object ...");
            // IgnoreHardwareEvents is passed by ref, so the constructor can read or assign the
            // form's field directly.
            hardwareEvents = new HardwareEvents(currentJob, deviceManager1, ref IgnoreHardwareEvents);

            // instantiate remote control class
            SplashScreen.SetStatus("Initializing remote control...", 70);
            Logger.Debug("Instantiating the Remote control object ...");
            remoteControl.SetClassVariables(clsTypistSettings, currentJob);

            // instantiate the notification popup object
            SplashScreen.SetStatus("Initializing notifications...", 75);
            Logger.Debug("Instantiating the Notification object ...");
            notify = new Notification(clsTypistSettings, clsServerRequests);
        }

        /// <summary>
        /// Moves an old layout file to the current name, rewrites the custom-field name elements,
        /// then restores the job grid from GridLayout.xml if it exists.
        /// </summary>
        private void OnLoad_Init_GridViewLayout()
        {
            // check for old custfielsXml and replace
            string gridLayoutXml = clsTypistSettings.UserWorkingDirectory + "GridLayout.xml";
            string oldCustomFieldsFile = clsTypistSettings.UserWorkingDirectory + "gridLayoutFilename.xml";
            // The old file is copied only when GridLayout.xml is absent, so an existing
            // GridLayout.xml wins; the old file is deleted in both cases.
            if (File.Exists(oldCustomFieldsFile))
            {
                if (!File.Exists(gridLayoutXml))
                {
                    File.Copy(oldCustomFieldsFile, gridLayoutXml);
                }
                File.Delete(oldCustomFieldsFile);
            }

            if (File.Exists(gridLayoutXml))
            {
                // change custom field names back to user1,user2...etc
                var strCustomFields = new string[] { "J_USER1", "J_USER2", "J_USER3", "J_USER4", "J_USER5", "J_NOTES", "J_REVIEW" };
                // For each field, the pattern is always the plain element, such as Name J_NOTES.
                // If the file already contains the J_NOTESCONFIDENTIAL element, the plain element
                // is replaced with an empty Name element; otherwise it is replaced with the
                // J_NOTESCONFIDENTIAL element. The file is read and written again on every pass.
                foreach (string customField in strCustomFields)
                {
                    // get custom field display name from xml
                    string cfReplace = "<property name=\"Name\">" + customField + "</property>";
                    string cfFind = "<property name=\"Name\">" + customField + "CONFIDENTIAL</property>";
                    string gridFile = File.ReadAllText(gridLayoutXml);
                    if (gridFile.Contains(cfFind))
                    {
                        cfFind = "<property name=\"Name\"></property>";
                        File.WriteAllText(gridLayoutXml, Regex.Replace(File.ReadAllText(gridLayoutXml), cfReplace, cfFind));
                    }
                    else
                        File.WriteAllText(gridLayoutXml, Regex.Replace(File.ReadAllText(gridLayoutXml), cfReplace, cfFind));
                }

                Logger.Debug("Loading gridlayout from {0}", gridLayoutXml);
                // The saved filter is cleared after restoring, so the grid starts unfiltered, and
                // vertical lines are turned off whatever the layout held.
                gridJobsView1.RestoreLayoutFromXml(clsTypistSettings.UserWorkingDirectory + "GridLayout.xml");
                gridJobsView1.ActiveFilterString = string.Empty;
                this.gridJobsView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            }
            else
                Logger.Debug("Gridlayout not saved previously. No file found at {0}", clsTypistSettings.UserWorkingDirectory + "GridLayout.xml");
        }

        /// <summary>
        /// Returns the result of SecurityChange when a change is due, otherwise true.
        /// </summary>
        private bool OnLoad_CheckPasswordExpiry()
        {
            // A change is due when the code was never changed on a connection login, or when
            // expiry is on and the days since the last change exceed it. Example: with an expiry
            // of 90, a DatabaseTime 100 days after LastSecurityChange gives 100 > 90, so a change
            // is due; exactly 90 days is not. The server's time is used, not the local clock.
            try
            {
                // Check to see if we need to change the security code.  If it has never been changed then we are connection login
                // which means we should force a change.  We force the change, but don't force the Expiry.  This way they can revert
                // to the LAN login at a later date.

                if (((!clsTypistSettings.ChangedSecurity) && clsTypistSettings.ConnectionLogin) ||
                    ((clsTypistSettings.SecurityExpiry > 0) && ((clsTypistSettings.DatabaseTime - clsTypistSettings.LastSecurityChange).TotalDays > clsTypistSettings.SecurityExpiry)))
                {
                    // change security code
                    return SecurityChange(true);
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in FormMain.OnLoad_CheckPasswordExpiry", ex);
                // Any exception is logged and treated as "no change needed", so start-up
                // continues.
                return true;
            }
        }

        /// <summary>
        /// Starts a remote command's 100 ms timer and hands the timer to its own callback, so a
        /// second command issued within 100 ms leaves the first one's timer to fire.
        /// </summary>
        private void StartRemoteTimer(TimerCallback callback)
        {
            // A one-element array lets the callback's state point to a timer that does not exist
            // yet. The timer starts with an infinite due time so it cannot fire before the array
            // is filled and jobRemoteTimer is set.
            var timerHolder = new System.Threading.Timer[1];
            timerHolder[0] = new System.Threading.Timer(callback, timerHolder, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
            // jobRemoteTimer always holds the most recent timer; a later call overwrites it.
            jobRemoteTimer = timerHolder[0];
            timerHolder[0].Change(TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(100));
        }

        /// <summary>
        /// Stops and releases the timer StartRemoteTimer handed to a callback, on its first tick.
        /// </summary>
        private void StopRemoteTimer(object state)
        {
            // state is the holder array that StartRemoteTimer passed in.
            var timer = ((System.Threading.Timer[])state)[0];
            // Without this, the 100 ms period would make the callback run again.
            timer.Change(-1, -1);
            // jobRemoteTimer is cleared only if it still points at this timer, so a newer timer
            // from a later call is kept.
            Interlocked.CompareExchange(ref jobRemoteTimer, null, timer);
            timer.Dispose();
        }

        /// <summary>
        /// Useful for testing purposes.  We can tell DrabeTia to
        /// issue a remote command to close the current job.  This is
        /// to avoid having to:
        /// 1. Put DrabeTia On Hold
        /// 2. Re-Download a job from the server.
        /// 
        /// Since everything else remains the same, when the job is
        /// re-downloaded it has the conditions as if the remote
        /// command was issued by the Server.
        /// </summary>
        public void CompleteJobByRemote(Constants.playbarEventReason reason)
        {
            // The close is deferred by 100 ms onto a timer so the caller returns before the job is
            // closed. Each timer is handed to its own callback, so a second command issued within
            // 100 ms leaves the first one's timer to fire.
            jobRemoteJobNumber = (int)reason;
            // jobRemoteJobNumber is shared, so a second call within 100 ms replaces the reason
            // that the first timer's callback will read.
            StartRemoteTimer(CompleteJobByRemoteTimer);
        }

        private void CompleteJobByRemoteTimer(object state)
        {
            // Stopped first so the periodic timer cannot run CloseJob a second time 100 ms later.
            StopRemoteTimer(state);

            var rejectReason = (Constants.playbarEventReason)jobRemoteJobNumber;

            // Reset Job Number
            jobRemoteJobNumber = 0;

            // This runs on a thread-pool timer thread and is not marshalled to the UI thread,
            // unlike GoOnline.
            this.currentJob.TypistPlaybar.CloseJob(rejectReason);

            // After the close, the field is set back to the reason it held before being reset.
            jobRemoteJobNumber = (int)rejectReason;
        }

        /// <summary>
        /// Uses the same deferred timer path but does not touch jobRemoteJobNumber.
        /// </summary>
        public void GoOnLineByRemote()
        {
            StartRemoteTimer(GoOnLineByRemoteTimer);
        }

        private void GoOnLineByRemoteTimer(object state)
        {
            // Stopped before GoOnline runs so the periodic timer fires only once. GoOnline then
            // runs on the UI thread.
            StopRemoteTimer(state);

            // BeginInvoke queues GoOnline without waiting, so the timer thread returns at once.
            this.BeginInvoke(new Action(GoOnline));
        }

        /// <summary>
        /// Marks the typist online, waits up to 60 seconds for queued server requests, reloads the
        /// job recordset, lookup data and local jobs, runs the on-line scripts, raises the online
        /// event, starts the refresh timer and updates the status bar.
        /// </summary>
        public void GoOnline()
        {
            this.barItemServerStatus.Glyph = Properties.Resources.Offline_16x16;
            this.barItemServerStatus.Caption = LangStrings.ConnectingToDrabeTiaServerStatus;

            // OnLine is set before the wait, so the loop ends when the queue empties, when OnLine
            // is cleared elsewhere, or after 60 seconds. Sleep blocks the calling thread, which is
            // the UI thread when GoOnline comes from BeginInvoke.
            this.clsTypistSettings.OnLine = true;

            //wait for any messages in the server requests queue to clear
            DateTime t1 = DateTime.Now;
            while (this.clsTypistSettings.OnLine && clsServerRequests.Count > 0)
            {
                System.Threading.Thread.Sleep(1);
                if (DateTime.Now.Subtract(t1).TotalSeconds > 60)
                {
                    break;
                }
            }


            // Get the Server Recordset.
            int previousJobNumber = -2;
            SplashScreen.SetStatus("Getting list of jobs...", 88);
            Logger.Debug("Getting the job recordset ...");
            // GetJobRecordset is async void and returns at its first await, so the lookup and job
            // loads below can start before the recordset is loaded.
            this.GetJobRecordset(previousJobNumber);

            //refresh local job lookup data
            SplashScreen.SetStatus("Loading lookup data...", 89);
            Logger.Debug("Loading local reference data ...");
            var lookupDataLoaded = LoadLocalLookupData(true, false);
            if (!lookupDataLoaded)
            {
                // When thrown, OnLine is already true and the status bar still shows the
                // connecting state.
                throw new Drabetia.Dictation.Core.Errors.DictationException("Failed to load local reference data when application set to online.");
            }

            //refresh job data
            SplashScreen.SetStatus("Loading local job data...", 90);
            Logger.Debug("Loading local job data ...");
            LoadLocalJobsData(true, false);

            //run go on_line scripts
            SplashScreen.SetStatus("Going online...", 92);
            Logger.Debug("Running scripts: on_line");
            this.scripts_RunScript(Constants.ScriptEvent.wsiOnLine);

            Logger.Debug("Firing wsiRemote event: Online");
            this.FireIntegrationEvent(eTypistEvents.wsiOnline, string.Empty);
            Logger.Debug("Setting state to online");
            this.clsTypistSettings.OnLine = true;

            // Start the timer to start getting the recordset every time
            Logger.Debug("Starting data refresh timer");
            StartDataRefreshTimer();

            this.barItemServerStatus.Glyph = Properties.Resources.Online_16x16;
            this.barItemServerStatus.Caption = LangStrings.ConnectedToDrabeTiaServerStatus;
            // The final enabled state of the offline toggle is AllowedOfflineAccess; the earlier
            // Enabled changes do not survive.
            this.barCheckWorkOffline.Enabled = false;
            this.barCheckWorkOffline.Checked = false;
            this.barCheckWorkOffline.Enabled = true;
            this.barCheckWorkOffline.Enabled = this.clsTypistSettings.AllowedOfflineAccess;
        }

        private void GetSpeechKitSRSettings()
        {
            // The result is disposed after LoadSpeechKitSRSettings has read it.
            using (var recordsetResult = this.dataProviderClient.GetSRRecordset(0))
                LoadSpeechKitSRSettings(recordsetResult);
        }

        private void LoadSpeechKitSRSettings(Drabetia.Client.Services.DataProvider.IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset> result)
        {
            // On an error result the method returns without calling SpeechKitData, so the
            // corrections service keeps whatever values it already had.
            if (result.ResultCode == Drabetia.Dictation.Core.Services.ServiceResultCode.Error)
            {
                Logger.Warning("GetSRRecordset returned an error {0}", result.ErrorCode);
                return;
            }

            // The null-conditional operators turn a missing field value into null, and null is
            // passed on unchanged.
            var speechKitToken = result.ResultValue.Fields["DragonSpeechKitToken"]?.Value?.ToString();
            var speechKitURL = result.ResultValue.Fields["DragonSpeechKitURL"]?.Value?.ToString();

            this.speechKitCorrectionsService.SpeechKitData(speechKitToken, speechKitURL);
        }

        #endregion

        #region API METHODS

        /// <summary>
        /// Being async void, callers cannot await it, and an exception from the awaited call is
        /// raised on the captured synchronization context rather than returned. The result is
        /// disposed after LoadReturnedJobRecordset has used it.
        /// </summary>
        internal async void GetJobRecordset(int jobNumber)
        {
            using (Drabetia.Client.Services.DataProvider.IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset> result
                = await this.dataProviderClient.GetJobRecordsetAsync(jobNumber))
                LoadReturnedJobRecordset(result);
        }

        #endregion
    }
}
