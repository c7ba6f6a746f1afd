/*
 * Declares user and connection settings: server and upload addresses, directories, credentials and
 * security-code policy, login lockout state, playbar and window layout, playback values, import
 * options and roaming strategy. Every member is read-write except UserType, which has only a
 * getter, so callers cannot set it through this interface.
 */
using System;
using Microsoft.Win32;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Enums;

namespace Drabetia.Dictation.Data.Configuration
{
    public interface IUserConfiguration
    {
        string DrabeTiaURL { get; set; }

        string UploadURL { get; set; }

        string WorkingDirectory { get; set; }

        string UserType { get; }

        string SecurityCode { get; set; }

        string InternetUserName { get; set; }

        string InternetPassword { get; set; }

        int JobRecordsDownloadDays { get; set; }

        int PlaybarTop { get; set; }

        int PlaybarLeft { get; set; }

        int PlaybarWidth { get; set; }

        int PlaybarHeight { get; set; }

        int OutlookbarWidth { get; set; }

        string UserName { get; set; }

        int Volume { get; set; }

        int Speed { get; set; }

        int NormalRewind { get; set; }

        int FastRewind { get; set; }

        bool AllowedToEditSecurityCode { get; set; }

        bool ConfirmEndJobCommands { get; set; }

        string LicensedTo { get; set; }

        string UserWorkingDirectory { get; set; }

        string FacilityName { get; set; }

        string InternetEncryption { get; set; }
        Languages Language { get; set; }

        bool ChangedSecurity { get; set; }

        bool ComplexSecurity { get; set; }

        DateTime DatabaseTime { get; set; }

        string ExeName { get; set; }

        bool HideInternetSecurityTab { get; set; }

        int hWnd { get; set; }

        DateTime LastSecurityChange { get; set; }

        int MinimumSecurityLength { get; set; }

        bool MustTypeSecurity { get; set; }

        string NewSecurityCode { get; set; }

        int NumberOfFailedLogins { get; set; }

        bool OnLine { get; set; }

        int PasswordHistory { get; set; }

        int SecurityExpiry { get; set; }

        bool SettingsLoaded { get; set; }

        DateTime StartLockout { get; set; }

        string SubmitterAccount { get; set; }

        int Timeout { get; set; }

        int UserId { get; set; }

        string UsersDirectory { get; set; }

        int JobType { get; set; }

        int Department { get; set; }

        int InactivityMins { get; set; }

        bool ADEnabled { get; set; }

        /// <summary>
        /// Lockout and login-failure data is spread across different types. StartLockout is a
        /// DateTime and NumberOfFailedLogins is an int, while TimeOfLockOut and FailedLoginAttempts
        /// are strings with no parsing defined here.
        /// </summary>
        string FailedLoginAttempts { get; set; }

        string TimeOfLockOut { get; set; }

        int LockOutMinutes { get; set; }

        string FontType { get; set; }

        /// <summary>
        /// This FontSize is a string, unlike the FontSize enum used by ITypistConfiguration, so any
        /// text is accepted and no size range is enforced.
        /// </summary>
        string FontSize { get; set; }

        string ImporterAddIn { get; set; }

        bool ConnectionLogin { get; set; }

        string PostTypeReview { get; set; }

        string ImportURL { get; set; }

        bool AllowedToImportJobs { get; set; }

        bool BypassProxy { get; set; }

        bool DisableCentralizedConfiguration { get; set; }

        bool RemoveAfterImport { get; set; }

        string MobileWebServiceUrl { get; set; }

        /// <summary>
        /// The property shares its name with its type. Inside an implementing class the simple name
        /// can therefore refer to either one, and C# resolves which is meant from the context of
        /// each use.
        /// </summary>
        ClientSettingsRoamingStrategy ClientSettingsRoamingStrategy { get; set; }
    }
}
