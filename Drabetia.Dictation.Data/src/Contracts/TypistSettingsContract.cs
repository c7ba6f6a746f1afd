/*
 * Typist settings wrapper that holds only the typist audio settings.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class TypistSettingsContract
    {
        [DataMember]
        public TypistAudioSettingsContract AudioSettings { get; set; }
    }
}
