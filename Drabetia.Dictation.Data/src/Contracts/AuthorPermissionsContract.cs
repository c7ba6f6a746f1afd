/*
 * Author permission set sent as a data contract: a routing-rights object plus flat boolean flags
 * for review, job changes, dictation, password, import and speech features. The flags default to
 * false, so any flag missing from incoming data deserializes as not granted.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class AuthorPermissionsContract
    {
        /// <summary>
        /// A reference type, so it can be null when not sent, unlike the boolean flags below.
        /// </summary>
        [DataMember]
        public virtual DictationRoutingRightsContract DictationRouting { get; set; }

        /// <summary>
        /// Each Can... flag and the matching ...Required flag are independent members; nothing here
        /// ties one to the other.
        /// </summary>
        [DataMember]
        public virtual bool CanChangePostTypeReview { get; set; }

        [DataMember]
        public virtual bool CanChangePreTypeReview { get; set; }

        [DataMember]
        public virtual bool PostTypeReviewRequired { get; set; }

        [DataMember]
        public virtual bool PreTypeReviewRequired { get; set; }

        [DataMember]
        public virtual bool CanCheckJobStatus { get; set; }

        [DataMember]
        public virtual bool CanChangeJobStatus { get; set; }

        [DataMember]
        public virtual bool CanChangeDepartment { get; set; }

        [DataMember]
        public virtual bool CanChangeJobType { get; set; }

        [DataMember]
        public virtual bool CanChangeJobPriority { get; set; }

        [DataMember]
        public virtual bool CanDictateJobs { get; set; }

        [DataMember]
        public virtual bool CanReviewOtherJobs { get; set; }

        [DataMember]
        public virtual bool CanEditOtherJobs { get; set; }

        [DataMember]
        public virtual bool CanChangePassword { get; set; }

        [DataMember]
        public virtual bool ConfirmDataEntry { get; set; }

        [DataMember]
        public virtual bool CanChangePromptSet { get; set; }

        [DataMember]
        public virtual bool CanImportJobs { get; set; }

        /// <summary>
        /// The two speech flags are separate, and this type enforces no dependency between them.
        /// </summary>
        [DataMember]
        public virtual bool UseAcousticAdaptation { get; set; }

        [DataMember]
        public virtual bool UseSpeechRecognition { get; set; }
    }
}
