namespace Drabetia.Dictation.Data.Entities
{
    /// <summary>
    /// A user who dictates: the defaults a new job gets, what the author may change, review and
    /// speech recognition settings, and playback settings. Identity comes from User; the user kind
    /// comes from Login.
    /// </summary>
    public class Author : User
    {
        public virtual string Title { get; set; }
        public virtual string Salutation { get; set; }

        public virtual JobType JobType { get; set; }
        public virtual AuthorJobPriority JobPriority { get; set; }
        public virtual JobRoutingRights JobRouting { get; set; }
        public virtual Typist PreferredTypist { get; set; }
        public virtual Typist AltTypist { get; set; }
        public virtual double Difficulty { get; set; }
        public virtual int? OpenJobs { get; set; }
        public virtual string JobChanges { get; set; }
        public virtual string SecretaryChangesTimestamp { get; set; }

        public virtual bool CanChangeDepartment { get; set; }
        public virtual bool CanChangeJobPriority { get; set; }
        public virtual bool CanChangeJobType { get; set; }
        public virtual bool CanChangeJobStatus { get; set; }
        public virtual bool CanChangePassword { get; set; }
        public virtual bool CanChangePostTypeReview { get; set; }
        public virtual bool CanChangePreTypeReview { get; set; }
        public virtual bool CanChangePromptSet { get; set; }
        public virtual bool CanCheckJobStatus { get; set; }
        public virtual bool CanDictateJobs { get; set; }
        public virtual bool CanEditOtherJobs { get; set; }
        public virtual bool CanImportJobs { get; set; }
        public virtual bool CanReviewOtherJobs { get; set; }
        public virtual bool ConfirmDataEntry { get; set; }

        public virtual bool PreTypeReviewRequired { get; set; }
        public virtual bool PostTypeReviewRequired { get; set; }

        public virtual bool UseSpeechRecognition { get; set; }
        public virtual bool SpeechRecognitionAcousticAdaptation { get; set; }
        public virtual bool SpeechRecognitionTraining { get; set; }
        public virtual string SpeechRecognitionPcUserId { get; set; }
        public virtual string SpeechRecognitionPhoneUser { get; set; }

        public virtual string PromptSet { get; set; }
        public virtual AudioFormat AudioFormat { get; set; }
        public virtual int? NormalRewindSpeed { get; set; }
        public virtual int? FastRewindSpeed { get; set; }
        public virtual int? PlaybackVolume { get; set; }
        public virtual int PlaybackSpeed { get; set; }
        public virtual PhoneKeyMapping? PhoneKeyMapping { get; set; }
        public virtual string Keypad { get; set; }
    }
}
