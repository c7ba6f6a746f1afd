/*
 * Base that carries the whole SiteContract object, instead of the SiteId string used by
 * SiteSpecificContract.
 */
using System.Runtime.Serialization;
using Drabetia.Dictation.Core.Data;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class FullSiteSpecificContract 
    {
        [DataMember]
        public SiteContract Site { get; set; }
    }
}
