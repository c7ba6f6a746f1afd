/*
 * Holds one user's dictation-client settings and saves most of them in the registry under a key
 * built from UserId. Connection values are also pushed into the data provider held in
 * m_objWsInternet. Most setters compare with the stored field first and write only on a change;
 * URL and credential setters then update the provider and ask m_objServerRequests to reload its
 * settings. OnLine authenticates or logs off through the provider, and Logon hands this object to
 * a LogonController and then reads SettingsLoaded. The static Debugging class builds timestamped
 * lines for the debugger output and a log file in TEMP, adds VB error details, and reports to the
 * Windows event log.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UpgradeHelpers.VB6;
using UpgradeHelpers.VB6.Utils;
using Drabetia.Client.Modules.Logon.Models;
using Drabetia.Client.Services.DataProvider;
using Drabetia.Dictation.Client.Core.Services;
using Drabetia.Dictation.Core.Views;

namespace Drabetia.Dictation.Client.Client2
{
    /// <summary>
    /// Abstract because derived classes supply LoadSettings. UserId should be set before any
    /// registry-backed property is read or written, because RegistryUserSubKey builds the key path
    /// from it; with the default UserId of 0, values land under the "000000" key.
    /// </summary>
    public abstract class UserSettingsBase : IUserSettings
    {
        /// <summary>
        /// Backing field for the provider. Assign it through the m_objWsInternet property so that
        /// the Progress subscription moves with the instance.
        /// </summary>
        private IDataProviderClient _m_objWsInternet;

        public bool AutoLogOff { get; set; }
        /// <summary>
        /// The setter moves the Progress handler from the old provider to the new one, so only the
        /// current provider feeds m_lngLastWsInetError. Assigning the same instance again does
        /// nothing, which keeps the handler from being attached twice.
        /// </summary>
        protected IDataProviderClient m_objWsInternet
        {
            get
            {
                return _m_objWsInternet;
            }
            set
            {
                if (_m_objWsInternet != value)
                {
                    if (_m_objWsInternet != null)
                    {
                        // This runs before the field is replaced, so the getter still returns the
                        // old provider at this point.
                        m_objWsInternet.Progress -= new Drabetia.Client.Services.DataProvider.Delegates.ProgressHandler(m_objWsInternet_Progress);
                    }
                    _m_objWsInternet = value;
                    if (_m_objWsInternet != null)
                    {
                        m_objWsInternet.Progress += new Drabetia.Client.Services.DataProvider.Delegates.ProgressHandler(m_objWsInternet_Progress);
                    }
                }
            }
        }

        protected string m_strSecurityCode = String.Empty;
        protected clsWsiServerRequests m_objServerRequests;
        protected string m_strWorkingDirectory = String.Empty;
        protected DrabeTia.Client.Resources.wsclsResource m_objResource;
        protected string m_strDrabeTiaURL = String.Empty;
        protected string m_strUploadURL = String.Empty;
        protected string m_strInternetUserName = String.Empty;
        protected string m_strInternetPassword = String.Empty;
        protected bool m_blnAllowedOfflineAccess = false;
        protected bool m_blnOnline = false;
        protected string m_strLanguage = String.Empty;

        /// <summary>
        /// Set by m_objWsInternet_Progress to the last provider error, or to the HTTP-style server
        /// status when the provider reports no error.
        /// </summary>
        protected int m_lngLastWsInetError = 0;

        protected string m_strUserName = String.Empty;
        protected string m_strFacilityUserName = String.Empty;
        protected string m_strUserWorkingDirectory = String.Empty;
		protected string _clientWorkingDirectory = String.Empty;
        /// <summary>
        /// Read and advanced only through NextSequenceNumber, which saves the next value to the
        /// registry on every read.
        /// </summary>
        protected int m_lngNextSequenceNumber = 0;
        protected int m_lngInactivityMins = 0;
        private int m_lngPasswordHistory = 0;
        protected int m_lngTimeout = 0;
        protected int m_lngPlaybarTop = 0;
        protected int m_lngPlaybarLeft = 0;
        protected int m_lngVolume = 0;
        protected int m_lngSpeed = 0;
        protected int m_lngNormalRewind = 0;
        protected int m_lngFastRewind = 0;
        private string m_strVersion = String.Empty;
        private string m_strFontType = String.Empty;
        private string m_strFontSize = String.Empty;
        protected string m_strFacilityName = String.Empty;
        protected bool m_blnAllowedToEditSecurityCode = false;
        protected bool m_blnHideInternetSecurityTab = false;
        protected bool m_blnConnectionLogin = false;
        
        protected bool m_blnChangedSecurity = false;
        /// <summary>
        /// FromOADate(0) is the OLE Automation zero date; the lockout and database times below
        /// start from the same value.
        /// </summary>
        protected DateTime m_dateLastSecurityChange = DateTime.FromOADate(0);
        protected System.DateTime m_dateDatabaseTime = DateTime.FromOADate(0);
        protected int m_lngSecurityExpiry = 0;
        protected int m_lngLockOutMinutes = 0;
        protected int failedLoginAttempts = 0;
        protected DateTime m_dateStartLockout = DateTime.FromOADate(0);
        protected bool m_blnConfirmEndJobCommands = false;
        protected bool m_blnAllowedToImportJobs = false;
        public bool MustTypeSecurity { get; set; }
        public bool ComplexSecurity { get; set; }

        public bool OnLine
        {
            get
            {
                return m_blnOnline;
            }
            set
            {

                try
                {
                    // Setting the current value again is a no-op, so repeated true assignments do
                    // not re-authenticate and repeated false ones do not log off again.
                    if (m_blnOnline != value)
                    {
                        if (value) // if we are going onLine
                        {
                            // Authenticates as the typist recordset type and sends Version(). The
                            // result is disposed when the block ends.
                            using (var result = this.m_objWsInternet.Authenticate(Drabetia.Dictation.Data.Requests.RecordsetType.wsRecordsetTypist, this.Version()))
                            {
                                // Any result code other than Error counts as success. On Error the
                                // flag stays false and no other state changes.
                                if (result.ResultCode != Drabetia.Dictation.Core.Services.ServiceResultCode.Error)
                                {
                                    m_blnOnline = true;
                                }
                            }
                        }
                        else
                        {
                            // The flag is cleared before the reload and logoff, so code running
                            // during those calls already sees the client as offline.
                            m_blnOnline = false;
                            // Put back local values.
                            if (this.m_objServerRequests != null)
                            {
                                this.m_objServerRequests.LoadUserSettings();
                            }
                            this.m_objWsInternet.Logoff();
                        }
                    }
                }
                catch(Exception)
                {
                    // Any exception while switching, in either direction, leaves the client
                    // offline and logs off the provider.
                    m_blnOnline = false;
                    this.m_objWsInternet.Logoff();
                }

            }
        }

        public int UserId { get; set; } = 0;
        public string LogonId { get; set; }

        public string SecurityCode
        {
            get
            {
                return m_strSecurityCode;
            }
            set
            {

                // The registry always receives an encrypted form, while the provider's WsPassword
                // gets the plain value. When offline access is allowed, EncryptPassword is called
                // with the extra "1" argument instead of its default form.
                if (m_strSecurityCode != value)
                {
                    m_strSecurityCode = value;
                    // The encryption mode depends on AllowedOfflineAccess at the moment of this
                    // write. Toggling that flag later does not rewrite a code that is already
                    // stored.
                    modGeneralFunctions.WriteRegistryValue(m_blnAllowedOfflineAccess ? Drabetia.Dictation.Cryptography.Encryption.EncryptPassword(m_strSecurityCode, "1") : Drabetia.Dictation.Cryptography.Encryption.EncryptPassword(m_strSecurityCode), "SecurityCode", RegistryUserSubKey());
                    m_objWsInternet.WsPassword = value;
                }
                
            }
        }
        
        public string DrabeTiaURL
        {
            get
            {
                return m_strDrabeTiaURL;
            }
            set
            {

                // The URL is saved even when empty, but the provider's ServerUrl is only
                // overwritten by a non-empty value. Settings are then reloaded so they follow the
                // new server.
                if (m_strDrabeTiaURL != value)
                {
                    m_strDrabeTiaURL = value;
                    modGeneralFunctions.WriteRegistryValue(m_strDrabeTiaURL, "DrabeTiaURL", RegistryUserSubKey());
                    if (m_strDrabeTiaURL != "")
                    {
                        m_objWsInternet.ServerUrl = m_strDrabeTiaURL;
                    }
                    if (this.m_objServerRequests != null)
                    {
                        this.m_objServerRequests.LoadUserSettings();
                    }
                }

            }
        }
                
        /// <summary>
        /// Reading this property consumes a number: it returns the current value, advances the
        /// field and saves the new value. A debugger or logging that reads it will also skip
        /// numbers.
        /// </summary>
        public int NextSequenceNumber
        {
            get
            {
                int result = 0;
                result = m_lngNextSequenceNumber;
                m_lngNextSequenceNumber += 1;
                // Wraps to 1 instead of 0. For example, reading at 99999999 returns 99999999; the
                // field becomes 100000000, is reset to 1, and "1" is saved.
                if (m_lngNextSequenceNumber > 99999999)
                {
                    m_lngNextSequenceNumber = 1;
                }
                modGeneralFunctions.WriteRegistryValue(m_lngNextSequenceNumber.ToString(), "NextSequenceNumber", RegistryUserSubKey(), true);
                return result;
            }
        }
        
        public int hWnd { get; set; } = 0;
        public bool SettingsLoaded { get; set; } = false;
        public virtual bool ResetLogon { get; set; }
        public int MinimumSecurityLength { get; set; } = 0;

        public string UploadURL
        {
            get
            {
                return m_strUploadURL;
            }
            set
            {

                // Unlike the server URL, the upload URL is not written to the registry, so it
                // lasts only as long as this object. An empty value leaves the provider's URLPut
                // unchanged.
                if (m_strUploadURL != value)
                {
                    m_strUploadURL = value;
                    if (m_strUploadURL != "")
                    {
                        m_objWsInternet.URLPut = m_strUploadURL;
                    }
                    if (this.m_objServerRequests != null)
                    {
                        this.m_objServerRequests.LoadUserSettings();
                    }
                }

            }
        }

        public string NewSecurityCode { get; set; }
        
        public int InactivityMins
        {
            get
            {
                return m_lngInactivityMins;
            }
            set
            {

                if (m_lngInactivityMins != value)
                {
                    m_lngInactivityMins = value;
                    modGeneralFunctions.WriteRegistryValue(m_lngInactivityMins.ToString(), "InactivityMins", RegistryUserSubKey());
                }
            }
        }
                
        public string InternetEncryption { get; set; }

        public string InternetPassword
        {
            get
            {
                // The getter trims the value, but the setter compares and stores the untrimmed
                // value. Setting " x" and then "x" therefore counts as a change.
                return m_strInternetPassword.Trim();
            }
            set
            {

                if (m_strInternetPassword != value)
                {
                    m_strInternetPassword = value;
                    // The password is stored encrypted with the default EncryptPassword form,
                    // regardless of AllowedOfflineAccess.
                    modGeneralFunctions.WriteRegistryValue(Drabetia.Dictation.Cryptography.Encryption.EncryptPassword(m_strInternetPassword), "InternetPassword", RegistryUserSubKey());
                    if (m_strInternetPassword != "")
                    {
                        m_objWsInternet.InetPassword = m_strInternetPassword;
                    }
                    if (this.m_objServerRequests != null)
                    {
                        this.m_objServerRequests.LoadUserSettings();
                    }
                }
            }
        }
        
        public string InternetUserName
        {
            get
            {
                return m_strInternetUserName;
            }
            set
            {

                if (m_strInternetUserName != value)
                {
                    m_strInternetUserName = value;
                    // The user name is saved as plain text, and the provider's InetUserId is only
                    // replaced by a non-empty name.
                    modGeneralFunctions.WriteRegistryValue(m_strInternetUserName, "InternetUserName", RegistryUserSubKey());
                    if (m_strInternetUserName != "")
                    {
                        m_objWsInternet.InetUserId = m_strInternetUserName;
                    }
                    if (this.m_objServerRequests != null)
                    {
                        this.m_objServerRequests.LoadUserSettings();
                    }
                }
            }
        }
                
        public string FontType
        {
            get
            {
                // Every read goes back to the registry and overwrites the cached field, so a value
                // that was set but failed to persist is not what later reads return.
                m_strFontType = modGeneralFunctions.GetRegistryValue("FontType", RegistryUserSubKey());
                return m_strFontType;
            }
            set
            {
                m_strFontType = value;
                modGeneralFunctions.WriteRegistryValue(m_strFontType, "FontType", RegistryUserSubKey());
            }
        }
                
        public string FontSize
        {
            get
            {
                // Like FontType, each read reloads the value from the registry.
                m_strFontSize = modGeneralFunctions.GetRegistryValue("FontSize", RegistryUserSubKey());
                return m_strFontSize;
            }
            set
            {
                m_strFontSize = value;
                {
                    object tmpRefParam3 = m_strFontSize;
                    // The value is handed to the registry writer through ReflectionHelper as an
                    // object, and the field is reassigned from that same object afterwards.
                    // UserName and FacilityUserName use the same pattern.
                    modGeneralFunctions.WriteRegistryValue(ReflectionHelper.GetPrimitiveValue(tmpRefParam3), "FontSize", RegistryUserSubKey());
                    m_strFontSize = ReflectionHelper.GetPrimitiveValue<string>(tmpRefParam3);
                }
            }
        }
        
        public bool AllowedOfflineAccess
        {
            get
            {
                return m_blnAllowedOfflineAccess;
            }
            set
            {

                if (m_blnAllowedOfflineAccess != value)
                {
                    // Saved as "True" or "False" through bool.ToString.
                    m_blnAllowedOfflineAccess = value;
                    modGeneralFunctions.WriteRegistryValue(m_blnAllowedOfflineAccess.ToString(), "AllowedOfflineAccess", RegistryUserSubKey());
                }

            }
        }

        public string Language
        {

            get
            {
                // An empty stored language reads as "en", so callers never receive an empty string
                // from the default state.
                if (m_strLanguage == String.Empty)
                {
                    return "en";
                }
                return m_strLanguage;
            }
            set
            {

                if (m_strLanguage != value)
                {
                    m_strLanguage = value;
                    modGeneralFunctions.WriteRegistryValue(m_strLanguage, "Language", RegistryUserSubKey());
                }
            }
        }

        public string UserWorkingDirectory
        {

            get
            {
                return m_strUserWorkingDirectory;
            }
            set
            {

                if (m_strUserWorkingDirectory != value)
                {
                    m_strUserWorkingDirectory = value;
                    // Ensures a trailing backslash, so file names can be appended directly. For
                    // example, "C:\Work" becomes "C:\Work\". An empty value becomes "\". This
                    // directory is not written to the registry.
                    if (Strings.Right(m_strUserWorkingDirectory, 1) != @"\")
                    {
                        m_strUserWorkingDirectory = m_strUserWorkingDirectory + @"\";
                    }
                }
            }
        }
        
        public int PasswordHistory
        {
            get
            {
                return m_lngPasswordHistory;
            }
            set
            {
                m_lngPasswordHistory = value;
            }
        }
        
        public int Timeout
        {
            get
            {
                return m_lngTimeout;
            }
            set
            {
                m_lngTimeout = value;
            }
        }
        
        public string GetFacilityName
        {
            get
            {
                return m_strFacilityName;
            }
        }

        public IWin32Window OwnerForm { get; set; }

        public bool HideInternetSecurityTab
        {
            set
            {
                m_blnHideInternetSecurityTab = value;
            }
            get
            {
                return m_blnHideInternetSecurityTab;
            }
        }
        
        public string UserName
        {
            get
            {
                return m_strUserName;
            }
            set
            {

                if (m_strUserName != value)
                {
                    m_strUserName = value;
                    {
                        object tmpRefParam6 = m_strUserName;
                        modGeneralFunctions.WriteRegistryValue(ReflectionHelper.GetPrimitiveValue(tmpRefParam6), "UserName", RegistryUserSubKey());
                        m_strUserName = ReflectionHelper.GetPrimitiveValue<string>(tmpRefParam6);
                    }
                }
            }
        }
        
        public string FacilityUserName
        {
            get
            {
                return m_strFacilityUserName;
            }
            set
            {

                if (m_strFacilityUserName != value)
                {
                    m_strFacilityUserName = value;
                    {
                        object tmpRefParam7 = m_strFacilityUserName;
                        modGeneralFunctions.WriteRegistryValue(ReflectionHelper.GetPrimitiveValue(tmpRefParam7), "FacilityUserName", RegistryUserSubKey());
                        m_strFacilityUserName = ReflectionHelper.GetPrimitiveValue<string>(tmpRefParam7);
                    }
                }
            }
        }
        
        public bool ConfirmEndJobCommands
        {
            get
            {
                return m_blnConfirmEndJobCommands;
            }
            set
            {

                if (m_blnConfirmEndJobCommands != value)
                {
                    m_blnConfirmEndJobCommands = value;
                    modGeneralFunctions.WriteRegistryValue(m_blnConfirmEndJobCommands.ToString(), "ConfirmEndJobCommands", RegistryUserSubKey());
                }
            }
        }
        
        public bool AllowedToImportJobs
        {
            get
            {
                return m_blnAllowedToImportJobs;
            }
            set
            {
                // Unlike most setters here, this one writes on every assignment, even when the
                // value is unchanged.
                m_blnAllowedToImportJobs = value;
                modGeneralFunctions.WriteRegistryValue(m_blnAllowedToImportJobs.ToString(), "AllowedToImportJobs", RegistryUserSubKey());
            }
        }
                
        public bool ConnectionLogin
        {
            get
            {
                bool result = false;
                result = m_blnConnectionLogin;
                return result;
            }
            set
            {
                m_blnConnectionLogin = value;
            }
        }
                
        public bool ChangedSecurity
        {
            set
            {
                m_blnChangedSecurity = value;
            }
            get
            {
                return m_blnChangedSecurity;
            }
        }
                
        public System.DateTime LastSecurityChange
        {
            set
            {
                m_dateLastSecurityChange = value;
            }
            get
            {
                return m_dateLastSecurityChange;
            }
        }
                
        public DateTime DatabaseTime
        {
            set
            {
                m_dateDatabaseTime = value;
            }
            get
            {
                return m_dateDatabaseTime;
            }
        }
                
        public int SecurityExpiry
        {
            set
            {
                m_lngSecurityExpiry = value;
            }
            get
            {
                return m_lngSecurityExpiry;
            }
        }
                
        public int LockOutMinutes
        {
            get
            {
                int result = 0;
                result = m_lngLockOutMinutes;
                return result;
            }
            set
            {
                m_lngLockOutMinutes = value;
                // Written on every assignment with the extra true argument to WriteRegistryValue.
                // NumberOfFailedLogins and StartLockout use the same form.
                modGeneralFunctions.WriteRegistryValue(Convert.ToString(m_lngLockOutMinutes), "LockOutMinutes", RegistryUserSubKey(), true);
            }
        }
                
        public int NumberOfFailedLogins
        {
            get
            {
                return failedLoginAttempts;
            }
            set
            {
                this.failedLoginAttempts = value;
                // The count is formatted with the current culture before it is saved under
                // "FailedLoginAttempts".
                modGeneralFunctions.WriteRegistryValue(value.ToString(System.Globalization.CultureInfo.CurrentCulture), "FailedLoginAttempts", RegistryUserSubKey(), true);
            }
        }
                
        public System.DateTime StartLockout
        {
            set
            {
                m_dateStartLockout = value;
                // The DateTime is passed to the writer as is, under the registry name
                // "TimeOfLockOut" rather than the property name.
                modGeneralFunctions.WriteRegistryValue(value, "TimeOfLockOut", RegistryUserSubKey(), true);
            }
            get
            {
                return m_dateStartLockout;
            }
        }

        /// <summary>
        /// Should be the name of the Importer assembly
        /// </summary>
        public string ImporterAddIn
        {
            get
            {
                // Not cached: every get and set goes straight to the registry for the current user
                // key.
                return modGeneralFunctions.GetRegistryValue("ImporterAddIn", RegistryUserSubKey());
            }

            set
            {
                modGeneralFunctions.WriteRegistryValue(value, "ImporterAddIn", RegistryUserSubKey());
            }
        }
                
        /// <summary>
        /// NewSecurityCode must be set before this call, because it is the value sent to the
        /// provider. The result is true only when the provider returns 301.
        /// </summary>
        public bool GetPasswordHistory()
        {
            bool result = false;
            
            // The 1999999992 argument is passed unchanged; GetPasswordDuplicate sends the same
            // value.
            int lngRet = m_objWsInternet.CheckPasswordHistory(1999999992, NewSecurityCode);
            if (lngRet == 301)
            {
                result = true;
            }
            return result;
        }

        protected UserSettingsBase()
		{
		}

		/// <summary>
		/// Runs for every Progress event of the current provider. wsError takes precedence;
		/// ServerStatus is used only when wsError is 0.
		/// </summary>
		protected virtual void m_objWsInternet_Progress( int Context,  int ProgressType,  int ServerStatus,  int wsError,  int DLLError,  string ExtraData)
        {

            // Save wsError for use in setting the ready icons in modeless forms
            m_lngLastWsInetError = wsError;

            // check serverstatus hasn't recieved an error instead of wsError
            if (m_lngLastWsInetError == 0)
            {
                // For example, wsError 0 with ServerStatus 404 stores 404, and wsError 0 with
                // ServerStatus 200 stores 0. With wsError 5 and ServerStatus 500, the stored value
                // stays 5.
                if (ServerStatus > 299)
                {
                    m_lngLastWsInetError = ServerStatus;
                }
            }

		}

		public string Version()
		{
			return "4.2.0.0";

		}

		/// <summary>
		/// Builds the per-user key from UserId zero-padded to six digits. For example, UserId 42
		/// gives SOFTWARE\DrabeTia\Users\000042.
		/// </summary>
		protected string RegistryUserSubKey()
		{
			return @"SOFTWARE\DrabeTia\Users\" + StringsHelper.Format(UserId, "000000");

		}
        
        /// <summary>
        /// Makes its own provider call with the same arguments as GetPasswordHistory, but it
        /// returns true only for result 233. Calling both methods therefore contacts the provider
        /// twice.
        /// </summary>
        public bool GetPasswordDuplicate()
        {
            bool result = false;
            
            int lngRet = this.m_objWsInternet.CheckPasswordHistory(1999999992, this.NewSecurityCode);
            if (lngRet == 233)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Implemented by derived classes. It receives the security code by reference, so an
        /// implementation can hand a value back to the caller.
        /// </summary>
        public abstract bool LoadSettings(int p_UserId, ref string p_SecurityCode, bool p_Online);


        public virtual bool Logon(string strCommand, System.Windows.Forms.IWin32Window owner, bool hideCheckBoxes)
        {
            // Display invisible Logon Window
            LogonModel logonModel = new LogonModel();
            // The controller gets this settings object, so a logon attempt can change
            // SettingsLoaded and the other properties here.
            LogonController logonController = new LogonController(logonModel, this, owner, hideCheckBoxes);
            logonController.InvisibleLogon();

            // The visible dialog is shown only when the silent attempt did not load settings, or
            // when the command is exactly "Autologoff"; the comparison is case-sensitive.
            if (!this.SettingsLoaded || strCommand == "Autologoff")
            {
                // There was a problem so display the Logon Window UI to ask for login
                if (logonModel.DialogResult != Drabetia.Dictation.Core.Views.DialogResult.Cancel)
                {
                    logonController.Run();
                }

                // A cancel, whether from the silent attempt or from the dialog, forces
                // SettingsLoaded to false, so the return value below is false.
                if (logonModel.DialogResult == Drabetia.Dictation.Core.Views.DialogResult.Cancel)
                {
                    // A cancelled dialog leaves the typist logged off.
                    this.SettingsLoaded = false;
                }
            }

            // Success needs both loaded settings and an Ok controller status. Settings that are
            // loaded but paired with any other status still return false.
            return (this.SettingsLoaded && logonController.CurrentStatus == LogonStatus.Ok);
        }
    }

    /// <summary>
    /// Logging helpers built on VB runtime error state (Information.Err) and native calls. Several
    /// methods change the caller's message through ref parameters.
    /// </summary>
    static class Debugging
    {
        /// <summary>
        /// Event type codes. LogMessage turns the error, warning and information codes into text
        /// tags, and LogError reports at the error level.
        /// </summary>
        const int EVENTLOG_SUCCESS =0;
        const int EVENTLOG_ERROR_TYPE =1;
        const int EVENTLOG_WARNING_TYPE =2;
        const int EVENTLOG_INFORMATION_TYPE =4;
        const int EVENTLOG_AUDIT_SUCCESS =8;
        const int EVENTLOG_AUDIT_FAILURE =10;

        /// <summary>
        /// Right-aligns text with leading spaces; text at or over the length is returned unchanged.
        /// For example, "[DEBUG]" (7 characters) padded to 9 gives two spaces before it.
        /// </summary>
        static string PadLeft(string message, int Length)
        {
            if (message.Length >= Length)
                return message;

            return new string(' ', Length - message.Length) + message;
        }

        internal static int GetCurrentThread()
        {
            return (int)Client2Support.PInvoke.SafeNative.kernel32.GetCurrentThreadId();
        }

        /// <summary>
        /// Deletes wsAuthor.log in TEMP. Any failure, including a missing file, is swallowed.
        /// </summary>
        internal static void DeleteLog()
        {
            try
            {
                System.IO.File.Delete(Interaction.Environ("TEMP") + @"\wsAuthor.log");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes one line to the debugger output and appends it to wsDebugging.log in TEMP.
        /// Because message is passed by reference, the caller's string is replaced by the full
        /// prefixed line.
        /// </summary>
        internal static void LogMessage(ref string message, int eventType)
        {
            int FreeFileNum = 0;
            string sCurrDateTime = String.Empty;
            string sdebugMsg = String.Empty;
            string sThreadID = String.Empty;
            try
            {
                if (eventType == EVENTLOG_ERROR_TYPE)
                {
                    sdebugMsg = "[ERROR]";
                }
                else if (eventType == EVENTLOG_INFORMATION_TYPE)
                {
                    sdebugMsg = "[DEBUG]";
                }
                else if (eventType == EVENTLOG_WARNING_TYPE)
                {
                    sdebugMsg = "[WARNING]";
                }
                else if (eventType == (int)UpgradeStubs.stdole_LoadPictureConstants.getDefault())
                {
                    sdebugMsg = "[DEBUG]";
                }
                // Tags are padded to 9 characters, so the columns line up. An event type with no
                // matching branch leaves the tag empty, which pads to nine spaces.
                sdebugMsg = PadLeft(sdebugMsg, 9);

                sCurrDateTime = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss");

                //Add our specific datetime, thread info to the message.
                sThreadID = "{" + PadLeft(Client2Support.PInvoke.SafeNative.kernel32.GetCurrentProcessId().ToString(), 4) + ":" + PadLeft(GetCurrentThread().ToString(), 4) + "}";

                message = sCurrDateTime + " " + sThreadID + " " + sdebugMsg + " " + message;

                string outStr = message + Environment.NewLine;
                Client2Support.PInvoke.SafeNative.kernel32.OutputDebugString(ref outStr);
                // Uses a VB file number from FreeFile, opens the file for append, writes the line
                // and closes it, so the file is not held open between calls.
                FreeFileNum = FileSystem.FreeFile();
                FileSystem.FileOpen(FreeFileNum, Interaction.Environ("TEMP") + @"\wsDebugging.log", OpenMode.Append, OpenAccess.Default, OpenShare.Default, -1);
                FileSystem.PrintLine(FreeFileNum, message);
                FileSystem.FileClose(new int[] { FreeFileNum });
            }
            catch(Exception excep)
            {
                // When any step fails, an error text is built and sent only to the debugger
                // output; nothing is rethrown to the caller.
                var loggingError = string.Empty;
                UpgradeHelpers.VB6.Utils.ErrorHandlingHelper.ResumeNext(
                    delegate { loggingError = "Couldn't log message. Error: " + Information.Err().Number + ", Description: " + excep.Message; },
                    delegate { Client2Support.PInvoke.SafeNative.kernel32.OutputDebugString(ref loggingError); }
                    );
            }
        }

        internal static void LogMessage(ref string message)
        {
            LogMessage(ref message, EVENTLOG_INFORMATION_TYPE);
        }

        /// <summary>
        /// Returns the message with the current VB error number, description, source and line
        /// appended when Err is set. The log itself receives only the original message at error
        /// level. Afterwards the caller's message holds the prefixed log line, not the returned
        /// text.
        /// </summary>
        internal static string LogErrorMessage(ref string message)
        {
            string result = String.Empty;
            result = message;
            if (Information.Err().Number != 0)
            {
                result = result + " [" + Information.Err().Number + "]: " + Information.Err().Description + "; Source=" + Information.Err().Source + ", Line: " + Information.Erl();
            }
            // message is changed here by LogMessage, so callers that reuse it after this call see
            // the timestamp and tag prefix.
            LogMessage(ref message, EVENTLOG_ERROR_TYPE);
            return result;
        }

        /// <summary>
        /// The dialog is always shown, even when no VB error is set.
        /// </summary>
        internal static void LogErrorMessageWithDialog(ref string message)
        {
            LogErrorMessage(ref message);
            if (Information.Err().Number != 0)
            {
                // These details are added to the message that LogErrorMessage has already
                // prefixed. Err is then cleared, so later checks in the same flow see no error.
                message = message + Environment.NewLine + Environment.NewLine;
                message = message + "Error Details:" + Environment.NewLine + Environment.NewLine;
                message = message + "Number:" + Information.Err().Number + Environment.NewLine;
                message = message + "Description: " + Information.Err().Description + Environment.NewLine;
                message = message + "Source: " + Information.Err().Source;
                message = message + "Line: " + Information.Erl();
                Information.Err().Clear();
            }
            MessageBox.Show(message, "Application Error", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Logs only when a VB error is pending and then clears it; with no pending error it does
        /// nothing.
        /// </summary>
        internal static void HandleError(ref string message)
        {
            if (Information.Err().Number != 0)
            {
                LogErrorMessage(ref message);
                Information.Err().Clear();
            }
        }

        /// <summary>
        /// Returns false without logging when no VB error is set. Otherwise it shows the dialog,
        /// which also clears Err, and returns true.
        /// </summary>
        internal static bool ErrorCheck(ref string message)
        {
            bool result = false;
            if (Information.Err().Number == 0)
                return result;
            result = true;
            // A copy is passed, so the caller's message is not altered by the prefixing and
            // details that LogErrorMessageWithDialog adds.
            var msg = message;
            LogErrorMessageWithDialog(ref msg);

            return result;
        }

        /// <summary>
        /// Builds one text line from the four inputs and reports it to the event log, with the
        /// assembly title as the source. It always returns null, so callers cannot learn whether
        /// the report succeeded.
        /// </summary>
        internal static object LogError(string ErrorSource, string ErrorNumber, string ErrorDescription, string LastDllError)
        {
            string sString = string.Empty;
            string tempRefParam = "";
            string tempRefParam2 = string.Empty;
            int hEventLog = 0;
            int cbStringSize = 0;
            int hMsgs = 0;
            // iNumStrings = Number of strings you are passing in hMsgs
            int iNumStrings = 1;
            // iEventID = EventId that you will be logging
            int iEventID = 0;
            int lngRet = 0;
            // Each step is a separate delegate handed to ErrorHandlingHelper.ResumeNext in order:
            // build the text, register the source, copy the text into a buffer of its length plus
            // one, report with event ID 0, then free the buffer and deregister.
            UpgradeHelpers.VB6.Utils.ErrorHandlingHelper.ResumeNext(
                delegate { sString = "Module[" + ErrorSource + "] Error[" + ErrorNumber + "] Error Description [" + ErrorDescription + "] DllErr[" + LastDllError + "]"; },
                delegate { tempRefParam2 = AssemblyHelper.GetTitle(System.Reflection.Assembly.GetExecutingAssembly()); },
                delegate { hEventLog = Client2Support.PInvoke.SafeNative.advapi32.RegisterEventSource(ref tempRefParam, ref tempRefParam2); },
                delegate { cbStringSize = sString.Length + 1; },
                delegate { hMsgs = Client2Support.PInvoke.SafeNative.kernel32.GlobalAlloc(0x40, cbStringSize); },
                delegate { Client2Support.PInvoke.SafeNative.kernel32.CopyMemory(hMsgs, sString, cbStringSize); },
                delegate { lngRet = Client2Support.PInvoke.SafeNative.advapi32.ReportEvent(hEventLog, EVENTLOG_ERROR_TYPE, 0, iEventID, 0, (short)iNumStrings, cbStringSize, ref hMsgs, hMsgs) ? -1 : 0; },
                delegate { Client2Support.PInvoke.SafeNative.kernel32.GlobalFree(hMsgs); },
                delegate { Client2Support.PInvoke.SafeNative.advapi32.DeregisterEventSource(hEventLog); });
            return null;
        }
    }
}
