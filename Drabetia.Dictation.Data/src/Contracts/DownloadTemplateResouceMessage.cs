/*
 * WCF message naming a template by document type, department and site Ids, each a header the
 * receiver must understand.
 */
using System.ServiceModel;

namespace Drabetia.Dictation.Data.Contracts
{
   [MessageContract]
   public class DownloadTemplateResouceMessage
   {
      [MessageHeader(MustUnderstand = true)]
      public string DocumentTypeId { get; set; }

      [MessageHeader(MustUnderstand = true)]
      public string DepartmentId { get; set; }

      [MessageHeader(MustUnderstand = true)]
      public string SiteId { get; set; }
   }
}
