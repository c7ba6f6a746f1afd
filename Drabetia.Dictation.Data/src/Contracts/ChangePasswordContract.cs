/*
 * Sealed request that carries the new password as a plain string member.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public sealed class ChangePasswordContract
    {
        [DataMember]
        public string NewPassword { get; set; }
    }
}
