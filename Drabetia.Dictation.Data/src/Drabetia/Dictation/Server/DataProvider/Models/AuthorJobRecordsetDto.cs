/*
 * Carries one job's values under DisplayName keys, mostly J_-prefixed, plus T_NAME and A_NAME for
 * the typist and author display names. Status, SpeechRecognitionStatus and the int counts are not
 * nullable, so an unset value reads as the type's default. Priority, Typist, Department and the
 * dates are nullable, so they can hold null. Apart from LastUpdateTimestamp, each property's key
 * string differs from its C# name.
 */
namespace Drabetia.Dictation.Server.DataProvider.Models
{
    using System;
    using System.ComponentModel;

    using Drabetia.Dictation.Data.Entities;

    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Job resultset. Takes into account the fact that data 1 may exceed 8000 characters.
    /// </summary>
    public class AuthorJobRecordsetDto
    {
        [DisplayName("J_TRANS")]
        public int? Typist { get; set; }

        [DisplayName("J_CODATE")]
        public DateTime? DateCompleted { get; set; }

        [DisplayName("J_JNUMBER")]
        public int JobNumber { get; set; }

        [DisplayName("J_STATUS")]
        public JobStatus Status { get; set; }

        [DisplayName("J_DEPT")]
        public int? Department { get; set; }

        [DisplayName("J_JOBTYPE")]
        public int JobType { get; set; }

        [DisplayName("J_REVIEW")]
        [StringLength(256)]
        public string KeyField { get; set; }

        [DisplayName("J_CRDATE")]
        public DateTime? DateCreated { get; set; }

        [DisplayName("J_AUTHOR")]
        public int Author { get; set; }

        /// <summary>
        /// Nullable JobPriority here, while AuthorRecordsetDto keeps an author's priority as a
        /// one-character string, so copying between them needs a conversion.
        /// </summary>
        [DisplayName("J_PRIORITY")]
        public JobPriority? Priority { get; set; }

        [DisplayName("J_PRREVIEW")]
        public bool PreTypeReviewRequired { get; set; }

        [DisplayName("J_POREVIEW")]
        public bool PostTypeReviewRequired { get; set; }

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

        [DisplayName("J_NOTES")]
        [StringLength(254)]
        public string Notes { get; set; }

        [DisplayName("J_LENGTH")]
        public int? JobLength { get; set; }

        /// <summary>
        /// TypistName allows at most 61 characters and AuthorName at most 72. AuthorListDto allows
        /// 92 for the same A_NAME key, so a name that passes validation there can fail it here.
        /// </summary>
        [DisplayName("T_NAME")]
        [StringLength(61)]
        public string TypistName { get; set; }

        [DisplayName("A_NAME")]
        [StringLength(72)]
        public string AuthorName { get; set; }

        [DisplayName("J_ONHOLD")]
        public bool OnHold { get; set; }

        [DisplayName("J_SRSTATUS")]
        public SpeechRecognitionStatus SpeechRecognitionStatus { get; set; }

        [DisplayName("J_STDATE")]
        public DateTime? TargetDateTime { get; set; }

        [DisplayName("J_ATTACHMENTS")]
        public int Attachments { get; set; }

        /// <summary>
        /// An int, not a string, despite its name.
        /// </summary>
        [DisplayName("J_PASSWORD")]
        public int Password { get; set; }

        [DisplayName("J_SRUSERID")]
        [StringLength(50)]
        public string SpeechRecognitionUserId { get; set; }

        [DisplayName("J_TGROUP")]
        public int TypistGroup { get; set; }

        [DisplayName("J_TRANTIME")]
        public int? TypingTime { get; set; }

        /// <summary>
        /// Hidden field for Admin system
        /// </summary>
        [DisplayName("J_DATA1")]
        [StringLength(10485760)]
        public string Hidden { get; set; }

        [DisplayName("J_URI")]
        [StringLength(512)]
        public string Uri { get; set; }

        /// <summary>
        /// Character counts are plain ints, so an unset count reads as 0.
        /// </summary>
        [DisplayName("J_DOCUMENTCHARS")]
        public int DocumentCharacters { get; set; }

        [DisplayName("J_TEMPLATECHARS")]
        public int TemplateCharacters { get; set; }

        [DisplayName("J_SPLIT")]
        [StringLength(12)]
        public string SplitJob { get; set; }

        /// <summary>
        /// 36 is the length of a GUID in hyphenated text form: 32 hex digits plus 4 hyphens.
        /// </summary>
        [DisplayName("J_SPEECHKITGUID")]
        [StringLength(36)]
        public string SpeechKitGuid { get; set; }

        /// <summary>
        /// The only property in this class with no DisplayName key. It is a nullable long, so it
        /// stays null until something assigns it.
        /// </summary>
        public long? LastUpdateTimestamp { get; set; }
    }
}
