/*
 * WCF message contract that sends the correspondence id as a SOAP header the receiver must
 * understand, or the message faults.
 */
using System.ServiceModel;

namespace Drabetia.Dictation.Data.Contracts
{
    [MessageContract]
    public class DownloadCorrespondenceResouceMessage
    {
        [MessageHeader(MustUnderstand = true)]
        public int CorrespondenceId { get; set; }
    }
}
