namespace Drabetia.Dictation.Data.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Returned after a logon. Only members marked DataMember cross the wire.
    /// </summary>
    [DataContract]
    public class LogonResultContract
    {
        /// <summary>
        /// Gets or sets the dictation user.
        /// </summary>
        /// <value>The dictation user.</value>
        [DataMember]
        public DictationUserContract DictationUser { get; set; }

        /// <summary>
        /// Gets or sets the document user.
        /// </summary>
        /// <value>The document user.</value>
        [DataMember]
        public DocumentUserContract DocumentUser { get; set; }

        /// <summary>
        /// Wire names come from the member names, because no DataMember sets a Name. Renaming any
        /// property here breaks clients built against the old names.
        /// </summary>
        [DataMember]
        public SpeechRecognitionTypeContract SpeechRecognitionType { get; set; }

        /// <summary>
        /// The URL is passed as a plain string and nothing here checks it.
        /// </summary>
        [DataMember]
        public string LicenseServerUrl { get; set; }

        /// <summary>
        /// Carried as opaque text. No format is enforced by this contract.
        /// </summary>
        [DataMember]
        public string SystemId { get; set; }

        /// <summary>
        /// Gets or sets the speech recognition context list.
        /// </summary>
        /// <value>The speech recognition context list.</value>
        [DataMember]
        public List<string> SpeechRecognitionContextList { get; set; }
    }
}
