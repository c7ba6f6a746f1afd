/*
 * Holds a user's client settings as plain read-write properties behind IUserConfiguration, and
 * each concrete subclass supplies its own UserType. The MetadataType attribute ties these
 * properties to the attributes declared on UserConfigurationMetadata, so data-annotation readers
 * find display, range and default details there rather than here. Nearly every property is a bare
 * auto-property with no checks. The only logic lives in the Language setter, which refuses to
 * clear a language once one is set, and in ProxyEnabled, which is computed from BypassProxy and
 * stores nothing of its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Drabetia.Dictation.Data.Enums;

namespace Drabetia.Dictation.Data.Configuration
{
    /// <summary>
    /// Metadata attributes are matched to these properties by name, so renaming a property here
    /// without renaming its counterpart on UserConfigurationMetadata quietly drops its display and
    /// default information.
    /// </summary>
    [MetadataType(typeof(UserConfigurationMetadata))]
    public abstract class UserConfiguration : IUserConfiguration
    {
        #region IUserConfiguration Members

        public string DrabeTiaURL { get; set; }

        public string UploadURL { get; set; }

        public string WorkingDirectory { get; set; }

        public string SecurityCode { get; set; }

        public string InternetUserName { get; set; }

        public string InternetPassword { get; set; }

        public int JobRecordsDownloadDays { get; set; }

        public int PlaybarTop { get; set; }

        public int PlaybarLeft { get; set; }

        public int PlaybarWidth { get; set; }

        public int PlaybarHeight { get; set; }

        public int OutlookbarWidth { get; set; }

        public string UserName { get; set; }

        public string FacilityUserName { get; set; }

        public int Volume { get; set; }

        public int Speed { get; set; }

        public int NormalRewind { get; set; }

        public int FastRewind { get; set; }

        public bool AllowedToEditSecurityCode { get; set; }

        public bool ConfirmEndJobCommands { get; set; }

        public string LicensedTo { get; set; }

        public string UserWorkingDirectory { get; set; }

        public string FacilityName { get; set; }

        public string InternetEncryption { get; set; }

        /// <summary>
        /// Only the Language setter below writes this field, so its no-clear rule covers every
        /// change made through the property. Before the first assignment it holds the enum's
        /// default value.
        /// </summary>
        private Languages language;
        public Languages Language
        {
            get { return this.language; }
            // The setter keeps one rule: once a real language is set, it can no longer be cleared
            // back to None.
            set 
            {
                if (this.language == value)
                {
                    return;
                }

                // A None assignment is ignored when a language is already set. For example,
                // after setting a real language, assigning None leaves that language in place.
                // When the current value is itself None, assigning None has already returned
                // through the equality check above.
                if (value == Languages.None && this.language != Languages.None)
                {
                    return;
                }

                // Any value other than None is stored, so switching from one real language to
                // another always takes effect.
                this.language = value; 
            }
        }

        public string SpeechKitPartnerName { get; set; }

        public string SpeechKitPartnerCode { get; set; }

        public bool ChangedSecurity { get; set; }

        public bool ComplexSecurity { get; set; }

        public DateTime DatabaseTime { get; set; }

        public string ExeName { get; set; }

        public bool HideInternetSecurityTab { get; set; }

        public int hWnd { get; set; }

        /// <summary>
        /// Abstract and get-only: each concrete subclass must return its own value, and nothing in
        /// this class stores or assigns it.
        /// </summary>
        public abstract string UserType { get; }

        public DateTime LastSecurityChange { get; set; }

        public int MinimumSecurityLength { get; set; }

        public bool MustTypeSecurity { get; set; }

        public string NewSecurityCode { get; set; }

        public int NumberOfFailedLogins { get; set; }

        public bool OnLine { get; set; }

        public int PasswordHistory { get; set; }

        public int SecurityExpiry { get; set; }

        public bool SettingsLoaded { get; set; }

        public DateTime StartLockout { get; set; }

        public string SubmitterAccount { get; set; }

        public int Timeout { get; set; }

        public int UserId { get; set; }

        public string UsersDirectory { get; set; }

        public int JobType { get; set; }

        public int Department { get; set; }

        public int InactivityMins { get; set; }

        public bool ADEnabled { get; set; }

        public string FailedLoginAttempts { get; set; }

        public string TimeOfLockOut { get; set; }

        public int LockOutMinutes { get; set; }

        public string FontType { get; set; }

        public string FontSize { get; set; }

        public string ImporterAddIn { get; set; }

        public bool ConnectionLogin { get; set; }

        public string PostTypeReview { get; set; }

        public string ImportURL { get; set; }

        public bool AllowedToImportJobs { get; set; }

        public bool BypassProxy { get; set; }

        /// <summary>
        /// Stores nothing: reading returns the inverse of BypassProxy and writing flips it. Setting
        /// ProxyEnabled to true leaves BypassProxy false, so the two always read as opposites, and
        /// when both are assigned the later assignment decides the value.
        /// </summary>
        public bool ProxyEnabled
        {
            get { return !this.BypassProxy; }
            set { this.BypassProxy = !value; }
        }    

        public bool DisableCentralizedConfiguration { get; set; }

        public bool RemoveAfterImport { get; set; }

        public string MobileWebServiceUrl { get; set; }

        /// <summary>
        /// The property shares its name with its enum type, which C# allows; inside this class the
        /// name means the member or the type depending on context.
        /// </summary>
        public ClientSettingsRoamingStrategy ClientSettingsRoamingStrategy { get; set; }

        #endregion
    }
}
