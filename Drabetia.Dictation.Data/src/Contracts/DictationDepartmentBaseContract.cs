namespace Drabetia.Dictation.Data.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A minimal department reference carrying only an id and a name.
    /// </summary>
    [DataContract]
    public class DictationDepartmentBaseContract
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name { get; set; }
    }
}
