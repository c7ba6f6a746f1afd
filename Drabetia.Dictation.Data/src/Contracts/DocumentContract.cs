/*
 * Full serializable document record for a site: its type, department, recipients, dictating
 * doctor, approvals, tasks, disposition and a set of nullable timestamps. Most members are virtual
 * so a subclass can override them, and the lists are exposed as IList without being created here,
 * so they stay null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class DocumentContract : SiteSpecificContract, IDocumentContract
   {
      [DataMember]
      public long Id { get; set; }

      [DataMember]
      public DocumentTypeContract  DocumentType { get; set; }

      [DataMember]
      public DocumentDepartmentContract Department { get; set; }

      [DataMember]
      public IList<RecipientContract> Recipients { get; set; }

      [DataMember]
      public SiteDoctorContract DictatingDoctor { get; set; }

      [DataMember]
      public virtual DateTime? DateTimeLastEdited { get; set; }

      [DataMember]
      public virtual DateTime? DateTimeCompleted { get; set; }
      
      [DataMember]
      public virtual DateTime? DateTimeDictated { get; set; }

      [DataMember]
      public virtual DateTime? DateTimeCreated { get; set; }

      [DataMember]
      public virtual DateTime? OriginalDateTimeCompleted { get; set; }

      [DataMember]
      public virtual DateTime? OriginalDateTimeDictated { get; set; }

      [DataMember]
      public virtual DateTime? ExamServiceDate { get; set; }

      /// <summary>
      /// A nullable int here, whereas UpdateDocumentContract sends edit time as a TimeSpan.
      /// </summary>
      [DataMember]
      public virtual int? EditTime { get; set; }

      [DataMember]
      public virtual int? DictationId { get; set; }

      [DataMember]
      public virtual IList<ApprovalContract> Approvals { get; set; }

      [DataMember]
      public virtual IList<DocumentTaskTypeContract> Tasks { get; set; }

      [DataMember]
      public virtual DispositionContract Disposition { get; set; }
   }
}
