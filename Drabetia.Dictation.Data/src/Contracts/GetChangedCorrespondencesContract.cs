/*
 * Site-scoped request for correspondences modified after the given ModifiedAfter time.
 */
using System;
using System.Runtime.Serialization;
using Drabetia.Dictation.Core.Data;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetChangedCorrespondencesContract : SiteSpecificContract
    {
        [DataMember]
        public DateTime ModifiedAfter { get; set; }
    }

}
