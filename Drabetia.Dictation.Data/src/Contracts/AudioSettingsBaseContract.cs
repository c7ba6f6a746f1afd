/*
 * Playback settings shared by the author and typist audio settings, which derive from this type
 * and each add a member. All four values are plain ints with no range check here.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class AudioSettingsBaseContract
    {
        [DataMember]
        public virtual int NormalRewindSpeed { get; set; }

        [DataMember]
        public virtual int FastRewindSpeed { get; set; }

        [DataMember]
        public virtual int PlaybackVolume { get; set; }

        [DataMember]
        public virtual int PlaybackSpeed { get; set; }
    }
}
