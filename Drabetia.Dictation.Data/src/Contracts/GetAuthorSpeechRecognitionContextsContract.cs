/*
 * Request naming the author whose speech recognition contexts are wanted.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetAuthorSpeechRecognitionContextsContract
    {
        [DataMember]
        public int AuthorId { get; set; }
    }
}
