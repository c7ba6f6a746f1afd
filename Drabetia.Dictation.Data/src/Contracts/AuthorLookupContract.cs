namespace Drabetia.Dictation.Data.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Class used to retrieve a lightweight Author object
    /// </summary>
    [DataContract]
    public class AuthorLookupContract
    {
        /// <summary>
        /// A lightweight lookup. Only the id and the name parts are sent, and none of them has a
        /// length limit.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the author's first name
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the author's middle name
        /// </summary>
        [DataMember]
        public string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets the author's last name
        /// </summary>
        [DataMember]
        public string LastName { get; set; }
    }
}
