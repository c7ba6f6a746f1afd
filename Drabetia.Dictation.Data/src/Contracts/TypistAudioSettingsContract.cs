/*
 * Typist audio settings: the shared playback values plus the pause rewind seconds.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class TypistAudioSettingsContract : AudioSettingsBaseContract
    {
        [DataMember]
        public virtual int PauseRewindSeconds { get; set; }
    }
}
