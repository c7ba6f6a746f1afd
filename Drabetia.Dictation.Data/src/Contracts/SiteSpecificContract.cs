/*
 * Base that gives derived contracts a SiteId string and the ISiteBase interface.
 */
using System.Runtime.Serialization;
using Drabetia.Dictation.Core.Data;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class SiteSpecificContract : ISiteBase
    {
        [DataMember]
        public string SiteId { get; set; }
    }
}
