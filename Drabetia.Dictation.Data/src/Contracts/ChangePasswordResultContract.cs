/*
 * Sealed reply that reports the outcome of a password change as one boolean.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public sealed class ChangePasswordResultContract
    {
        [DataMember]
        public bool Success { get; set; }
    }
}
