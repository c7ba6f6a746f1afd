/*
 * Site-scoped request for correspondence matching a patient id and a list of order ids. A null or
 * empty list is not checked here.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class GetCorrespondenceByOrdersContract : SiteSpecificContract
    {
        [DataMember]
        public string PatientId { get; set; }

        [DataMember]
        public System.Collections.Generic.IList<string> OrderIds { get; set; }
    }
}
