/*
 * A plain data holder for one dictation job, made only of auto-properties with no behaviour or
 * checks. It holds the people and queue the job belongs to, its state and audio location,
 * free-text fields, review and speech recognition settings, lifecycle dates, and details of an
 * import from another facility. Nothing here keeps related values consistent, so whatever fills or
 * saves a Job must set them together.
 */
using System;

namespace Drabetia.Dictation.Data.Entities
{
    /// <summary>
    /// A dictation job: who dictated and who types it, its state and priority, its dates, its
    /// user fields, and where it came from when it was imported from another facility. Nullable
    /// dates stay null until the event has happened.
    /// </summary>
    public class Job
    {
        /// <summary>
        /// Every property is virtual with no validation, so any value is accepted, including
        /// negative counts and costs.
        /// </summary>
        public virtual int JobNumber { get; set; }
        public virtual JobStatus Status { get; set; }
        public virtual int Access { get; set; }
        public virtual JobSource Source { get; set; }
        public virtual JobType JobType { get; set; }
        public virtual Department Department { get; set; }
        public virtual Author Author { get; set; }
        public virtual Typist Typist { get; set; }
        public virtual TypistGroup TypistGroup { get; set; }
        public virtual int Password { get; set; }
        public virtual JobPriority Priority { get; set; }
        public virtual bool OnHold { get; set; }
        public virtual double Difficulty { get; set; }
        public virtual float Cost { get; set; }

        /// <summary>
        /// The nullable length, typing time and playback position stay null until they are known,
        /// whereas Attachments, ReviewCount and the two character counts are plain ints that start
        /// at zero.
        /// </summary>
        public virtual int? JobLength { get; set; }
        public virtual int? TypingTime { get; set; }
        public virtual int? CurrentPlaybackPosition { get; set; }
        public virtual int Attachments { get; set; }
        public virtual int ReviewCount { get; set; }
        public virtual int TemplateCharacters { get; set; }
        public virtual int DocumentCharacters { get; set; }
        public virtual bool OpenedByTypist { get; set; }

        public virtual string JobPath { get; set; }
        public virtual int Drive { get; set; }
        public virtual string Port { get; set; }
        public virtual string Uri { get; set; }
        public virtual string SplitJob { get; set; }
        /// <summary>
        /// VoiceDeleted and Archived are flags whose moments are kept separately in
        /// DateVoiceDeleted and DateArchived below, and nothing here keeps each flag in step with
        /// its date.
        /// </summary>
        public virtual bool VoiceDeleted { get; set; }
        public virtual bool Retain { get; set; }
        public virtual bool Archived { get; set; }

        /// <summary>
        /// The free-text fields have no initialiser, so they are null, not empty, until something
        /// assigns them.
        /// </summary>
        public virtual string KeyField { get; set; }
        public virtual string UserField1 { get; set; }
        public virtual string UserField2 { get; set; }
        public virtual string UserField3 { get; set; }
        public virtual string UserField4 { get; set; }
        public virtual string UserField5 { get; set; }
        public virtual string Notes { get; set; }
        public virtual string Hidden { get; set; }

        public virtual bool PreTypeReviewRequired { get; set; }
        public virtual bool PostTypeReviewRequired { get; set; }

        public virtual SpeechRecognitionStatus SpeechRecognitionStatus { get; set; }
        public virtual string SpeechRecognitionContext { get; set; }
        public virtual string SpeechRecognitionUserId { get; set; }
        public virtual bool SpeechRecognitionAcousticAdaptation { get; set; }
        public virtual bool SpeechRecognitionContextAdaptation { get; set; }

        public virtual DateTime? DateCreated { get; set; }
        public virtual DateTime? DateReadyForTyping { get; set; }
        public virtual DateTime? DateStartedTyping { get; set; }
        public virtual DateTime? DateCompleted { get; set; }
        public virtual DateTime? DateClosed { get; set; }
        public virtual DateTime? DateDeleted { get; set; }
        public virtual DateTime? DateArchived { get; set; }
        public virtual DateTime? DateVoiceDeleted { get; set; }
        public virtual DateTime? TargetDateTime { get; set; }

        /// <summary>
        /// ExportSourceJobNumber stays null for a job that was never imported. The two status enums
        /// are not nullable, so on such a job they hold their zero value rather than "no value".
        /// </summary>
        public virtual bool Exported { get; set; }
        public virtual DateTime? ExportDate { get; set; }
        public virtual bool ExportImported { get; set; }
        public virtual JobStatus ExportCurrentStatus { get; set; }
        public virtual SpeechRecognitionStatus ExportSpeechRecCurrentStatus { get; set; }
        public virtual string ExportSourceFacility { get; set; }
        public virtual int? ExportSourceJobNumber { get; set; }
        public virtual string ExportSourceUrl { get; set; }
        public virtual bool ExportSourceUpdateRequired { get; set; }
    }
}
