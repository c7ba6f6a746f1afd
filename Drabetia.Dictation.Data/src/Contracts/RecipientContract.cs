/*
 * One recipient of a document: the site doctor, viewed status, last update time, whether they are
 * a recipient, whether to include an address, and optional address and distribution types.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class RecipientContract
   {
      [DataMember]
      public SiteDoctorContract Doctor { get; set; }

      [DataMember]
      public DateTime? LastUpdated { get; set; }

      [DataMember]
      public ViewedStatusContract ViewedStatus { get; set; }

      [DataMember]
      public bool IsRecipient {get;set;}

      [DataMember]
      public bool IncludeAddress {get;set;}

      [DataMember]
      public virtual int? AddressTypeId {get;set;}

      [DataMember]
      public virtual DistributionTypeContract? DistributionTypeId {get;set;}
   }
}
