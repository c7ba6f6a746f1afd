/*
 * Typist user that extends DictationUserContract with typist permissions and settings; either may
 * be null if not sent.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class TypistContract : DictationUserContract
    {
        [DataMember]
        public TypistPermissionsContract Permissions { get; set; }

        [DataMember]
        public TypistSettingsContract Settings { get; set; }
    }
}
