/*
 * Single flat record that carries one job together with values from its job type, department
 * macro, typist group, typist and author. Each property is tagged with a DisplayName whose prefix
 * (J_, JT_, DT_, TG_, T_, A_, D_) groups it. String members carry StringLength maxima, and
 * PriorityKey is also Required; DataAnnotations validation checks both. Nullable members allow
 * absent dates, positions, typist and department, while non-nullable ints, bools and enums fall
 * back to 0, false or the enum's zero value when not set. TypistJobRecordsetChangesOnlyDto extends
 * it with one extra flag.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Drabetia.Dictation.Data.Entities;

namespace Drabetia.Dictation.Server.DataProvider.Models
{
    public class TypistJobRecordsetDto
    {
        /// <summary>
        /// Priority is the only nullable enum here; Status and SpeechRecognitionStatus cannot be
        /// null and default to their zero value.
        /// </summary>
        [DisplayName("J_PRIORITY")]
        public JobPriority? Priority { get; set; }
        
        [DisplayName("J_ONHOLD")]
        public bool OnHold { get; set; }

        [DisplayName("J_NOTES")]
        [StringLength(254)]
        public string Notes { get; set; }

        [DisplayName("J_SRSTATUS")]
        public SpeechRecognitionStatus SpeechRecognitionStatus { get; set; }

        [DisplayName("J_JNUMBER")]
        public int JobNumber { get; set; }

        [DisplayName("J_REVIEW")]
        [StringLength(256)]
        public string KeyField { get; set; }

        [DisplayName("J_LENGTH")]
        public int? JobLength { get; set; }

        /// <summary>
        /// Every date here is a nullable DateTime, so null stays apart from DateTime.MinValue, the
        /// default of a non-nullable DateTime.
        /// </summary>
        [DisplayName("J_REDATE")]
        public DateTime? DateReadyForTyping { get; set; }

        /// <summary>
        /// Required makes validation fail on null, empty or whitespace-only values by default, so
        /// together with StringLength the key must hold 1 to 19 characters with some non-whitespace
        /// content.
        /// </summary>
        [DisplayName("J_PRKEY")]
        [StringLength(19)]
        [Required]
        public string PriorityKey { get; set; }

        [DisplayName("J_CODATE")]
        public DateTime? DateCompleted { get; set; }

        [DisplayName("J_STATUS")]
        public JobStatus Status { get; set; }

        [DisplayName("J_CURPOS")]
        public int? CurrentPlaybackPosition { get; set; }

        /// <summary>
        /// Job user fields are numbered 1 to 5, while the job type slots that follow run 0 to 9;
        /// the class itself links no job field to any slot.
        /// </summary>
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

        /// <summary>
        /// Only the type and description of each job type slot are copied here, not the length,
        /// mask or prompts that JobTypeRecordsetDto holds.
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
        public int? Typist { get; set; }

        /// <summary>
        /// LastUpdate is a nullable long, wider than the int members, so it can hold values above
        /// 2,147,483,647.
        /// </summary>
        [DisplayName("J_LASTUPDATE")]
        public long? LastUpdate { get; set; }

        [DisplayName("J_JOBTYPE")]
        public int JobType { get; set; }

        /// <summary>
        /// JobAuthor (J_AUTHOR) and Author (A_ID) are separate ints; the class keeps them apart and
        /// does not check that they match.
        /// </summary>
        [DisplayName("J_AUTHOR")]
        public int JobAuthor { get; set; }

        [DisplayName("J_ATTACHMENTS")]
        public int Attachments { get; set; }

        [DisplayName("J_PASSWORD")]
        public int Password { get; set; }

        /// <summary>
        /// TypingTime and JobLength are nullable ints, and the class gives neither a unit.
        /// </summary>
        [DisplayName("J_TRANTIME")]
        public int? TypingTime { get; set; }

        [DisplayName("J_DEPT")]
        public int? Department { get; set; }

        [DisplayName("J_TGROUP")]
        public int TypistGroup { get; set; }

        [DisplayName("J_STDATE")]
        public DateTime? TargetDateTime { get; set; }

        /// <summary>
        /// The 10485760 limit is 10 × 1024 × 1024 characters, by far the largest string allowance
        /// in the record.
        /// </summary>
        [DisplayName("J_DATA1")]
        [StringLength(10485760)]
        public string Hidden { get; set; }

        [DisplayName("J_URI")]
        [StringLength(512)]
        public string Uri { get; set; }

        [DisplayName("J_DOCUMENTCHARS")]
        public int DocumentCharacters { get; set; }

        [DisplayName("J_TEMPLATECHARS")]
        public int TemplateCharacters { get; set; }

        /// <summary>
        /// SplitJob is a string of at most 12 characters, not a number.
        /// </summary>
        [DisplayName("J_SPLIT")]
        [StringLength(12)]
        public string SplitJob { get; set; }

        [DisplayName("J_POREVIEW")]
        public bool PostTypeReviewRequired { get; set; }

        [DisplayName("J_ARCHIVED")]
        public bool Archived { get; set; }
        
        /// <summary>
        /// From here the record holds names for the typist group, typist, author, job type and
        /// department, each a length-limited string.
        /// </summary>
        [DisplayName("TG_DESC")]
        [StringLength(30)]
        public string TypistGroupName { get; set; }
        
        [DisplayName("T_NAME")]
        [StringLength(61)]
        public string TypistName { get; set; }
        
        [DisplayName("A_NAME")]
        [StringLength(72)]
        public string AuthorName { get; set; }

        [DisplayName("JT_DESC")]
        [StringLength(30)]
        public string JobTypeName { get; set; }

        [DisplayName("D_DESC")]
        [StringLength(30)]
        public string DepartmentName { get; set; }

        [DisplayName("A_ID")]
        public int Author { get; set; }
        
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
        /// DateCreated sits among the later J_ members; the order of properties in the class does
        /// not follow the prefix groups.
        /// </summary>
        [DisplayName("J_CRDATE")]
        public DateTime? DateCreated { get; set; }

        [DisplayName("J_PRREVIEW")]
        public bool PreTypeReviewRequired { get; set; }

        [DisplayName("J_SRUSERID")]
        [StringLength(50)]
        public string SpeechRecognitionUserId { get; set; }

        [DisplayName("J_SOURCE")]
        public int JobSource { get; set; }

        [DisplayName("J_SPEECHKITGUID")]
        [StringLength(36)]
        public string SpeechKitGuid { get; set; }

        /// <summary>
        /// Last member, up to 128 characters, the same limit JobTypeRecordsetDto uses for its
        /// JT_CONTEXT value.
        /// </summary>
        [DisplayName("J_SRCONTEXT")]
        [StringLength(128)]
        public string SpeechRecognitionContext { get; set; }
    }
}
