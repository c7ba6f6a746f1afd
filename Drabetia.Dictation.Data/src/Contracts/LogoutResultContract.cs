/*
 * Data contract with no members, used as an empty logout reply.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class LogoutResultContract
    {   
    }
}
