/*
 * Lighter list form of a document: a long Id, the linked dictation Id, department, base document
 * type, approvals and tasks, the dictation time and disposition. Unlike DocumentContract it
 * carries no recipients and holds the doctor by name only.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class DocumentListItemContract : SiteSpecificContract, IDocumentListItemContract
   {
      [DataMember]
      public long Id { get; set; }

      /// <summary>
      /// Name plus string Id, not the full site doctor record.
      /// </summary>
      [DataMember]
      public MedicalPersonNameContract DictatingDoctor { get; set; }

      [DataMember]
      public virtual int? DictationId { get; set; }

      [DataMember]
      public virtual IList<ApprovalListItemContract> Approvals { get; set; }

      [DataMember]
      public virtual DocumentDepartmentContract Department { get; set; }

      [DataMember]
      public virtual DocumentTypeBaseContract DocumentType { get; set; }

      [DataMember]
      public virtual IList<DocumentTaskTypeContract> Tasks { get; set; }

      [DataMember]
      public virtual System.DateTime? DateTimeDictated { get; set; }

      [DataMember]
      public virtual DispositionContract Disposition { get; set; }
   }
}
