/*
 * Flat record of one job type's settings and counters. Each property carries a JT_-prefixed
 * DisplayName, and each string carries a StringLength maximum that DataAnnotations validation
 * checks. After the general settings come ten user field slots, numbered 0 to 9, and each repeats
 * the same six properties in the same order: a one-character type, a 20-character name, a nullable
 * length, a 256-character mask and two nullable prompt values. Nullable members can hold null
 * where a value is absent, while the non-nullable int and bool members read 0 or false when never
 * set.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Drabetia.Dictation.Server.DataProvider.Models
{
    public class JobTypeRecordsetDto
    {
        /// <summary>
        /// Id is a non-nullable int, so a new instance has Id 0 until it is assigned.
        /// </summary>
        [DisplayName("JT_ID")]
        public int Id { get; set; }

        [DisplayName("JT_DESC")]
        [StringLength(30)]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a null turnaround stays distinct from 0.
        /// </summary>
        [DisplayName("JT_TURNARO")]
        public int? ExpectedTurnaroundMinutes { get; set; }

        /// <summary>
        /// This flag and the JT_ARCHIVE, JT_DELVOIC, JT_ADDPLAYBACK and JT_QENABLED flags cannot be
        /// null, so an instance built without them reads false for each.
        /// </summary>
        [DisplayName("JT_DELJOB")]
        public bool DoNotDeleteJob { get; set; }

        /// <summary>
        /// UseSpeechRecognition is an int, not a bool, so values other than 0 and 1 fit here; the
        /// class sets no range.
        /// </summary>
        [DisplayName("JT_SPEECHREC")]
        public int UseSpeechRecognition { get; set; }
        
        [DisplayName("JT_CONTEXT")]
        [StringLength(128)]
        public string SpeechRecognitionContext { get; set; }
        
        /// <summary>
        /// ReviewField and PrName are nullable ints, and this class sets no further limits on them.
        /// </summary>
        [DisplayName("JT_REVIEWF")]
        public int? ReviewField { get; set; }
        
        /// <summary>
        /// Difficulty is a nullable float, the only floating-point member of the record.
        /// </summary>
        [DisplayName("JT_DIFFICULTY")]
        public float? Difficulty { get; set; }
        
        /// <summary>
        /// The class sets no range on these three day counts, and null stays distinct from 0.
        /// </summary>
        [DisplayName("JT_DJDAYS")]
        public int? DeleteJobDays { get; set; }
        
        [DisplayName("JT_DVDAYS")]
        public int? DeleteVoiceDays { get; set; }
        
        [DisplayName("JT_ADAYS")]
        public int? ArchiveJobDays { get; set; }
        
        [DisplayName("JT_PRNAME")]
        public int? PrName { get; set; }

        /// <summary>
        /// NTypistGroup and PTypistGroup are both nullable, so a job type can carry either, both or
        /// neither.
        /// </summary>
        [DisplayName("JT_NTRANGROUP")]
        public int? NTypistGroup { get; set; }

        [DisplayName("JT_PTRANGROUP")]
        public int? PTypistGroup { get; set; }
        
        [DisplayName("JT_ARCHIVE")]
        public bool ArchiveJobs { get; set; }
        
        [DisplayName("JT_DELVOIC")]
        public bool DeleteVoiceFiles { get; set; }
        
        [DisplayName("JT_MACRO")]
        [StringLength(36)]
        public string DefaultMacro { get; set; }
        
        /// <summary>
        /// The four counters are non-nullable ints, so each starts at 0 and cannot hold null; an
        /// int tops out at 2,147,483,647, which as seconds is about 68 years.
        /// </summary>
        [DisplayName("JT_TOTJOBS")]
        public int TotalJobs { get; set; }
        
        [DisplayName("JT_TOTSECS")]
        public int TotalSeconds { get; set; }
        
        [DisplayName("JT_BLJOBS")]
        public int BlJobs { get; set; }
        
        [DisplayName("JT_BLSECS")]
        public int BlSeconds { get; set; }
        
        [DisplayName("JT_ADDPLAYBACK")]
        public bool AddPlayback { get; set; }
        
        [DisplayName("JT_QENABLED")]
        public bool QEnabled { get; set; }

        /// <summary>
        /// QSelect is a plain int, and nothing in this class ties its value to QEnabled.
        /// </summary>
        [DisplayName("JT_QSELECT")]
        public int QSelect { get; set; }
        
        /// <summary>
        /// First of the ten user field slots. The mask allows 256 characters, far more than the
        /// 20-character name. Length and both prompts are nullable, so an unused slot can leave
        /// them null.
        /// </summary>
        [DisplayName("JT_UTYPE0")]
        [StringLength(1)]
        public string UserField0Type { get; set; }
        
        [DisplayName("JT_UDESC0")]
        [StringLength(20)]
        public string UserField0Name { get; set; }
        
        [DisplayName("JT_ULEN0")]
        public int? UserField0Length { get; set; }
        
        [DisplayName("JT_UMASK0")]
        [StringLength(256)]
        public string UserField0Mask { get; set; }

        /// <summary>
        /// Each slot keeps its get prompt and its say prompt as separate nullable ints.
        /// </summary>
        [DisplayName("JT_UGETP0")]
        public int? UserField0GetPrompt { get; set; }

        [DisplayName("JT_USAYP0")]
        public int? UserField0SayPrompt { get; set; }

        /// <summary>
        /// Slot 1 repeats the slot 0 layout with the same limits.
        /// </summary>
        [DisplayName("JT_UTYPE1")]
        [StringLength(1)]
        public string UserField1Type { get; set; }

        [DisplayName("JT_UDESC1")]
        [StringLength(20)]
        public string UserField1Name { get; set; }

        [DisplayName("JT_ULEN1")]
        public int? UserField1Length { get; set; }

        [DisplayName("JT_UMASK1")]
        [StringLength(256)]
        public string UserField1Mask { get; set; }

        [DisplayName("JT_UGETP1")]
        public int? UserField1GetPrompt { get; set; }

        [DisplayName("JT_USAYP1")]
        public int? UserField1SayPrompt { get; set; }

        [DisplayName("JT_UTYPE2")]
        [StringLength(1)]
        public string UserField2Type { get; set; }

        [DisplayName("JT_UDESC2")]
        [StringLength(20)]
        public string UserField2Name { get; set; }

        [DisplayName("JT_ULEN2")]
        public int? UserField2Length { get; set; }

        [DisplayName("JT_UMASK2")]
        [StringLength(256)]
        public string UserField2Mask { get; set; }

        [DisplayName("JT_UGETP2")]
        public int? UserField2GetPrompt { get; set; }

        [DisplayName("JT_USAYP2")]
        public int? UserField2SayPrompt { get; set; }

        [DisplayName("JT_UTYPE3")]
        [StringLength(1)]
        public string UserField3Type { get; set; }

        [DisplayName("JT_UDESC3")]
        [StringLength(20)]
        public string UserField3Name { get; set; }

        [DisplayName("JT_ULEN3")]
        public int? UserField3Length { get; set; }

        [DisplayName("JT_UMASK3")]
        [StringLength(256)]
        public string UserField3Mask { get; set; }

        [DisplayName("JT_UGETP3")]
        public int? UserField3GetPrompt { get; set; }

        [DisplayName("JT_USAYP3")]
        public int? UserField3SayPrompt { get; set; }

        [DisplayName("JT_UTYPE4")]
        [StringLength(1)]
        public string UserField4Type { get; set; }

        [DisplayName("JT_UDESC4")]
        [StringLength(20)]
        public string UserField4Name { get; set; }

        [DisplayName("JT_ULEN4")]
        public int? UserField4Length { get; set; }

        [DisplayName("JT_UMASK4")]
        [StringLength(256)]
        public string UserField4Mask { get; set; }

        [DisplayName("JT_UGETP4")]
        public int? UserField4GetPrompt { get; set; }

        [DisplayName("JT_USAYP4")]
        public int? UserField4SayPrompt { get; set; }

        /// <summary>
        /// Slot 5 has the same six properties and limits as every other slot.
        /// </summary>
        [DisplayName("JT_UTYPE5")]
        [StringLength(1)]
        public string UserField5Type { get; set; }

        [DisplayName("JT_UDESC5")]
        [StringLength(20)]
        public string UserField5Name { get; set; }

        [DisplayName("JT_ULEN5")]
        public int? UserField5Length { get; set; }

        [DisplayName("JT_UMASK5")]
        [StringLength(256)]
        public string UserField5Mask { get; set; }

        [DisplayName("JT_UGETP5")]
        public int? UserField5GetPrompt { get; set; }

        [DisplayName("JT_USAYP5")]
        public int? UserField5SayPrompt { get; set; }

        [DisplayName("JT_UTYPE6")]
        [StringLength(1)]
        public string UserField6Type { get; set; }

        [DisplayName("JT_UDESC6")]
        [StringLength(20)]
        public string UserField6Name { get; set; }

        [DisplayName("JT_ULEN6")]
        public int? UserField6Length { get; set; }

        [DisplayName("JT_UMASK6")]
        [StringLength(256)]
        public string UserField6Mask { get; set; }

        [DisplayName("JT_UGETP6")]
        public int? UserField6GetPrompt { get; set; }

        [DisplayName("JT_USAYP6")]
        public int? UserField6SayPrompt { get; set; }

        [DisplayName("JT_UTYPE7")]
        [StringLength(1)]
        public string UserField7Type { get; set; }

        [DisplayName("JT_UDESC7")]
        [StringLength(20)]
        public string UserField7Name { get; set; }

        [DisplayName("JT_ULEN7")]
        public int? UserField7Length { get; set; }

        [DisplayName("JT_UMASK7")]
        [StringLength(256)]
        public string UserField7Mask { get; set; }

        [DisplayName("JT_UGETP7")]
        public int? UserField7GetPrompt { get; set; }

        [DisplayName("JT_USAYP7")]
        public int? UserField7SayPrompt { get; set; }

        [DisplayName("JT_UTYPE8")]
        [StringLength(1)]
        public string UserField8Type { get; set; }

        [DisplayName("JT_UDESC8")]
        [StringLength(20)]
        public string UserField8Name { get; set; }

        [DisplayName("JT_ULEN8")]
        public int? UserField8Length { get; set; }

        [DisplayName("JT_UMASK8")]
        [StringLength(256)]
        public string UserField8Mask { get; set; }

        [DisplayName("JT_UGETP8")]
        public int? UserField8GetPrompt { get; set; }

        [DisplayName("JT_USAYP8")]
        public int? UserField8SayPrompt { get; set; }

        /// <summary>
        /// Slot 9 is the last of the ten slots, 0 through 9.
        /// </summary>
        [DisplayName("JT_UTYPE9")]
        [StringLength(1)]
        public string UserField9Type { get; set; }

        [DisplayName("JT_UDESC9")]
        [StringLength(20)]
        public string UserField9Name { get; set; }

        [DisplayName("JT_ULEN9")]
        public int? UserField9Length { get; set; }

        [DisplayName("JT_UMASK9")]
        [StringLength(256)]
        public string UserField9Mask { get; set; }
        
        [DisplayName("JT_UGETP9")]
        public int? UserField9GetPrompt { get; set; }
        
        /// <summary>
        /// Last property of the record: slot 9's say prompt, nullable like every other prompt
        /// value.
        /// </summary>
        [DisplayName("JT_USAYP9")]
        public int? UserField9SayPrompt { get; set; }
    }
}
