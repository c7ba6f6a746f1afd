/*
 * Holds one typist's values under T_-prefixed DisplayName keys, plus SS_-keyed password and
 * lockout values, the facility name and username, server time and SpeechKit strings. It imports no
 * DataAnnotations and declares no StringLength, so none of its strings has a stated maximum.
 * Several fields that share a key suffix or a name with AuthorRecordsetDto have a different type.
 * Copying values between the two classes therefore needs a conversion for each of those fields.
 */
namespace Drabetia.Dictation.Server.DataProvider
{
    using System;
    using System.ComponentModel;

    using Drabetia.Dictation.Data.Entities;

    public class TypistRecordsetDto
    {
        [DisplayName("T_ID")]
        public int Id { get; set;  }

        [DisplayName("T_SECCODE")]
        public string SecurityCode { get; set; }

        [DisplayName("T_SURNAME")]
        public string LastName { get; set; }

        [DisplayName("T_FNAME")]
        public string FirstName { get; set; }

        [DisplayName("T_DEPT")]
        public int DepartmentId { get; set; }

        [DisplayName("T_WPHONE")]
        public string Phone { get; set; }

        [DisplayName("T_MOBILE")]
        public string Mobile { get; set; }

        [DisplayName("T_PAGER")]
        public string Pager { get; set; }

        [DisplayName("T_FAX")]
        public string Fax { get; set; }

        [DisplayName("T_MAILBOX")]
        public int? Mailbox { get; set; }

        [DisplayName("T_EMAIL")]
        public string Email { get; set; }

        [DisplayName("T_RATE")]
        public double? Rate { get; set; }

        /// <summary>
        /// A plain int, so it cannot hold the null that AuthorRecordsetDto.Access allows, and it
        /// reads as 0 when unset.
        /// </summary>
        [DisplayName("T_ACCESS")]
        public int Access { get; set; }

        [DisplayName("T_LANGUAGE")]
        public string Language { get; set; }

        [DisplayName("T_JSELECT")]
        public bool CanSelectJob { get; set; }

        [DisplayName("T_JTRANSFE")]
        public bool CanAllocateJobsToSelf { get; set; }

        [DisplayName("T_JREJECT")]
        public bool CanRejectJobs { get; set; }

        [DisplayName("T_JALLOC")]
        public JobRoutingRights JobRouting { get; set; }

        [DisplayName("T_JCHANGE")]
        public bool CanChangeJobDetails { get; set; }

        [DisplayName("T_CSECCODE")]
        public bool CanChangePassword { get; set; }

        [DisplayName("T_NREWIND")]
        public int? NormalRewindSpeed { get; set; }

        [DisplayName("T_FREWIND")]
        public int? FastRewindSpeed { get; set; }

        [DisplayName("T_VOLUME")]
        public int? PlaybackVolume { get; set; }

        /// <summary>
        /// A plain int, unlike the nullable rewind and volume values around it and
        /// AuthorRecordsetDto.PlaybackSpeed.
        /// </summary>
        [DisplayName("T_SPEED")]
        public int PlaybackSpeed { get; set; }

        [DisplayName("T_WINTOP")]
        public int? PlaybarTopPosition { get; set; }

        [DisplayName("T_WINLEFT")]
        public int? PlaybarLeftPosition { get; set; }

        [DisplayName("T_WP")]
        public string WordProcessor { get; set; }

        [DisplayName("T_VCOPY")]
        public bool UseLocalDrive { get; set; }

        [DisplayName("T_NOTES")]
        public string Notes { get; set; }

        /// <summary>
        /// The first-access date and time are split: the date is a nullable DateTime and the time
        /// is a string. A full moment needs both, and nothing here fixes the time's text format.
        /// </summary>
        [DisplayName("T_FACDATE")]
        public DateTime? FirstAccessedDate { get; set; }

        [DisplayName("T_FACTIME")]
        public string FirstAccessedTime { get; set; }

        /// <summary>
        /// Split the same way as the first-access pair above.
        /// </summary>
        [DisplayName("T_ACDATE")]
        public DateTime? LastAccessDate { get; set; }

        [DisplayName("T_ACTIME")]
        public string LastAccessTime { get; set; }

        [DisplayName("T_ASPEED")]
        public int? AverageSpeed { get; set; }

        [DisplayName("T_TOTJOBS")]
        public int? TotalJobs { get; set; }

        [DisplayName("T_TOTSECS")]
        public int? TotalSeconds { get; set; }

        [DisplayName("T_BLJOBS")]
        public int? TotalBackLogJobs { get; set; }

        [DisplayName("T_BLSECS")]
        public int? TotalBackLogSeconds { get; set; }

        [DisplayName("T_JOBSDONE")]
        public int? JobsDone { get; set; }

        [DisplayName("T_SECSDONE")]
        public int? SecondsDone { get; set; }

        [DisplayName("T_LOGGEDON")]
        public bool LoggedOn { get; set; }

        [DisplayName("T_PAUSETM")]
        public int? PauseRewindSeconds { get; set; }

        [DisplayName("T_SRSYNCTEXT")]
        public bool SyncSpeechRecognitionText { get; set; }

        [DisplayName("T_LOGGEDONCOMPUTER")]
        public string LoggedOnComputer { get; set; }

        /// <summary>
        /// An int, not a bool, so tests must compare it numerically.
        /// </summary>
        [DisplayName("T_IENABLED")]
        public int InternetEnabled { get; set; }

        /// <summary>
        /// An int? here, whereas AuthorRecordsetDto.PhoneKeyMapping uses the nullable
        /// PhoneKeyMapping type.
        /// </summary>
        [DisplayName("T_KEYID")]
        public int? PhoneKeyMapping { get; set; }

        [DisplayName("T_NTUSER")]
        public string NtUser { get; set; }

        [DisplayName("T_MANAGER")]
        public TypistManagerType ManagerType { get; set; }

        [DisplayName("T_JIMPORT")]
        public int CanImportJobs { get; set; }

        [DisplayName("T_FLOGINS")]
        public int FailedLogins { get; set; }

        [DisplayName("T_CHANGEDSEC")]
        public int PasswordChanged { get; set; }

        /// <summary>
        /// These five T_LAST... values are all nullable longs, so null (none supplied) is distinct
        /// from 0.
        /// </summary>
        [DisplayName("T_LASTJOBTIMESTAMP")]
        public long? LastJobTimestamp { get; set; }

        [DisplayName("T_LASTTRANSTIMESTAMP")]
        public long? LastTypistTimestamp { get; set; }

        [DisplayName("T_LASTTRANGRPTIMESTAMP")]
        public long? LastTypistGroupTimestamp { get; set; }

        [DisplayName("T_LASTTRANGRPMTIMESTAMP")]
        public long? LastTypistGroupMembersTimestamp { get; set; }

        [DisplayName("T_LASTUPDATE")]
        public long? LastUpdate { get; set; }

        /// <summary>
        /// The only nullable bool in the class, so it has three states: true, false and null.
        /// </summary>
        [DisplayName("T_CHAT")]
        public bool? CanUseChat { get; set; }
        
        [DisplayName("T_SPLIT")]
        public int CanSplitJobs { get; set; }

        /// <summary>
        /// Only this class carries SS_ID. AuthorRecordsetDto has the other SS_ keys but not this
        /// one.
        /// </summary>
        [DisplayName("SS_ID")]
        public int SecuritySettingsId { get; set; }

        [DisplayName("SS_SECEXPIRY")]
        public int PasswordExpiryDays { get; set; }

        [DisplayName("SS_RECENTSEC")]
        public int PasswordHistoryRestrictionCount { get; set; }

        [DisplayName("SS_LOCKOUTMINS")]
        public int FailedLoginLockoutPeriodMinutes { get; set; }

        [DisplayName("SS_MINSECLEN")]
        public int MinimumPasswordLength { get; set; }

        [DisplayName("SS_CONLOGIN")]
        public int ForceChangePasswordOnFirstLogin { get; set; }

        [DisplayName("SS_COMPLEXSEC")]
        public int PasswordMustMeetComplexityRequirements { get; set; }

        [DisplayName("SS_MUSTTYPESEC")]
        public int PasswordsMustAlwaysBeTyped { get; set; }

        [DisplayName("SS_TIMEOUT")]
        public int InactivityTimeout { get; set; }

        [DisplayName("T_STARTLOCKOUT")]
        public DateTime? DateLockedOut { get; set; }

        [DisplayName("filename")]  // Faclity name
        public string FacilityName { get; set; }

        /// <summary>
        /// Named KeyPad here but Keypad in AuthorRecordsetDto, so code matching properties by name
        /// must allow for the case difference.
        /// </summary>
        [DisplayName("T_KEYPAD")]
        public string KeyPad { get; set; }

        [DisplayName("T_LSECCHANGE")]
        public DateTime? DatePasswordChanged { get; set; }

        /// <summary>
        /// Not nullable, so it holds DateTime.MinValue if never assigned.
        /// </summary>
        [DisplayName("ServerTime")]
        public DateTime ServerTime { get; set; }

        [DisplayName("FU_USERNAME")]
        public string FacilityUsername { get; set; }

        /// <summary>
        /// The only F_-prefixed key in either recordset class.
        /// </summary>
        [DisplayName("F_SPEECHKITNMC")]
        public string SpeechKitNmc { get; set; }

        [DisplayName("SpeechKitPartnerName")]
        public string SpeechKitPartnerName { get; set; }

        [DisplayName("SpeechKitPartnerCode")]
        public string SpeechKitPartnerCode { get; set; }
    }
}
