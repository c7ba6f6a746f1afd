/*
 * Downloads the startup script, login graphic and grid layout files from the server, and builds
 * and runs the scripting object. It also holds helpers for server error messages, registry
 * settings, resource strings and per-job local files. OnLoad_DownloadUpdatedScripts first checks
 * the user working directory with OnLoad_UpdateScriptsChecks. It then starts one
 * DownloadUpdateScript task per file and waits a bounded time for them.
 * scripts_CreateScriptsObject configures clsScripts, which every scripts_RunScript call goes
 * through, and ends by reloading typist options from the registry. The error helpers turn
 * GetWsInetError's text into dialogs through ShowMessageBox, and the job-file helpers all derive
 * paths from JobAssociatedFilename.
 */
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Microsoft.Practices.Prism.Events;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Client.Services.DataProvider;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Client.Scripts;
using Drabetia.Dictation.Core.Services.Registry;
using Drabetia.Dictation.Data.Requests;
using Drabetia.Dictation.Server.DataProvider;
using static DrabeTia.Client.Constants;
namespace DrabeTia.Client
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Closing the form raises its closing events; any exception from them is logged as a
        /// warning here rather than shown to the user.
        /// </summary>
        private void buttonExit_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exc)
            {
                Logger.Warning("Exception in DrabeTia.Client.FormMain.buttonExit_Click", exc);
            }
        }
        /// <summary>
        /// Shows the notification alert fully opaque and sets displayingNotification, which
        /// alertNotification_FormClosing clears again when the alert closes.
        /// </summary>
        private void alertNotification_BeforeFormShow(object sender, AlertFormEventArgs e)
        {
            try
            {
                e.AlertForm.OpacityLevel = 1;
                displayingNotification = true;
            }
            catch (Exception ex)
            {
                Logger.Fatal("Error alertNotification_BeforeFormShow", ex);
            }
        }

        /// <summary>
        /// Works like the notification handler, but also keeps the open reminder's alert form in
        /// frmAlert; alertReminder_FormClosing resets both the flag and frmAlert to null.
        /// </summary>
        private void alertReminder_BeforeFormShow(object sender, AlertFormEventArgs e)
        {
            try
            {
                e.AlertForm.OpacityLevel = 1;
                displayingReminder = true;
                frmAlert = e.AlertForm;
            }
            catch (Exception ex)
            {
                Logger.Fatal("Error alertReminder_BeforeFormShow", ex);
            }
        }

        private void alertNotification_FormClosing(object sender, AlertFormClosingEventArgs e)
        {
            try
            {
                displayingNotification = false;
            }
            catch (Exception ex)
            {
                Logger.Fatal("Error alertNotification_FormClosing", ex);
            }
        }

        private void alertReminder_FormClosing(object sender, AlertFormClosingEventArgs e)
        {
            try
            {
                displayingReminder = false;
                frmAlert = null;
            }
            catch (Exception ex)
            {
                Logger.Fatal("Error alertReminder_FormClosing", ex);
            }
        }

        /// <summary>
        /// Returns true only when the user working directory is set, exists and is writable under
        /// the current AppDomain's permission set. Each failed check throws an IOException, which
        /// the catch turns into a logged warning and a false result, so callers only need the bool.
        /// </summary>
        private bool OnLoad_UpdateScriptsChecks()
        {
            try
            {
                Logger.Debug("Entering OnLoad_UpdateScriptsChecks.");
                string UserDirectory = clsTypistSettings.UserWorkingDirectory;
                string FolderPathUserDir = clsTypistSettings.UsersDirectory;
                string SafeUserID = Utility.GetSafeString(clsTypistSettings.UserId);


                Logger.Debug("Checking to download upgrade files from the server.");

                //Get the path to the user's working directory. If the registry value isn't set, return
                if (UserDirectory == Path.PathSeparator.ToString())
                {
                    //Pathkey is not set, exit.
                    throw new System.IO.IOException("User path registry key is not set. Unable to attempt to download upgrade files if any exist.");
                }
                if (!System.IO.Directory.Exists(UserDirectory))
                {
                    throw new System.IO.IOException("Path " + UserDirectory + " does not exist, unable to attempt to download user dir upgrade files if any exist");

                }
                // Builds a set holding just write access to the directory, then asks whether the
                // AppDomain's granted set contains it.
                var dirPermissions = new System.Security.PermissionSet(System.Security.Permissions.PermissionState.None);
                var dirFiol = new System.Security.Permissions.FileIOPermission(System.Security.Permissions.FileIOPermissionAccess.Write, UserDirectory);
                dirPermissions.AddPermission(dirFiol);
                if (!dirPermissions.IsSubsetOf(System.AppDomain.CurrentDomain.PermissionSet))
                {
                    //Don't have permission
                    throw new System.IO.IOException("Write access to " + UserDirectory + " is not permitted, unable to attempt to download user dir upgrade files if any exist");
                }
                return true;
            }
            catch (Exception Exc)
            {
                Logger.Warning(string.Format("Error occurred in OnLoad_UpdateScriptsChecks(). The error message is: {0}", Exc.Message));
                return false;
            }

        }


        /// <summary>
        /// Downloads one named file and writes it locally, returning a task that finishes when the
        /// file is written. Task.Factory.StartNew with an async lambda yields a Task&lt;Task&gt;.
        /// Unwrap makes the returned task follow the inner download, so its exceptions reach
        /// Task.WaitAll in OnLoad_DownloadUpdatedScripts.
        /// </summary>
        private Task DownloadUpdateScript(string filename, bool firstTimeScriptUser)
        {
            Logger.Debug($"DownloadUpdateScript={filename} firstTimeScriptUser={firstTimeScriptUser}");
            return Task.Factory.StartNew(async () =>
            {
                // Get scripts
                var getFileParameters = new GetFileParameters()
                {
                    UserId = dataProviderClient.WsUserId,
                    Password = dataProviderClient.WsPassword,
                    UserType = dataProviderClient.UserType,
                    JobDownloadReason = JobDownloadReason.wsJobDownloadUpgrade,
                    SourceFileName = filename,
                    DestinationFileName = string.Empty,
                    Parameter7 = false,
                    FirstTimeScriptsUser = firstTimeScriptUser
                };
                // The download is awaited before the local file is touched, so if the server call
                // throws, the existing local copy stays in place.
                Stream filestream = await dataProviderClient.DownloadFileAsync(getFileParameters);

                // Save the file returned
                string DownloadDirectory = clsTypistSettings.UserWorkingDirectory;
                // Both sides are lowercased, so the match ignores case, and LOGINGRAPHIC.JPG also
                // goes to the client working directory; every other file lands in the user working
                // directory.
                if (filename.ToLower() == "LoginGraphic.jpg".ToLower())
                {
                    DownloadDirectory = clsTypistSettings.ClientWorkingDirectory;
                }

                // File.OpenWrite does not truncate an existing file, so the old copy is removed
                // first; otherwise a shorter download would leave stale bytes from the old file at
                // its end.
                if (System.IO.File.Exists(Path.Combine(DownloadDirectory, filename)))
                {
                    System.IO.File.Delete(Path.Combine(DownloadDirectory, filename));
                }
                using (FileStream localstream = System.IO.File.OpenWrite(Path.Combine(DownloadDirectory, filename)))
                {
                    await filestream.CopyToAsync(localstream);
                    // The response is given back, so its connection serves the next request.
                    filestream.Dispose();
                    // GridLayout.xml is read into the grid on the UI thread, by
                    // OnLoad_Init_GridViewLayout once the downloads are done.
                }

            }).Unwrap();

        }



        /// <summary>
        /// Refreshes the three startup files from the server. Nothing is downloaded when
        /// OnLoad_UpdateScriptsChecks returns false. Every error, including a rethrown one, ends in
        /// a debug log here, so startup carries on regardless.
        /// </summary>
        private void OnLoad_DownloadUpdatedScripts()
        {
            bool firstTimeScriptUser;


            try
            {
                SplashScreen.SetStatus("Checking server for updated files...", 85);
                if (OnLoad_UpdateScriptsChecks())
                {
                    var scriptFiles = new[] { "Scripts.xml", "LoginGraphic.jpg", "GridLayout.xml" };
                    // Worked out once, before any task starts: true when the user working
                    // directory has no Scripts.xml yet. The same value is sent with all three
                    // requests.
                    firstTimeScriptUser = (!System.IO.File.Exists(Path.Combine(clsTypistSettings.UserWorkingDirectory, "Scripts.xml")));
                    // Select is lazy; the ToArray call on the next line is what starts the three
                    // downloads, which then run concurrently.
                    IEnumerable<Task> downloadTask = scriptFiles.Select(filename => DownloadUpdateScript(filename, firstTimeScriptUser));
                    Task[] downloadTaskArray = downloadTask.ToArray();
                    try
                    {
                        SplashScreen.SetStatus("Downloading upgrade files from the server...", 85);
                        // Waits at most ten seconds. If the time runs out first, WaitAll returns
                        // false and the method carries on while unfinished downloads keep running.
                        Task.WaitAll(downloadTaskArray, TimeSpan.FromSeconds(10));
                    }
                    catch (AggregateException exception)
                    {
                        // Counts the inner exceptions that carry the server's NoDataFound code. An
                        // exception of another type fails the cast, is logged at debug level and
                        // is not counted.
                        int nonFileFoundExceptionCount = 0;
                        foreach (Exception ex in exception.InnerExceptions)
                        {
                            try
                            {
                                DataProviderException dpe = (DataProviderException)ex;
                                if (dpe?.ErrorCode == (long)ServerErrors.NoDataFound)
                                {
                                    nonFileFoundExceptionCount++;
                                }
                            }
                            catch (Exception innerEx)
                            {
                                Logger.Debug($"OnLoad_DownloadUpdatedScripts() casting error: {innerEx.Message}");
                            }
                        }

                        // Errors are ignored only when every failure was NoDataFound. Two
                        // NoDataFound failures give 2 == 2 and are swallowed. One NoDataFound plus
                        // an IOException give 1 != 2, so the rethrow reaches the outer catch.
                        if (nonFileFoundExceptionCount != exception.InnerExceptions.Count)
                        {
                            throw;
                        }
                    }
                }
                Logger.Debug("Exiting OnLoad_DownloadUpdatedScripts().");

            }
            catch (Exception e)
            {
                Logger.Debug($"Error has occurred in the method OnLoad_DownloadUpdatedScripts(). This error message is: {e.Message}");


            }
        }


        /// <summary>
        /// Creates clsScripts and subscribes its upload and download events. It configures the
        /// client script type with error messages and script UI on but the script window hidden,
        /// and points script files at the user working directory. The AfterInitialLogonSucceeded
        /// script runs before ReloadTypistOptions, so registry values are applied after that
        /// script. If the constructor throws, clsScripts keeps its earlier value; scripts_RunScript
        /// checks it for null.
        /// </summary>
        private void scripts_CreateScriptsObject()
        {
            try
            {
                Logger.Debug("Instantiating the scripting object");
                clsScripts = new clsWsiScripts(clsTypistSettings);
                // Set options for a type 2 call
                int GlobalScriptType = (int)ScriptType.forWSClient;
                var Language = clsTypistSettings.Language;
                var userWorkingDirectory = clsTypistSettings.UserWorkingDirectory;

                clsScripts.UploadFile += clsScripts_UploadFile;
                clsScripts.DownloadFile += clsScripts_DownloadFile;
                clsScripts.ScriptType = GlobalScriptType;
                clsScripts.DisplayErrorMsgs = true;
                clsScripts.ScriptUserInterface = true;
                clsScripts.ScriptVisible = false;
                clsScripts.Language = Language;
                clsScripts.ScriptPath = userWorkingDirectory;

                // Set job information for last job played
                clsScripts.ScriptTypistInfo = clsTypistSettings;
                // Seeds the scripting object with the current job; scripts_RunScript replaces this
                // with the job it is given before each run.
                clsScripts.ScriptTypistJobInfo = currentJob.ClsTypistCurrentJob;

                scripts_RunScript(ScriptEvent.AfterInitialLogonSucceeded);

                ReloadTypistOptions();
            }
            catch (Exception e)
            {
                Logger.Error("Error has occurred in scripts_CreateScriptsObject().", e);
            }
        }

        #region Old code



        /// <summary>
        /// Copies the user's playback and display preferences from the user's registry key under
        /// HKEY_CURRENT_USER, whose id is padded to six digits (user 42 reads key 000042). A
        /// missing key leaves every setting unchanged. Numeric values are read as strings and
        /// parsed. A value stored as another registry type, or one that is not a number, throws;
        /// the catch logs it, and the settings after that point keep their old values.
        /// </summary>
        private void ReloadTypistOptions()
        {
            try
            {

                var typistUserStrRegSection = "Software\\Drabetia\\Users\\" + clsTypistSettings.UserId.ToString().PadLeft(6, '0');
                var hKey0 = Registry.CurrentUser.OpenSubKey(typistUserStrRegSection);


                if (hKey0 == null)
                {
                    return;
                }

                var _copyExpr = (string)hKey0.GetValue("Volume");
                var _copyExpr1 = (string)hKey0.GetValue("Speed");
                var _copyExpr2 = (string)hKey0.GetValue("NormalRewind");
                var _copyExpr3 = (string)hKey0.GetValue("FastRewind");
                var _copyExpr4 = (string)hKey0.GetValue("PauseRewind");
                // Convert.ToString gives an empty string for a missing value and also accepts
                // non-string values, hence the IsNullOrEmpty test below instead of a null test.
                var _copyExpr5 = Convert.ToString(hKey0.GetValue("PreviewSeconds"));

                if (_copyExpr != null)
                {
                    clsTypistSettings.Volume = int.Parse(_copyExpr);
                }

                if (_copyExpr1 != null)
                {
                    clsTypistSettings.Speed = int.Parse(_copyExpr1);
                }

                if (_copyExpr2 != null)
                {
                    clsTypistSettings.NormalRewind = int.Parse(_copyExpr2);
                }

                if (_copyExpr3 != null)
                {
                    clsTypistSettings.FastRewind = int.Parse(_copyExpr3);
                }

                if (_copyExpr4 != null)
                {
                    clsTypistSettings.PauseRewind = int.Parse(_copyExpr4);
                }

                if (!string.IsNullOrEmpty(_copyExpr5))
                {
                    clsTypistSettings.PreviewSeconds = int.Parse(_copyExpr5);
                }

                var _copyExpr6 = (string)hKey0.GetValue("WordProcessor");
                // These flags fall back to the given defaults when a value is missing and are
                // always assigned, unlike the string settings, which keep their old value when
                // absent.
                var _copyExpr7 = Convert.ToBoolean(hKey0.GetValue("DisplaySRForm", false));
                var _copyExpr8 = (string)hKey0.GetValue("InactivityMins");
                var _copyExpr9 = (string)hKey0.GetValue("JobRecordsDownloadDays");
                var _copyExpr10 = (string)hKey0.GetValue("RefreshInterval");
                var _copyExpr11 = Convert.ToBoolean(hKey0.GetValue("ConfirmEndJobCommands", true));
                var _copyExpr12 = Convert.ToBoolean(hKey0.GetValue("AlwaysHidePropertiesWindow", false));
                var _copyExpr13 = Convert.ToBoolean(hKey0.GetValue("MinimizeToTaskbar", true));
                var _copyExpr14 = Convert.ToBoolean(hKey0.GetValue("ReadingPaneDisplayed", false));
                var _copyExpr15 = Convert.ToBoolean(hKey0.GetValue("UseJobScrollbar", false));

                if (_copyExpr6 != null)
                {
                    clsTypistSettings.WordProcessor = _copyExpr6;
                }

                clsTypistSettings.DisplaySRForm = _copyExpr7;

                if (_copyExpr8 != null)
                {
                    clsTypistSettings.InactivityMins = int.Parse(_copyExpr8);
                }

                if (_copyExpr9 != null)
                {
                    clsTypistSettings.JobRecordsDownloadDays = int.Parse(_copyExpr9);
                }

                if (_copyExpr10 != null)
                {
                    clsTypistSettings.RefreshInterval = int.Parse(_copyExpr10);
                }

                clsTypistSettings.ConfirmEndJobCommands = _copyExpr11;
                clsTypistSettings.AutoHideProperties = _copyExpr12;
                clsTypistSettings.MinimizeToTaskbar = _copyExpr13;
                clsTypistSettings.ReadingPaneDisplayed = _copyExpr14;
                clsTypistSettings.UseJobScrollbar = _copyExpr15;
            }
            catch (Exception e)
            {
                Logger.Error("Error occurred in ReloadTypistOptions().", e);
            }
        }

        /// <summary>
        /// Runs a script for the current job. All three overloads end in the clswsiTypistCurrentJob
        /// one, and a DataRow is first converted by currentJob.GetComCurrentJob.
        /// </summary>
        internal void scripts_RunScript(ScriptEvent scriptEventNumber)
        {
            scripts_RunScript(scriptEventNumber, currentJob.ClsTypistCurrentJob);
        }

        private void scripts_RunScript(ScriptEvent scriptEventNumber, DataRow jobRow)
        {
            var job = currentJob.GetComCurrentJob(jobRow);
            scripts_RunScript(scriptEventNumber, job);
        }

        /// <summary>
        /// Does nothing when clsScripts was never created or when GetScriptrunnable reports the
        /// event as not runnable. An exception from the script is logged with the event and
        /// currentJob.JobNumber and is not rethrown.
        /// </summary>
        private void scripts_RunScript(ScriptEvent scriptEventNumber, clswsiTypistCurrentJob job)
        {
            try
            {
                // this check fixes crashing when viewing audio file properties while scripts server is unavailable.
                if (clsScripts == null)
                {
                    Logger.Error("clsScripts object is null. ScriptEvent = {0}", scriptEventNumber);
                    return;
                }

                if (!clsScripts.GetScriptrunnable((int)scriptEventNumber))
                {
                    return;
                }

                clsScripts.ScriptTypistJobInfo = job;
                // overwrites the contents of clsScripts.ScriptTypistJobInfo with job
                clsScripts.RunScript((int)scriptEventNumber);
            }
            catch (Exception e)
            {
                Logger.Error("Error encountered while running script id " + scriptEventNumber + " job " +
                             currentJob.JobNumber,
                    e);
            }
        }

        /// <summary>
        /// Builds a fresh job from one row. Each column name becomes a job property set to the
        /// value at that column's ordinal, so rowValues must follow the collection's column order.
        /// </summary>
        private clswsiTypistCurrentJob scripts_CreateCurrentJob(DataColumnCollection dataColumnCollection,
            object[] rowValues)
        {
            var job = new clswsiTypistCurrentJob();
            job.JobPropertyClear();
            // clear any values from jobs array
            foreach (DataColumn col in dataColumnCollection)
            {
                var jobParam = col.ColumnName;
                job.SetJobproperty(jobParam, rowValues[col.Ordinal]);
            }

            return job;
        }

        #endregion


        /// <summary>
        /// Created on first access and then reused, so every caller shares one aggregator.
        /// </summary>
        public IEventAggregator MainEventAggregator
        {
            get
            {
                if (eventAggregator == null)
                {
                    eventAggregator = new EventAggregator();
                }

                return eventAggregator;
            }
        }

        /// <summary>
        /// Returns true when HideWaitForDownloadJobForm is missing or empty. Any non-empty value,
        /// whatever its content, returns false.
        /// </summary>
        public static bool GetWaitForDownloadJobFormValue()
        {
            // return false if registry key present else true.
            var key = "HideWaitForDownloadJobForm";
            var path = "SOFTWARE\\DrabeTia\\General";
            var registryService = new RegistryService();
            var hideWaitForDownloadJobForm = (string)registryService.GetRegistryValue(key, path);
            return String.IsNullOrEmpty(hideWaitForDownloadJobForm);
        }

        /// <summary>
        /// Maps a server or network error code to localized text. The listed HTTP codes share
        /// resource 136 with the code filled in. Unlisted codes use resource 144 with the code and
        /// the last server error description. ServerErrors.NoDataFound reaching the default branch
        /// yields an empty string, which the callers below treat as nothing to report.
        /// </summary>
        public string GetWsInetError(long lastWsInetError)
        {
            // The returned error description
            var errorDescr = String.Empty;

            switch (lastWsInetError)
            {
                case 103:
                    errorDescr = GetResourceString(3718);
                    break;
                case 104:
                    errorDescr = GetResourceString(131);
                    break;
                case 212:
                    errorDescr = GetResourceString(132);
                    break;
                case 2009:
                    errorDescr = GetResourceString(133);
                    break;
                case 401: // Unauthorized access
                    errorDescr = GetResourceString(134);
                    break;
                case 404: // Not Found
                    errorDescr = GetResourceString(135);
                    break;
                case 400: // Bad Request
                case 402: // Payment Required
                case 403: // Forbidden
                case 405: // Method Not Allowed
                case 406: // Not Acceptable
                case 407: // Proxy Authentication Required
                case 408: // Request Timeout
                case 409: // Conflict
                case 410: // Gone
                case 411: // Length Required
                case 412: // Precondition Failed
                case 413: // Request Entity Too Large
                case 414: // Request-URI Too Long
                case 415: // Unsupported Media Type
                case 500: // Internal Server Error
                case 501: // Not Implemented
                case 502: // Bad Gateway
                case 503: // Service Unavailable
                case 504: // Gateway Timeout
                case 505: // HTTP Version Not Supported
                    errorDescr = GetResourceString(136, lastWsInetError);
                    break;
                case 1009:
                case 1010:
                case 1011:
                case 1016:
                case 1018:
                case 1019:
                case 1020:
                case 1021:
                case 1022:
                case 1023:
                case 1024:
                case 1025:
                case 1026:
                case 1027:
                case 1028:
                case 1029:
                    errorDescr = GetResourceString(137);
                    break;
                case 1007:
                case 1008:
                case 1012:
                case 1013:
                    errorDescr = GetResourceString(138);
                    break;
                case 1014:
                    errorDescr = GetResourceString(139);
                    break;
                case 1015:
                    errorDescr = GetResourceString(140);
                    break;
                case 1002:
                case 1017:
                    errorDescr = GetResourceString(141);
                    break;
                case 1030:
                    errorDescr = GetResourceString(142);
                    break;
                case 1031:
                    errorDescr = GetResourceString(143);
                    break;
                case 2001:
                    errorDescr = GetResourceString(2102);
                    break;
                default:
                    if (lastWsInetError != (long)ServerErrors.NoDataFound)
                    {
                        // The server sent an error that we weren't expecting!
                        errorDescr = GetResourceString(144, lastWsInetError,
                            clsServerRequests.LastErrorDescription);
                    }

                    break;
            }

            return errorDescr;
        }

        /// <summary>
        /// Shows GetWsInetError's text in an error box, or nothing when that text is empty. The
        /// format arranges the parts in this order: the description, a newline, resource 145, the
        /// error number, a newline and the last server error description. Codes above 299 add a
        /// blank line and resource 396.
        /// </summary>
        public void ShowWsInetError(long lastWsInetError)
        {
            string errorMessage = GetWsInetError(lastWsInetError);
            if (errorMessage.Length > 0)
            {
                var errorNumber = lastWsInetError.ToString();

                try
                {
                    // Puts the ServerErrors name before the bracketed code. A value with no
                    // matching member formats as its number, so 99999 gives "99999 [99999]".
                    errorNumber = $"{(ServerErrors)(int)lastWsInetError} [{lastWsInetError}]";
                }
                catch (InvalidCastException _)
                {
                    // ignored
                }

                errorMessage = string.Format("{0}{4}{5}{1}{4}{2}{3}", errorMessage, errorNumber,
                    clsServerRequests.LastErrorDescription,
                    lastWsInetError > 299 ? $"{Environment.NewLine}{Environment.NewLine}{GetResourceString(396)}" : "",
                    Environment.NewLine, GetResourceString(145));
                ShowErrorMessage(errorMessage);
            }
        }

        /// <summary>
        /// Builds the same text ShowWsInetError displays, with the parts in the same order, but
        /// returns it instead of showing it. The result is empty when GetWsInetError gives no text.
        /// </summary>
        private string GetWsInetErrorMessage(long lastWsInetError)
        {
            string errorMessage = GetWsInetError(lastWsInetError);
            if (errorMessage.Length > 0)
            {
                var errorNumber = lastWsInetError.ToString();

                try
                {
                    errorNumber = $"{(ServerErrors)(int)lastWsInetError} [{lastWsInetError}]";
                }
                catch (InvalidCastException _)
                {
                    // ignored
                }

                errorMessage = $"{errorMessage}{Environment.NewLine}{GetResourceString(145)}{errorNumber}{Environment.NewLine}{clsServerRequests.LastErrorDescription}{(lastWsInetError > 299 ? $"{Environment.NewLine}{Environment.NewLine}{GetResourceString(396)}" : "")}";
            }

            return errorMessage;
        }

        /// <summary>
        /// These wrappers fix the icon and buttons. Error prompts and warnings use OK/Cancel, error
        /// messages default to OK, and questions use Yes/No.
        /// </summary>
        public DialogResult ShowErrorPrompt(string message, IWin32Window handle = null) =>
            ShowMessageBox(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Error, handle);

        public DialogResult ShowErrorMessage(string message,
            MessageBoxButtons buttons = MessageBoxButtons.OK, IWin32Window handle = null) =>
            ShowMessageBox(message, buttons, MessageBoxIcon.Error, handle);

        public DialogResult ShowWarningMessage(string message, IWin32Window handle = null) =>
            ShowMessageBox(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, handle);

        public DialogResult ShowQuestionMessage(string message, IWin32Window handle = null) =>
            ShowMessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, handle);

        /// <summary>
        /// When called off the UI thread, it re-invokes itself on the form's thread and returns
        /// that result. The box is owned by handle, or by this form when none is given. It is
        /// titled with resource 102, falling back to the literal title if the lookup throws.
        /// </summary>
        public DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon,
            IWin32Window handle = null)
        {
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(
                    new Func<string, MessageBoxButtons, MessageBoxIcon, IWin32Window, DialogResult>(
                        ShowMessageBox), message, buttons, icon, handle);
            }

            if (handle == null)
            {
                handle = this;
            }

            var messageBoxTitle = "Drabetia";
            try
            {
                messageBoxTitle = GetResourceString(102);
            }
            catch (Exception e)
            {
                Logger.Error(@"Couldn't get the resource string with ID of 102 in ShowErrorMessage.", e);
            }

            return MessageBox.Show(handle, message, messageBoxTitle, buttons, icon);
        }

        /// <summary>
        /// Only a null from HKEY_CURRENT_USER moves the lookup on. A value found there, even an
        /// empty string, is returned as is. In HKEY_LOCAL_MACHINE a missing value or a missing key
        /// yields defaultValue.
        /// </summary>
        public object GetDrabeTiaRegistryKey(string keyName, string keyPath, object defaultValue)
        {
            // This function gets the value of a registry key looking first in HKEY_CURRENT_USER then HKEY_LOCAL_MACHINE.

            object value = Registry.CurrentUser.OpenSubKey(keyPath)?.GetValue(keyName);
            if (value == null)
            {
                var regkey = Registry.LocalMachine.OpenSubKey(keyPath);
                if (regkey != null)
                {
                    value = Registry.LocalMachine.OpenSubKey(keyPath)
                        .GetValue(keyName, defaultValue);
                }
                else
                {
                    value = defaultValue;
                }
            }

            return value;
        }

        /// <summary>
        /// Writes under the same six-digit padded user key that ReloadTypistOptions reads, since
        /// registry names ignore case. The key must already exist: otherwise OpenSubKey returns
        /// null and SetValue then throws.
        /// </summary>
        public void SetDrabeTiaUserRegistryKeyString(string keyName, object value)
        {
            var userSubKey = "SOFTWARE\\DrabeTia\\Users\\" + clsTypistSettings.UserId.ToString().PadLeft(6, '0');
            var hKey = Registry.CurrentUser.OpenSubKey(userSubKey, true);
            hKey.SetValue(keyName, value);
        }

        /// <summary>
        /// Returns null when the user's key or the value is missing; a value stored as a non-string
        /// type throws on the cast.
        /// </summary>
        public string GetDrabeTiaUserRegistryKeyString(string keyName)
        {
            var userSubKey = "SOFTWARE\\DrabeTia\\Users\\" + clsTypistSettings.UserId.ToString().PadLeft(6, '0');
            var value = (string)Registry.CurrentUser.OpenSubKey(userSubKey)?.GetValue(keyName);
            return value;
        }

        /// <summary>
        /// These overloads pass straight through to clsLanguageResource, filling the message with
        /// up to two parameters.
        /// </summary>
        public string GetResourceString(int messageNumber)
        {
            return clsLanguageResource.GetResourceString(messageNumber);
        }

        public string GetResourceString(int messageNumber, object parm1)
        {
            return clsLanguageResource.GetResourceString(messageNumber, parm1);
        }

        public string GetResourceString(int messageNumber, object parm1, object parm2)
        {
            return clsLanguageResource.GetResourceString(messageNumber, parm1, parm2);
        }

        /// <summary>
        /// Asks the server for a file, first replacing each space in both names with character code
        /// 31. Each call takes the next reference number. It jumps to 15000000 when the counter is
        /// below that, and only on that jump is a clash with the current job's number checked,
        /// raising it to 15000001.
        /// </summary>
        public void DownloadFile(string SourceFile, string DestinationFile)
        {
            var srcFile = SourceFile.Replace(' ', Convert.ToChar(31));
            var destFile = DestinationFile.Replace(' ', Convert.ToChar(31));
            this.downloadFileReference++;
            // Ensure the reference number is distinct from job numbers
            if (this.downloadFileReference < 15000000)
            {
                this.downloadFileReference = 15000000;
                if (currentJob.JobNumber != 0 && this.downloadFileReference == currentJob.JobNumber)
                {
                    this.downloadFileReference++;
                }
            }

            clsServerRequests.DownloadFile(srcFile, destFile, this.downloadFileReference);
        }

        /// <summary>
        /// Returns false without contacting the server when the file is missing. Otherwise it
        /// returns the upload request's result, tagged with staticClassMembers.nextReferenceNumber.
        /// </summary>
        public bool UploadRecordingDirectoryFile(string uploadFilename)
        {
            if (!System.IO.File.Exists(uploadFilename))
            {
                return false;
            }

            var referenceNumber = staticClassMembers.nextReferenceNumber;
            return clsServerRequests.UploadRecordingDirectoryFile(uploadFilename, referenceNumber);
        }

        /// <summary>
        /// A job's audio counts as present only when its .vox file exists and is at least 10748
        /// bytes long; a 10747-byte file returns false.
        /// </summary>
        public bool AudioFileExists(int jobNumber)
        {
            var audioFile = AudioFileName(jobNumber);
            if (!System.IO.File.Exists(audioFile))
            {
                return false;
            }

            var fileInfo = new System.IO.FileInfo(audioFile);
            if (fileInfo.Length < 10748) // 10748 is the header which can exist with no audio data
            {
                return false;
            }

            return true;
        }

        public string AudioFileName(int jobNumber)
        {
            return JobAssociatedFilename(jobNumber, ".vox");
        }

        // Something has already asked to delete the job locally
        public void DeleteLocalJobFiles(int jobNumber, bool allFiles)
        {
            // Stops any preview before deleting, then always removes the .vox and .sm files. The
            // .zip, .xml, .rtf and .xaml files are removed only when allFiles is true. Missing
            // files are skipped by DeleteFile.
            currentJob.StopPreviewIfPreviewing();
            DeleteFile(JobAssociatedFilename(jobNumber, ".vox"));
            DeleteFile(JobAssociatedFilename(jobNumber, ".sm"));

            if (!allFiles)
            {
                return;
            }

            DeleteFile(JobAssociatedFilename(jobNumber, ".zip"));
            DeleteFile(JobAssociatedFilename(jobNumber, ".xml"));
            DeleteFile(JobAssociatedFilename(jobNumber, ".rtf"));
            DeleteFile(JobAssociatedFilename(jobNumber, ".xaml"));
        }

        /// <summary>
        /// Deletes the nine job file types except those listed. Entries need the leading dot and
        /// matching case, since List.Contains compares exactly. Unlike the bool overload, this one
        /// does not stop a preview, and it also covers .wav, .idx and .dra.
        /// </summary>
        public void DeleteLocalJobFiles(int jobNumber, List<string> exemptExtensions)
        {
            // Delete all job related files except exemptExtensions
            if (!exemptExtensions.Contains(".vox"))
            {
                DeleteFile(JobAssociatedFilename(jobNumber, ".vox"));
            }

            if (!exemptExtensions.Contains(".sm"))
            {
                DeleteFile(JobAssociatedFilename(jobNumber, ".sm"));
            }

            if (!exemptExtensions.Contains(".zip"))
            {
                DeleteFile(JobAssociatedFilename(jobNumber, ".zip"));
            }

            if (!exemptExtensions.Contains(".xml"))
            {
                DeleteFile(JobAssociatedFilename(jobNumber, ".xml"));
            }

            if (!exemptExtensions.Contains(".rtf"))
            {
                DeleteFile(JobAssociatedFilename(jobNumber, ".rtf"));
            }

            if (!exemptExtensions.Contains(".wav"))
            {
                DeleteFile(JobAssociatedFilename(jobNumber, ".wav"));
            }

            if (!exemptExtensions.Contains(".idx"))
            {
                DeleteFile(JobAssociatedFilename(jobNumber, ".idx"));
            }

            if (!exemptExtensions.Contains(".dra"))
            {
                DeleteFile(JobAssociatedFilename(jobNumber, ".dra"));
            }

            if (!exemptExtensions.Contains(".xaml"))
            {
                DeleteFile(JobAssociatedFilename(jobNumber, ".xaml"));
            }
        }

        public void DeleteJobFile(int jobNumber, string extension)
        {
            DeleteFile(JobAssociatedFilename(jobNumber, extension));
        }

        /// <summary>
        /// A missing file is ignored and a failed delete is only logged as a warning, so callers
        /// never get an exception from here.
        /// </summary>
        public void DeleteFile(string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    System.IO.File.Delete(fileName);
                }
                catch (Exception e)
                {
                    Logger.Warning(string.Format("Failed to delete file {0}", fileName), e);
                }
            }
        }

        /// <summary>
        /// Returns the file's last write time in local time. When the file is missing or unreadable
        /// it returns the fixed fallback date, so any real server date compares as newer.
        /// </summary>
        public DateTime FileLastModifiedDate(string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    var file = new System.IO.FileInfo(fileName);
                    return file.LastWriteTime;
                }

                catch (Exception e)
                {
                    Logger.Warning("FileLastModifiedDate(string fileName) threw an error", e);

                }
            }

            return new DateTime(1970, 1, 1); // if file doesn't exist today will always be more recent
        }

        /// <summary>
        /// Takes the newest write time among the job's .vox, .sm, .zip, .xml and .rtf files.
        /// Missing files contribute the fallback date, so with none present the result is that
        /// fallback.
        /// </summary>
        public DateTime JobFileDataLastModified(int jobNumber)
        {
            var jobFiles = new[]
            {
                JobAssociatedFilename(jobNumber, ".vox"), JobAssociatedFilename(jobNumber, ".sm"),
                JobAssociatedFilename(jobNumber, ".zip"),
                JobAssociatedFilename(jobNumber, ".xml"), JobAssociatedFilename(jobNumber, ".rtf")
            };
            var files = jobFiles.Select(fileName => FileLastModifiedDate(fileName));
            return files.Max();
        }

        /// <summary>
        /// Reports out of date only when the server time is more than one second after the newest
        /// local file. Local 10:00:00.200 with server 10:00:00.900 gives false. Server 10:00:01.500
        /// is past 10:00:01.200, so it gives true. Any exception returns true.
        /// </summary>
        public bool JobFileDataOutOfDate(DateTime serverFileDate, int jobNumber)
        {
            // Checks if local files are older than the files in the server.
            try
            {
                var localFileDate = JobFileDataLastModified(jobNumber);
                Logger.Debug("Job " + jobNumber.ToString() + " File Data Last Modified - Local: " + localFileDate.ToString("yyyyMMddHHmmss.fff") +
                    " Server: " + serverFileDate.ToString("yyyyMMddHHmmss.fff") + (localFileDate < serverFileDate ? " - Client data is out of date!" : "Client data is up to date!"));

                // Check occasional bug when files have the same time, but the server ones are a few fractions of a second (not microsecond) less than the local ones.
                TimeSpan oneSecTimespan = new TimeSpan(0, 0, 1);  // one second
                return localFileDate.Add(oneSecTimespan) < serverFileDate;
            }
            catch (Exception ex)
            {
                Logger.Error("JobFileDataOutOfDate(DateTime,int) caught an unhandled exception, JobFileDataOutOfDate will return true ", ex);
                return true; // any error, return true
            }
        }

        /// <summary>
        /// Packs a length in seconds into an hhmmss integer. 3725 gives 1 hour with 125 seconds
        /// left, then 2 minutes and 5 seconds, returning 10205. Hours are not capped, so 360000
        /// seconds gives 1000000.
        /// </summary>
        public int FormatLengthToHHMMSS(int iLength)
        {
            int hour = iLength / (60 * 60);
            var remainder = iLength - hour * (60 * 60);
            int min = remainder / 60;
            int seconds = iLength - (hour * 60 * 60 + min * 60);
            return hour * 10000 + min * 100 + seconds;
        }

        /// <summary>
        /// Shifts a server time by TimeZoneOffsetMins minutes and returns the result boxed as
        /// object.
        /// </summary>
        public object ServerTimeToLocalTime(DateTime dateTime)
        {
            return dateTime.AddMinutes(TimeZoneOffsetMins);
        }
    }
}
