/*
 * Recipient change for a document update, naming the doctor by string Id with the same flags and
 * optional types as RecipientContract.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class UpdateDocumentRecipientContract
   {
      /// <summary>
      /// An Id instead of the full site doctor record.
      /// </summary>
      [DataMember]
      public string DoctorId { get; set; }

      [DataMember]
      public ViewedStatusContract ViewedStatus { get; set; }

      [DataMember]
      public bool IsRecipient { get; set; }

      [DataMember]
      public bool IncludeAddress { get; set; }

      [DataMember]
      public int? AddressTypeId { get; set; }

      [DataMember]
      public DistributionTypeContract? DistributionTypeId { get; set; }
   }
}
