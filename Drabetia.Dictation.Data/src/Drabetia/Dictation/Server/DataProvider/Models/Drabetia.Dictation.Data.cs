/*
 * Plain data-transfer classes carrying job, author, typist, department, typist-group and
 * speech-recognition settings. Each property is tagged with a DisplayName key, and most string
 * properties also carry a StringLength cap that DataAnnotations validation can check. No class
 * holds logic beyond its constructor: a few copy fields from Typist or TypistGroup entities or set
 * ChangesOnly to 1, and callers fill in the rest. Paired shapes such as TypistListTypistDto and
 * TypistListTypistChangesDto carry the same keyed fields, and the second only adds ChangesOnly.
 * Missing-XML-doc warnings are suppressed for the whole file.
 */
#pragma warning disable 1591

namespace Drabetia.Dictation.Server.DataProvider.Models
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    
    
    /// <summary>
    /// Job record combined with the author, job type, department and typist-macro fields it is
    /// shown with, so one object holds everything under distinct DisplayName keys (J_, A_, JT_, D_,
    /// DT_ prefixes).
    /// </summary>
    public class PreTypeCheckDto
    {

        /// <summary>
        /// This is the only constructor, so every instance must be given the file modification date
        /// up front, and ChangesOnly always starts at 1 rather than the int default of 0.
        /// </summary>
        public PreTypeCheckDto(System.DateTime jobFileDataModifiedDate)
        {
            // ChangesOnly keeps a public setter, so the 1 set here is a starting value, not a
            // guarantee.
            this.ChangesOnly = 1;

            this.FileModifiedDate = jobFileDataModifiedDate;
        }

        /// <summary>
        /// The key is shared with TypistListTypistChangesDto, TypistListTypistGroupChangesDto and
        /// TypistListTypistGroupMemberChangesDto, which all start it at 1 as well.
        /// </summary>
        [DisplayName("CHANGESONLY")]
        public int ChangesOnly { get; set; }

        [DisplayName("J_SFDATE")]
        public System.DateTime FileModifiedDate { get; set; }

        /// <summary>
        /// Nullable, so a job with no priority assigned carries null instead of the first
        /// JobPriority member.
        /// </summary>
        [DisplayName("J_PRIORITY")]
        public Nullable<Drabetia.Dictation.Data.Entities.JobPriority> Priority { get; set; }

        [DisplayName("J_ONHOLD")]
        public bool OnHold { get; set; }

        /// <summary>
        /// Limits are in characters; a validator rejects a 255-character note, while null passes
        /// StringLength checks.
        /// </summary>
        [DisplayName("J_NOTES")]
        [StringLength(254)]
        public string Notes { get; set; }

        [DisplayName("J_SRSTATUS")]
        public Drabetia.Dictation.Data.Entities.SpeechRecognitionStatus SpeechRecognitionStatus { get; set; }

        [DisplayName("J_JNUMBER")]
        public int JobNumber { get; set; }

        [DisplayName("J_REVIEW")]
        [StringLength(256)]
        public string KeyField { get; set; }

        /// <summary>
        /// Length, current playback position, typing time and typist stay null when unknown, unlike
        /// the non-nullable ints, which default to 0.
        /// </summary>
        [DisplayName("J_LENGTH")]
        public Nullable<int> JobLength { get; set; }

        [DisplayName("J_REDATE")]
        public Nullable<System.DateTime> DateReadyForTyping { get; set; }

        [DisplayName("A_NAME")]
        [StringLength(61)]
        public string AuthorName { get; set; }

        [DisplayName("JT_DESC")]
        [StringLength(30)]
        public string JobTypeName { get; set; }

        [DisplayName("D_DESC")]
        [StringLength(30)]
        public string DepartmentName { get; set; }

        /// <summary>
        /// Required rejects null, and by default also empty or whitespace-only strings, so this is
        /// the one string here that must be filled for validation to pass.
        /// </summary>
        [DisplayName("J_PRKEY")]
        [StringLength(19)]
        [System.ComponentModel.DataAnnotations.Required]
        public string PriorityKey { get; set; }

        [DisplayName("J_STDATE")]
        public Nullable<System.DateTime> TargetDateTime { get; set; }

        [DisplayName("J_STATUS")]
        public Drabetia.Dictation.Data.Entities.JobStatus Status { get; set; }

        [DisplayName("J_CURPOS")]
        public Nullable<int> CurrentPlaybackPosition { get; set; }

        [DisplayName("J_USER1")]
        [StringLength(256)]
        public string UserField1 { get; set; }

        [DisplayName("J_USER2")]
        [StringLength(256)]
        public string UserField2 { get; set; }

        [DisplayName("J_USER3")]
        [StringLength(256)]
        public string UserField3 { get; set; }

        [DisplayName("J_USER4")]
        [StringLength(256)]
        public string UserField4 { get; set; }

        [DisplayName("J_USER5")]
        [StringLength(256)]
        public string UserField5 { get; set; }

        [DisplayName("A_TITLE")]
        [StringLength(20)]
        public string AuthorTitle { get; set; }

        [DisplayName("A_WPHONE")]
        [StringLength(20)]
        public string AuthorPhone { get; set; }

        [DisplayName("A_MOBILE")]
        [StringLength(20)]
        public string AuthorMobile { get; set; }

        [DisplayName("A_FAX")]
        [StringLength(20)]
        public string AuthorFax { get; set; }

        [DisplayName("A_PAGER")]
        [StringLength(20)]
        public string AuthorPager { get; set; }

        [DisplayName("A_EMAIL")]
        [StringLength(100)]
        public string AuthorEmail { get; set; }

        [DisplayName("A_NOTES")]
        [StringLength(254)]
        public string AuthorNotes { get; set; }

        /// <summary>
        /// Ten one-character type codes (0 to 9), each paired below with a 20-character description
        /// under the matching JT_UDESC index.
        /// </summary>
        [DisplayName("JT_UTYPE0")]
        [StringLength(1)]
        public string JobTypeUserField0Type { get; set; }

        [DisplayName("JT_UTYPE1")]
        [StringLength(1)]
        public string JobTypeUserField1Type { get; set; }

        [DisplayName("JT_UTYPE2")]
        [StringLength(1)]
        public string JobTypeUserField2Type { get; set; }

        [DisplayName("JT_UTYPE3")]
        [StringLength(1)]
        public string JobTypeUserField3Type { get; set; }

        [DisplayName("JT_UTYPE4")]
        [StringLength(1)]
        public string JobTypeUserField4Type { get; set; }

        [DisplayName("JT_UTYPE5")]
        [StringLength(1)]
        public string JobTypeUserField5Type { get; set; }

        [DisplayName("JT_UTYPE6")]
        [StringLength(1)]
        public string JobTypeUserField6Type { get; set; }

        [DisplayName("JT_UTYPE7")]
        [StringLength(1)]
        public string JobTypeUserField7Type { get; set; }

        [DisplayName("JT_UTYPE8")]
        [StringLength(1)]
        public string JobTypeUserField8Type { get; set; }

        [DisplayName("JT_UTYPE9")]
        [StringLength(1)]
        public string JobTypeUserField9Type { get; set; }

        [DisplayName("JT_UDESC0")]
        [StringLength(20)]
        public string JobTypeUserField0Description { get; set; }

        [DisplayName("JT_UDESC1")]
        [StringLength(20)]
        public string JobTypeUserField1Description { get; set; }

        [DisplayName("JT_UDESC2")]
        [StringLength(20)]
        public string JobTypeUserField2Description { get; set; }

        [DisplayName("JT_UDESC3")]
        [StringLength(20)]
        public string JobTypeUserField3Description { get; set; }

        [DisplayName("JT_UDESC4")]
        [StringLength(20)]
        public string JobTypeUserField4Description { get; set; }

        [DisplayName("JT_UDESC5")]
        [StringLength(20)]
        public string JobTypeUserField5Description { get; set; }

        [DisplayName("JT_UDESC6")]
        [StringLength(20)]
        public string JobTypeUserField6Description { get; set; }

        [DisplayName("JT_UDESC7")]
        [StringLength(20)]
        public string JobTypeUserField7Description { get; set; }

        [DisplayName("JT_UDESC8")]
        [StringLength(20)]
        public string JobTypeUserField8Description { get; set; }

        [DisplayName("JT_UDESC9")]
        [StringLength(20)]
        public string JobTypeUserField9Description { get; set; }

        [DisplayName("DT_MACRO")]
        [StringLength(36)]
        public string DepartmentTypistMacro { get; set; }

        [DisplayName("J_TRANS")]
        public Nullable<int> Typist { get; set; }

        /// <summary>
        /// Nullable long, so a record that was never stamped is told apart from a stamp of 0.
        /// </summary>
        [DisplayName("J_LASTUPDATE")]
        public Nullable<long> LastUpdate { get; set; }

        [DisplayName("J_JOBTYPE")]
        public int JobType { get; set; }

        [DisplayName("A_ID")]
        public int Author { get; set; }

        [DisplayName("J_DEPT")]
        public Nullable<int> Department { get; set; }

        [DisplayName("J_CODATE")]
        public Nullable<System.DateTime> DateCompleted { get; set; }

        [DisplayName("J_CRDATE")]
        public Nullable<System.DateTime> DateCreated { get; set; }

        [DisplayName("J_PRREVIEW")]
        public bool PreTypeReviewRequired { get; set; }

        [DisplayName("J_POREVIEW")]
        public bool PostTypeReviewRequired { get; set; }

        [DisplayName("J_ATTACHMENTS")]
        public int Attachments { get; set; }

        [DisplayName("J_PASSWORD")]
        public int Password { get; set; }

        [DisplayName("J_TGROUP")]
        public int TypistGroup { get; set; }

        [DisplayName("J_TRANTIME")]
        public Nullable<int> TypingTime { get; set; }

        /// <summary>
        /// 10485760 equals 10 × 1024 × 1024, so this field allows up to ten mebi-characters, by far
        /// the largest cap in the file.
        /// </summary>
        [DisplayName("J_DATA1")]
        [System.ComponentModel.DataAnnotations.StringLength(10485760)]
        public string Hidden { get; set; }

        [DisplayName("J_URI")]
        [StringLength(512)]
        public string Uri { get; set; }

        [DisplayName("J_DOCUMENTCHARS")]
        public int DocumentCharacters { get; set; }

        [DisplayName("J_TEMPLATECHARS")]
        public int TemplateCharacters { get; set; }

        [DisplayName("J_SRUSERID")]
        [StringLength(50)]
        public string SpeechRecognitionUserId { get; set; }

        [DisplayName("J_SPLIT")]
        [StringLength(12)]
        public string SplitJob { get; set; }

        [DisplayName("J_ARCHIVED")]
        public bool Archived { get; set; }

        [DisplayName("D_ID")]
        public int DepartmentId { get; set; }

        [DisplayName("JT_ID")]
        public int JobTypeId { get; set; }

        [DisplayName("DT_DEPTID")]
        public int DepartmentTypeDepartment { get; set; }

        [DisplayName("DT_JOBTYPE")]
        public int DepartmentTypeJobType { get; set; }

        [DisplayName("J_SOURCE")]
        public int JobSource { get; set; }

        /// <summary>
        /// 36 characters is the width of a GUID written in its hyphenated form (32 hex digits plus
        /// 4 hyphens).
        /// </summary>
        [DisplayName("J_SPEECHKITGUID")]
        [StringLength(36)]
        public string SpeechKitGuid { get; set; }
    }

    /// <summary>
    /// String-only settings with no constructor, so every value stays null until a caller assigns
    /// it; the DisplayName keys do not follow the prefixed naming used by the other classes.
    /// </summary>
    public class SpeechRecognitionRecordsetDto
    {
        [DisplayName("F_SpeakerProfilePath")]
        [StringLength(128)]
        public string SpeakerProfileDirectory { get; set; }
        
        [DisplayName("SettingValue")]
        [StringLength(255)]
        public string SpeechRecSystemId { get; set; }

        [DisplayName("DragonSpeechKitURL")]
        [StringLength(128)]
        public string DragonSpeechKitURL { get; set; }

        [DisplayName("DragonSpeechKitToken")]
        [StringLength(64)]
        public string DragonSpeechKitToken { get; set; }

        [DisplayName("DragonSpeechKitNmc")]
        [StringLength(64)]
        public string DragonSpeechKitNmc { get; set; }

        [DisplayName("DragonDmpeNmc")]
        [StringLength(64)]
        public string DragonDmpeNmc { get; set; }
    }

    /// <summary>
    /// Minimal typist view built straight from a Typist entity, with the display name derived from
    /// the entity instead of being stored.
    /// </summary>
    public class TypistForJobDto
    {

        /// <summary>
        /// A null typist throws NullReferenceException when Id is read, before any field is set.
        /// </summary>
        public TypistForJobDto(Drabetia.Dictation.Data.Entities.Typist typist)
        {
            Id = typist.Id;

            // Trim drops the space when one part is missing: first name "Ann" with a null last
            // name gives "Ann " and then "Ann"; both null gives an empty string, not null.
            Name = $"{typist.FirstName} {typist.LastName}".Trim();
        }

        [DisplayName("T_ID")]
        public int Id { get; set; }

        /// <summary>
        /// 61 fits two 30-character name parts plus the joining space, matching the T_FNAME and
        /// T_SURNAME widths in TypistListTypistDto.
        /// </summary>
        [DisplayName("T_NAME")]
        [StringLength(61)]
        public string Name { get; set; }
    }

    /// <summary>
    /// Author fields shown in typist lists; there is no constructor, so strings stay null and ints
    /// stay 0 until assigned.
    /// </summary>
    public class TypistListAuthorDto
    {

        [DisplayName("A_FAX")]
        [StringLength(20)]
        public string Fax { get; set; }

        [DisplayName("A_PAGER")]
        [StringLength(20)]
        public string Pager { get; set; }

        [DisplayName("A_CJDEPT")]
        public bool CanChangeDepartments { get; set; }

        /// <summary>
        /// Nullable typist ids, so "no preferred or alternate typist" is null rather than 0.
        /// </summary>
        [DisplayName("A_PREF_TYPIST")]
        public Nullable<int> PreferredTypist { get; set; }

        [DisplayName("A_ALT_TYPIST")]
        public Nullable<int> AltTypist { get; set; }

        [DisplayName("A_JOBTYPE")]
        public Nullable<int> JobType { get; set; }

        [DisplayName("A_WPHONE")]
        [StringLength(20)]
        public string WorkPhone { get; set; }

        [DisplayName("A_MOBILE")]
        [StringLength(20)]
        public string Mobile { get; set; }

        [DisplayName("A_TITLE")]
        [StringLength(20)]
        public string Title { get; set; }

        [DisplayName("A_SALUTAT")]
        [StringLength(10)]
        public string Salutation { get; set; }

        [DisplayName("A_ID")]
        public int Id { get; set; }

        [DisplayName("A_FNAME")]
        [StringLength(30)]
        public string FirstName { get; set; }

        [DisplayName("A_SURNAME")]
        [StringLength(30)]
        public string LastName { get; set; }

        [DisplayName("A_NAME")]
        [StringLength(61)]
        public string Name { get; set; }

        [DisplayName("A_NOTES")]
        [StringLength(254)]
        public string Notes { get; set; }

        [DisplayName("A_EMAIL")]
        [StringLength(100)]
        public string Email { get; set; }

        [DisplayName("A_ACCESS")]
        public Nullable<int> Access { get; set; }

        [DisplayName("A_DEPT")]
        public int Department { get; set; }

        [DisplayName("A_LOGGEDON")]
        public bool LoggedOn { get; set; }

        /// <summary>
        /// These two strings carry no StringLength, so validation puts no cap on their length.
        /// </summary>
        [DisplayName("A_SRLANGUAGE2")]
        public string SpeechRecognitionLanguage2 { get; set; }

        [DisplayName("A_LANGUAGE")]
        public string Language { get; set; }
    }

    public class TypistListDepartmentDto
    {
        [DisplayName("D_DESC")]
        [StringLength(30)]
        public string Name { get; set; }

        [DisplayName("D_ID")]
        public int Id { get; set; }
    }

    /// <summary>
    /// Adds only ChangesOnly to the inherited typist fields, so both shapes expose identical T_
    /// keys apart from that flag.
    /// </summary>
    public class TypistListTypistChangesDto : TypistListTypistDto
    {
        /// <summary>
        /// The base constructor runs first, leaving the inherited fields at their defaults; only
        /// ChangesOnly is set here.
        /// </summary>
        public TypistListTypistChangesDto()
        {
            this.ChangesOnly = 1;
        }

        [DisplayName("CHANGESONLY")]
        public int ChangesOnly { get; set; }
    }

    public class TypistListTypistDto
    {
        [DisplayName("T_ID")]
        public int Id { get; set; }

        [DisplayName("T_FNAME")]
        [StringLength(30)]
        public string FirstName { get; set; }

        [DisplayName("T_SURNAME")]
        [StringLength(30)]
        public string LastName { get; set; }

        [DisplayName("T_NAME")]
        [StringLength(61)]
        public string Name { get; set; }

        [DisplayName("T_EMAIL")]
        [StringLength(100)]
        public string Email { get; set; }

        [DisplayName("T_ACCESS")]
        public Nullable<int> Access { get; set; }

        [DisplayName("T_DEPT")]
        public int Department { get; set; }

        [DisplayName("T_LOGGEDON")]
        public bool LoggedOn { get; set; }

        [DisplayName("T_LOGGEDONCOMPUTER")]
        [StringLength(50)]
        public string LoggedOnComputer { get; set; }
    }

    /// <summary>
    /// Mirrors TypistListTypistGroupDto's keys and widths rather than inheriting from it, so a
    /// change to one class's fields has to be repeated in the other.
    /// </summary>
    public class TypistListTypistGroupChangesDto
    {

        /// <summary>
        /// Copies Id and Name from the entity; a null typistGroup throws NullReferenceException on
        /// the first read.
        /// </summary>
        public TypistListTypistGroupChangesDto(Drabetia.Dictation.Data.Entities.TypistGroup typistGroup)
        {
            this.Id = typistGroup.Id;
            this.Name = typistGroup.Name;
            this.ChangesOnly = 1;
        }

        [DisplayName("TG_ID")]
        public int Id { get; set; }

        [DisplayName("TG_DESC")]
        [StringLength(30)]
        public string Name { get; set; }

        [DisplayName("CHANGESONLY")]
        public int ChangesOnly { get; set; }
    }

    /// <summary>
    /// Plain group shape with no ChangesOnly key, otherwise field-for-field the same as
    /// TypistListTypistGroupChangesDto.
    /// </summary>
    public class TypistListTypistGroupDto
    {
        [DisplayName("TG_ID")]
        public int Id { get; set; }

        [DisplayName("TG_DESC")]
        [StringLength(30)]
        public string Name { get; set; }
    }

    /// <summary>
    /// Inherits the two membership ids and adds ChangesOnly, which the constructor starts at 1.
    /// </summary>
    public class TypistListTypistGroupMemberChangesDto : TypistListTypistGroupMemberDto
    {
        public TypistListTypistGroupMemberChangesDto()
        {
            this.ChangesOnly = 1;
        }

        [DisplayName("CHANGESONLY")]
        public int ChangesOnly { get; set; }
    }

    /// <summary>
    /// One row per typist-to-group link: both are plain ints, so an unset instance reads as typist
    /// 0 in group 0.
    /// </summary>
    public class TypistListTypistGroupMemberDto
    {
        [DisplayName("TGM_TRANID")]
        public int Typist { get; set; }

        [DisplayName("TGM_GROUP")]
        public int Group { get; set; }
    }
}
