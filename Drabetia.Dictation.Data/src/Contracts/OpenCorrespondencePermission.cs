/*
 * Edit and sign flags for an opened correspondence; both default to false when absent.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
    [DataContract]
    public class OpenCorrespondencePermission
    {
        [DataMember]
        public bool CanEdit { get; set; }

        [DataMember]
        public bool CanSign { get; set; }
    }
}
