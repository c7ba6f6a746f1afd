/*
 * Site-specific document update carrying edit time as a TimeSpan and a list of recipient updates.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   public class UpdateDocumentContract : SiteSpecificContract
   {
      [DataMember]
      public System.TimeSpan EditTime { get; set; }

      [DataMember]
      public IList<UpdateDocumentRecipientContract> Recipients { get; set; }
   }
}
