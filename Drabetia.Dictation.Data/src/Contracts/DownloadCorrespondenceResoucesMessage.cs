/*
 * WCF message contract that sends a correspondence Id as a SOAP header.
 */
using System.ServiceModel;

namespace Drabetia.Dictation.Data.Contracts
{
   [MessageContract]
   public class DownloadCorrespondenceResoucesMessage
   {
      [MessageHeader]
      public int CorrespondenceId { get; set; }
   }
}
