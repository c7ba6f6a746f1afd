/*
 * Request that identifies an author by integer id.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetAuthorContract
    {
        [DataMember]
        public int AuthorId { get; set; }
    }
}
