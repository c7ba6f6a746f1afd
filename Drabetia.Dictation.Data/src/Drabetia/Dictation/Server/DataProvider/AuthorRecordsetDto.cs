/*
 * Holds one author's values as settable properties. Each property is tagged with a DisplayName key
 * such as "A_ID" that differs from its C# name, so renaming a property leaves its key alone, while
 * editing the string changes the key. Alongside the A_-keyed author fields it carries SS_-keyed
 * password and lockout values, a facility name and username, the server time and SpeechKit partner
 * strings. StringLength attributes only declare maximum lengths, and nothing is limited unless
 * DataAnnotations validation is run. Non-nullable value properties that are never assigned stay 0,
 * false or DateTime.MinValue.
 */
namespace Drabetia.Dictation.Server.DataProvider
{
    using System;
    using System.ComponentModel;

    using Drabetia.Dictation.Data.Entities;

    using System.ComponentModel.DataAnnotations;

    public class AuthorRecordsetDto
    {
        [DisplayName("A_ID")]
        public int Id { get; set; }

        [DisplayName("A_FNAME")]
        [StringLength(30)]
        public string FirstName { get; set; }

        [DisplayName("A_SURNAME")]
        [StringLength(30)]
        public string LastName { get; set; }

        [DisplayName("A_EMAIL")]
        [StringLength(100)]
        public string Email { get; set; }

        [DisplayName("A_SECCODE")]
        [StringLength(32)]
        public string SecurityCode { get; set; }

        [DisplayName("A_LANGUAGE")]
        [StringLength(8)]
        public string Language { get; set; }

        [DisplayName("A_NTUSER")]
        [StringLength(50)]
        public string NtUser { get; set; }

        /// <summary>
        /// Nullable, so null means no value was supplied, unlike ServerTime further down, which can
        /// never be null.
        /// </summary>
        [DisplayName("A_LSECCHANGE")]
        public DateTime? DatePasswordChanged { get; set; }

        [DisplayName("A_STARTLOCKOUT")]
        public DateTime? DateLockedOut { get; set; }

        /// <summary>
        /// FailedLoginCount and PasswordChanged are ints. Code that tests them must compare
        /// numbers, for example PasswordChanged != 0, rather than read them as bools.
        /// </summary>
        [DisplayName("A_FLOGINS")]
        public int FailedLoginCount { get; set; }

        [DisplayName("A_CHANGEDSEC")]
        public int PasswordChanged { get; set; }

        /// <summary>
        /// Nullable here, but TypistRecordsetDto.Access is a plain int. Copying from this class to
        /// that one must decide what a null becomes.
        /// </summary>
        [DisplayName("A_ACCESS")]
        public int? Access { get; set; }

        [DisplayName("A_LOGGEDON")]
        public bool LoggedOn { get; set; }

        [DisplayName("A_LOGGEDONCOMPUTER")]
        [StringLength(50)]
        public string LoggedOnComputer { get; set; }

        [DisplayName("A_ACDATE")]
        public DateTime? LastAccessDate { get; set; }

        [DisplayName("A_DEPT")]
        public int Department { get; set; }

        /// <summary>
        /// Same JobRoutingRights type as TypistRecordsetDto.JobRouting, so the value can be copied
        /// between the two without conversion.
        /// </summary>
        [DisplayName("A_TALLOC")]
        public JobRoutingRights JobRouting { get; set; }

        [DisplayName("A_CRVWPO")]
        public bool CanChangePostTypeReview { get; set; }

        [DisplayName("A_CRVWPR")]
        public bool CanChangePreTypeReview { get; set; }

        [DisplayName("A_DIFFIC")]
        public double? Difficulty { get; set; }

        [DisplayName("A_SRPCUSER")]
        [StringLength(50)]
        public string SpeechRecognitionPcUserId { get; set; }

        [DisplayName("A_SRACOUSTICADAP")]
        public bool SpeechRecognitionAcousticAdaptation { get; set; }

        [DisplayName("A_SPEECHREC")]
        public bool UseSpeechRecognition { get; set; }

        [DisplayName("A_POREVIEW")]
        public bool PostTypeReviewRequired { get; set; }

        [DisplayName("A_PRREVIEW")]
        public bool PreTypeReviewRequired { get; set; }

        [DisplayName("A_PREF_TYPIST")]
        public int? PreferredTypist { get; set; }

        [DisplayName("A_SECCHANGE")]
        [StringLength(100)]
        public string SecretaryChangesTimestamp { get; set; }

        [DisplayName("A_ENQUIRE")]
        public bool CanCheckJobStatus { get; set; }

        [DisplayName("A_CSTATUS")]
        public bool CanChangeJobStatus { get; set; }

        [DisplayName("A_JOBCHANGE")]
        [StringLength(50)]
        public string JobChanges { get; set; }

        [DisplayName("A_ALT_TYPIST")]
        public int? AltTypist { get; set; }

        [DisplayName("A_JOBTYPE")]
        public int? JobType { get; set; }

        [DisplayName("A_CJDEPT")]
        public bool CanChangeDepartment { get; set; }

        [DisplayName("A_CJTYPE")]
        public bool CanChangeJobType { get; set; }

        [DisplayName("A_SALUTAT")]
        [StringLength(10)]
        public string Salutation { get; set; }

        [DisplayName("A_WPHONE")]
        [StringLength(20)]
        public string WorkPhone { get; set; }

        [DisplayName("A_MOBILE")]
        [StringLength(20)]
        public string Mobile { get; set; }

        [DisplayName("A_FAX")]
        [StringLength(20)]
        public string Fax { get; set; }

        [DisplayName("A_PAGER")]
        [StringLength(20)]
        public string Pager { get; set; }

        [DisplayName("A_TITLE")]
        [StringLength(20)]
        public string Title { get; set; }

        [DisplayName("A_NOTES")]
        [StringLength(254)]
        public string Notes { get; set; }

        /// <summary>
        /// Kept as a string of at most one character, while AuthorJobRecordsetDto.Priority is a
        /// nullable JobPriority. Moving a value between the two needs a conversion.
        /// </summary>
        [DisplayName("A_PRIORITY")]
        [StringLength(1)]
        public string Priority { get; set; }

        [DisplayName("A_CPRIOR")]
        public bool CanChangeJobPriority { get; set; }

        [DisplayName("A_DICTATE")]
        public bool CanDictateJobs { get; set; }

        [DisplayName("A_REVIEW")]
        public bool CanReviewOtherJobs { get; set; }

        [DisplayName("A_CREVIEW")]
        public bool CanEditOtherJobs { get; set; }

        [DisplayName("A_CSECCODE")]
        public bool CanChangePassword { get; set; }

        [DisplayName("A_MAILBOX")]
        public int? Mailbox { get; set; }

        [DisplayName("A_CONFIRM")]
        public bool ConfirmDataEntry { get; set; }

        [DisplayName("A_CPROMPT")]
        public bool CanChangePromptSet { get; set; }

        [DisplayName("A_PROMPT")]
        [StringLength(1)]
        public string PromptSet { get; set; }

        [DisplayName("A_NREWIND")]
        public int? NormalRewindSpeed { get; set; }

        [DisplayName("A_FREWIND")]
        public int? FastRewindSpeed { get; set; }

        [DisplayName("A_VOLUME")]
        public int? PlaybackVolume { get; set; }

        [DisplayName("A_SPEED")]
        public int? PlaybackSpeed { get; set; }

        [DisplayName("A_OPENJOB")]
        public int? OpenJobs { get; set; }

        [DisplayName("A_SRPHONEUSER")]
        [StringLength(50)]
        public string SpeechRecognitionPhoneUser { get; set; }

        [DisplayName("A_TRAINING")]
        public int? SpeechRecognitionTraining { get; set; }

        /// <summary>
        /// A nullable PhoneKeyMapping here, whereas TypistRecordsetDto.PhoneKeyMapping is an int?,
        /// so the two properties do not share a type.
        /// </summary>
        [DisplayName("A_KEYID")]
        public PhoneKeyMapping? PhoneKeyMapping { get; set; }

        [DisplayName("A_KEYPAD")]
        [StringLength(50)]
        public string Keypad { get; set; }

        /// <summary>
        /// Not nullable, so an author object that never had this set holds the default value of
        /// AudioFormat.
        /// </summary>
        [DisplayName("A_AUDIO")]
        public AudioFormat AudioFormat { get; set; }

        /// <summary>
        /// An int, as is TypistRecordsetDto.CanImportJobs, not a bool like the other Can...
        /// properties in this class.
        /// </summary>
        [DisplayName("A_JIMPORT")]
        public int CanImportJobs { get; set; }

        /// <summary>
        /// Unlike the prefixed keys, this key is the plain lower-case "filename".
        /// TypistRecordsetDto uses the same key for its FacilityName.
        /// </summary>
        [DisplayName("filename")]  // Faclity name
        public string FacilityName { get; set; }

        /// <summary>
        /// Every SS_-keyed value from here down to InactivityTimeout is a non-nullable int. An
        /// unset value therefore reads as 0, which cannot be told apart from a stored 0.
        /// </summary>
        [DisplayName("SS_CONLOGIN")]
        public int ForceChangePasswordOnFirstLogin { get; set; }

        [DisplayName("SS_SECEXPIRY")]
        public int PasswordExpiryDays { get; set; }

        [DisplayName("SS_LOCKOUTMINS")]
        public int FailedLoginLockoutPeriodMinutes { get; set; }

        [DisplayName("SS_MUSTTYPESEC")]
        public int PasswordsMustAlwaysBeTyped { get; set; }

        [DisplayName("SS_COMPLEXSEC")]
        public int PasswordMustMeetComplexityRequirements { get; set; }

        [DisplayName("SS_MINSECLEN")]
        public int MinimumPasswordLength { get; set; }

        [DisplayName("SS_RECENTSEC")]
        public int PasswordHistoryRestrictionCount { get; set; }

        [DisplayName("SS_TIMEOUT")]
        public int InactivityTimeout { get; set; }

        /// <summary>
        /// Not nullable, so if it is never assigned it holds DateTime.MinValue rather than null.
        /// </summary>
        [DisplayName("ServerTime")]
        public DateTime ServerTime { get; set; }

        [DisplayName("A_FILTERDEPT")]
        public bool FilteringByDepartment { get; set; }

        /// <summary>
        /// From here to the end of the class, none of the strings declares a StringLength, so no
        /// maximum is stated for them.
        /// </summary>
        [DisplayName("A_SRLANGUAGE")]
        public string SpeechRecognitionLanguage { get; set; }

        [DisplayName("A_SRLANGUAGE2")]
        public string SpeechRecognitionLanguage2 { get; set; }

        [DisplayName("FU_USERNAME")]
        public string FacilityUsername { get; set; }

        [DisplayName("A_DMPEUSERID")]
        public string DmpeUserId { get; set; }

        [DisplayName("A_DMPEPASSWORD")]
        public string DmpePassword { get; set; }

        [DisplayName("SpeechKitPartnerName")]
        public string SpeechKitPartnerName { get; set; }

        [DisplayName("SpeechKitPartnerCode")]
        public string SpeechKitPartnerCode { get; set; }
    }
}
