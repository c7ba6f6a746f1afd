/*
 * Serializable update for one dictation identified by JobNumber, covering priority, the five user
 * fields, notes, dates, speech recognition status, typist assignment, audio timing, a hidden field
 * and confidentiality. Most values are non-nullable, so an unset one is still sent with its type's
 * default.
 */
using System;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class UpdateDictationContract
   {
      [DataMember]
      public int JobNumber { get; set; }

      [DataMember]
      public DictationPriorityContract Priority { get; set; }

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
      public string Notes { get; set; }

      [DataMember]
      public DateTime DateCreated { get; set; }

      [DataMember]
      public DateTime DateClosed { get; set; }

      [DataMember]
      public SpeechRecognitionStatusContract SpeechRecognitionStatus { get; set; }

      /// <summary>
      /// These two are the only nullable value types here, so only they can tell unset apart from
      /// zero.
      /// </summary>
      [DataMember]
      public int? TypistId { get; set; }

      [DataMember]
      public int? TypistGroupId { get; set; }

      [DataMember]
      public TimeSpan RequiredBy { get; set; }

      [DataMember]
      public TimeSpan AudioPosition { get; set; }

      [DataMember]
      public TimeSpan AudioLength { get; set; }

      [DataMember]
      public string HiddenField { get; set; }

      [DataMember]
      public bool Confidential { get; set; }
   }
}
