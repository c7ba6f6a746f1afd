/*
 * Typist permission set: routing rights, a manager type, and boolean flags for job selection,
 * self-allocation, rejection, detail edits, password, import, splitting, chat and internet.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class TypistPermissionsContract
    {
        [DataMember]
        public virtual bool CanSelectJob { get; set; }

        [DataMember]
        public virtual bool CanAllocateJobsToSelf { get; set; }

        [DataMember]
        public virtual TypistManagerTypeContract ManagerType { get; set; }

        [DataMember]
        public virtual bool CanRejectJobs { get; set; }

        [DataMember]
        public virtual DictationRoutingRightsContract DictationRouting { get; set; }

        [DataMember]
        public virtual bool CanChangeJobDetails { get; set; }

        [DataMember]
        public virtual bool CanChangePassword { get; set; }

        [DataMember]
        public virtual bool CanImportJobs { get; set; }

        /// <summary>
        /// The only nullable flag here, so null stays distinct from false; the other flags default
        /// to false when absent.
        /// </summary>
        [DataMember]
        public virtual bool? CanUseChat { get; set; }

        [DataMember]
        public virtual bool CanSplitJobs { get; set; }

        [DataMember]
        public virtual bool IsInternetEnabled { get; set; }
    }
}
