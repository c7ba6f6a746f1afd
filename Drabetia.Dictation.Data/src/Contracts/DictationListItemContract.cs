/*
 * Flat serializable summary of one dictation for list display: identifiers, priority, statuses,
 * audio length, dates, the five user fields, and name-only references to typist, author, dictating
 * doctor, type, department and typist group. It has no logic; every member is a settable property,
 * and the nullable ones let a missing value travel as null rather than as a default.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class DictationListItemContract
   {
      /// <summary>
      /// Nullable, so a dictation without a priority is sent as null, unlike the non-nullable
      /// Priority on UpdateDictationContract.
      /// </summary>
      [DataMember]
      public DictationPriorityContract? Priority { get; set; }

      [DataMember]
      public bool OnHold { get; set; }

      [DataMember]
      public string Notes { get; set; }

      [DataMember]
      public int Id { get; set; }

      [DataMember]
      public string KeyField { get; set; }

      /// <summary>
      /// Non-nullable, so a job without audio still carries a TimeSpan, zero by default.
      /// </summary>
      [DataMember]
      public TimeSpan AudioLength { get; set; }

      [DataMember]
      public DateTime? DateReadyForTyping { get; set; }

      [DataMember]
      public string PriorityKey { get; set; }

      [DataMember]
      public DateTime? TargetDateTime { get; set; }

      [DataMember]
      public string UserField1 { get; set; }

      [DataMember]
      public string UserField2 { get; set; }

      [DataMember]
      public string UserField3 { get; set; }

      [DataMember]
      public string UserField4 { get; set; }

      [DataMember]
      public string UserField5 { get; set; }

      [DataMember]
      public UserNameContract Typist { get; set; }

      [DataMember]
      public UserNameContract Author { get; set; }

      [DataMember]
      public DictationTypeContractBase DictationType { get; set; }

      [DataMember]
      public long? LastUpdate { get; set; }

      [DataMember]
      public DictationDepartmentBaseContract Department { get; set; }

      [DataMember]
      public DateTime? DateCompleted { get; set; }

      [DataMember]
      public DateTime? DateCreated { get; set; }

      /// <summary>
      /// A count of attachments, not the attachments themselves.
      /// </summary>
      [DataMember]
      public int Attachments { get; set; }

      [DataMember]
      public TypistGroupBaseContract TypistGroup { get; set; }

      [DataMember]
      public DateTime? DateClosed { get; set; }

      [DataMember]
      public bool IsConfidential { get; set; }

      [DataMember]
      public SpeechRecognitionStatusContract SpeechRecognitionStatus { get; set; }

      [DataMember]
      public DictationStatusContract DictationStatus { get; set; }

      [DataMember]
      public MedicalPersonNameContract DictatingDoctor { get; set; }
   }
}
