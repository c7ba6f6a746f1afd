/*
 * Site-scoped request for one order, identified by group, order and visit id strings together.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetOrderContract : SiteSpecificContract
    {
        [DataMember]
        public virtual string GroupId { get; set; }
        [DataMember]
        public virtual string OrderId { get; set; }
        [DataMember]
        public virtual string VisitId { get; set; }
    }
}
