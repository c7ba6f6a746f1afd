/*
 * Author audio settings: the shared playback values plus an audio format.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class AuthorAudioSettingsContract : AudioSettingsBaseContract
    {
        [DataMember]
        public virtual AudioFormatContract AudioFormat { get; set; }
    }
}
