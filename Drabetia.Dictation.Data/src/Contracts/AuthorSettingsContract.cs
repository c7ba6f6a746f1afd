/*
 * Author settings wrapper that holds only the author audio settings.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class AuthorSettingsContract
    {
        [DataMember]
        public AuthorAudioSettingsContract AudioSettings { get; set; }
    }
}
