/*
 * Stores one job type's settings and running counts as plain auto-properties; it only keeps
 * values, and nothing here checks them or keeps them up to date.
 */
namespace Drabetia.Dictation.Data.Entities
{
    /// <summary>
    /// A job type with its turnaround, review, retention and speech recognition settings, its
    /// totals and backlog, and its user fields.
    /// </summary>
    public class JobType : INamedEntity
    {
        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
        public virtual int? ExpectedTurnaroundMinutes { get; set; }
        public virtual bool AddPlayback { get; set; }
        /// <summary>
        /// Each retention rule pairs a flag with a nullable day count, so a day count can be set
        /// while its flag is off, and the other way round; callers must read both.
        /// </summary>
        public virtual bool ArchiveJobs { get; set; }
        public virtual int? ArchiveJobDays { get; set; }
        public virtual bool DoNotDeleteJob { get; set; }
        public virtual int? DeleteJobDays { get; set; }
        public virtual bool DeleteVoiceFiles { get; set; }
        public virtual int? DeleteVoiceDays { get; set; }
        /// <summary>
        /// BlJobs and BlSeconds, like TotalJobs and TotalSeconds, pair a job count with a count of
        /// seconds, and none of them is updated by this class.
        /// </summary>
        public virtual int BlJobs { get; set; }
        public virtual int BlSeconds { get; set; }
        public virtual int TotalJobs { get; set; }
        public virtual int TotalSeconds { get; set; }
        public virtual string DefaultMacro { get; set; }
        /// <summary>
        /// Unlike Job.Difficulty, which is a non-nullable double, this is a nullable float, so
        /// copying it onto a job needs a default for null.
        /// </summary>
        public virtual float? Difficulty { get; set; }
        public virtual int? NTypistGroup { get; set; }
        public virtual int? PTypistGroup { get; set; }
        public virtual int? PrName { get; set; }
        public virtual bool QEnabled { get; set; }
        public virtual int QSelect { get; set; }
        public virtual int? ReviewField { get; set; }
        public virtual bool UseSpeechRecognition { get; set; }
        public virtual string SpeechRecognitionContext { get; set; }
        public virtual JobTypeUserField UserField1 { get; set; }
        public virtual JobTypeUserField UserField2 { get; set; }
    }
}
