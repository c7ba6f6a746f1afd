/*
 * Declares the settings contract for one dictation user, implemented in this document by
 * UserSettingsBase. Callers read and change connection, credential, lockout and display settings
 * through its properties. They call Logon to sign in and LoadSettings to fill the values.
 */
using System;
using Drabetia.Dictation.Client.Core.Services;

namespace Drabetia.Dictation.Client.Core.Services
{
    public interface IUserSettings
    {
        string DrabeTiaURL { get; set; }
        int UserId { get; set; }

        bool AutoLogOff { get; set; }
        bool MustTypeSecurity { get; set; }
        bool ComplexSecurity { get; set; }

        bool OnLine { get; set; }
        bool SettingsLoaded { get; set; }
        string SecurityCode { get; set; }
        string LogonId { get; set; }
        string NewSecurityCode { get; set; }
        /// <summary>
        /// Get-only, but in UserSettingsBase every read consumes a number and saves the next one.
        /// </summary>
        int NextSequenceNumber { get; }
        int hWnd { get; set; }
        bool ResetLogon { get; set; }
        int MinimumSecurityLength { get; set; }
        int InactivityMins { get; set; }
        string UploadURL { get; set; }
        string InternetEncryption { get; set; }
        string InternetPassword { get; set; }
        string InternetUserName { get; set; }
        string FontType { get; set; }
        string FontSize { get; set; }
        bool AllowedOfflineAccess { get; set; }
        string Language { get; set; }
        string UserWorkingDirectory { get; set; }
        int PasswordHistory { get; set; }
        int Timeout { get; set; }
        string GetFacilityName { get; }
        bool HideInternetSecurityTab { set; get; }
        string FacilityUserName { get; set; }
        string UserName { get; set; }
        bool ConfirmEndJobCommands { get; set; }
        bool AllowedToImportJobs { get; set; }
        bool ConnectionLogin { get; set; }
        bool ChangedSecurity { get; set; }
        DateTime LastSecurityChange { get; set; }
        DateTime DatabaseTime { get; set; }
        int SecurityExpiry { get; set; }
        int LockOutMinutes { get; set; }
        int NumberOfFailedLogins { get; set; }
        DateTime StartLockout { get; set; }

        string ImporterAddIn { get; set; }

        string Version();
        /// <summary>
        /// Not declared in UserSettingsBase, so it is left to derived classes.
        /// </summary>
        bool SetAndCheckSecurityCode();
        bool GetPasswordHistory();
        bool GetPasswordDuplicate();
        bool LoadSettings(int p_UserId, ref string p_SecurityCode, bool p_Online);
        /// <summary>
        /// The default for hideCheckBoxes applies only to calls made through this interface.
        /// UserSettingsBase.Logon has no default, so calls on that class must pass it.
        /// </summary>
        bool Logon(string strCommand, System.Windows.Forms.IWin32Window owner, bool hideCheckBoxes = false);
        
    }
}
