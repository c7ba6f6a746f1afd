namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;
	using System;
	
    /// <summary>
    /// A full dictation job record. Members without DataMember are not serialized. The TimeSpan and
    /// bool members default to zero and false when absent.
    /// </summary>
    [DataContract]
	public class DictationContract
	{
		/// <summary>
		/// This has no DataMember, so it is lost when the object crosses the service boundary and
		/// always arrives null.
		/// </summary>
		public DateTime? DateStartedTyping { get; set; }
		
		/// <summary>
		/// Gets or sets the priority.
		/// </summary>
		/// <value>The priority.</value>
		[DataMember]
		public DictationPriorityContract? Priority { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is on hold.
		/// </summary>
		/// <value><c>true</c> if this instance is on hold; otherwise, <c>false</c>.</value>
		[DataMember]
		public bool OnHold { get; set; }
		
		/// <summary>
		/// Gets or sets the notes.
		/// </summary>
		/// <value>The notes.</value>
		[DataMember]
		public string Notes { get; set; }
		
		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>The id.</value>
		[DataMember]
		public int Id { get; set; }
		
		/// <summary>
		/// Gets or sets the key field.
		/// </summary>
		/// <value>The key field.</value>
		[DataMember]
		public string KeyField { get; set; }
		
		/// <summary>
		/// Gets or sets the length of the audio.
		/// </summary>
		/// <value>The length of the audio.</value>
		[DataMember]
		public TimeSpan AudioLength { get; set; }

		/// <summary>
		/// Gets or sets the audio position.
		/// </summary>
		/// <value>The audio position.</value>
		[DataMember]
		public TimeSpan AudioPosition { get; set; }

		/// <summary>
		/// Gets or sets the date ready for typing.
		/// </summary>
		/// <value>The date ready for typing.</value>
		[DataMember]
		public DateTime? DateReadyForTyping { get; set; }

		/// <summary>
		/// Gets or sets the priority key.
		/// </summary>
		/// <value>The priority key.</value>
		[DataMember]
		public string PriorityKey { get; set; }

		/// <summary>
		/// Gets or sets the target line amount date time.
		/// </summary>
		/// <value>The target line amount date time.</value>
		[DataMember]
		public DateTime? TargetDateTime { get; set; }
		
		/// <summary>
		/// Gets or sets the user field1.
		/// </summary>
		/// <value>The user field1.</value>
		[DataMember]
		public string UserField1 { get; set; }
		
		/// <summary>
		/// Gets or sets the user field2.
		/// </summary>
		/// <value>The user field2.</value>
		[DataMember]
		public string UserField2 { get; set; }

		/// <summary>
		/// Gets or sets the user field3.
		/// </summary>
		/// <value>The user field3.</value>
		[DataMember]
		public string UserField3 { get; set; }

		/// <summary>
		/// Gets or sets the user field4.
		/// </summary>
		/// <value>The user field4.</value>
		[DataMember]
		public string UserField4 { get; set; }

		/// <summary>
		/// Gets or sets the user field5.
		/// </summary>
		/// <value>The user field5.</value>
		[DataMember]
		public string UserField5 { get; set; }

		/// <summary>
		/// Gets or sets the author.
		/// </summary>
		/// <value>The author.</value>
		[DataMember]
		public UserNameContract Author { get; set; }
		
		/// <summary>
		/// Gets or sets the typist.
		/// </summary>
		/// <value>The typist.</value>
		[DataMember]
		public TypistBaseContract Typist { get; set; }
		
		/// <summary>
		/// Gets or sets the type of the dictation.
		/// </summary>
		/// <value>The type of the dictation.</value>
		[DataMember]
		public DictationTypeContract DictationType { get; set; }

		/// <summary>
		/// Gets or sets the last update.
		/// </summary>
		/// <value>The last update.</value>
		[DataMember]
		public long? LastUpdate { get; set; }

		
		/// <summary>
		/// Gets or sets the dictation department.
		/// </summary>
		/// <value>The dictation department.</value>
		[DataMember]
		public DictationDepartmentContract Department { get; set; }

		/// <summary>
		/// Gets or sets the date completed.
		/// </summary>
		/// <value>The date completed.</value>
		[DataMember]
		public DateTime? DateCompleted { get; set; }

		/// <summary>
		/// Gets or sets the date created.
		/// </summary>
		/// <value>The date created.</value>
		[DataMember]
		public DateTime? DateCreated { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is pre type review required.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is pre type review required; otherwise, <c>false</c>.
		/// </value>
		[DataMember]
		public bool IsPreTypeReviewRequired { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is post type review required.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is post type review required; otherwise, <c>false</c>.
		/// </value>
		[DataMember]
		public bool IsPostTypeReviewRequired { get; set; }

		/// <summary>
		/// Gets or sets the attachments.
		/// </summary>
		/// <value>The attachments.</value>
		[DataMember]
		public int Attachments { get; set; }

		/// <summary>
		/// Gets or sets the typist group.
		/// </summary>
		/// <value>The typist group.</value>
		[DataMember]
		public TypistGroupBaseContract TypistGroup { get; set; }

		/// <summary>
		/// Gets or sets the typing time.
		/// </summary>
		/// <value>The typing time.</value>
		[DataMember]
		public TimeSpan TypingTime { get; set; }

		/// <summary>
		/// Gets or sets the hidden field.
		/// </summary>
		/// <value>The hidden field.</value>
		[DataMember]
		public string HiddenField { get; set; }

		/// <summary>
		/// Gets or sets the URI.
		/// </summary>
		/// <value>The URI.</value>
		[DataMember]
		public string Uri { get; set; }
		
		
		/// <summary>
		/// Gets or sets the template characters.
		/// </summary>
		/// <value>The template characters.</value>
		[DataMember]
		public int TemplateCharacters { get; set; }

		/// <summary>
		/// Gets or sets the document characters.
		/// </summary>
		/// <value>The document characters.</value>
		[DataMember]
		public int DocumentCharacters { get; set; }

		/// <summary>
		/// Gets or sets the speech recognition user id.
		/// </summary>
		/// <value>The speech recognition user id.</value>
		[DataMember]
		public string SpeechRecognitionUserId { get; set; }

		/// <summary>
		/// Gets or sets the split job.
		/// </summary>
		/// <value>The split job.</value>
		[DataMember]
		public string SplitJob { get; set; }
		
		/// <summary>
		/// Gets or sets the date closed.
		/// </summary>
		/// <value>The date closed.</value>
		[DataMember]
		public DateTime? DateClosed { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is confidential.
		/// </summary>
		/// <value><c>true</c> if this instance is confidential; otherwise, <c>false</c>.</value>
		[DataMember]
		public bool IsConfidential { get; set; }
		
		/// <summary>
		/// Gets or sets the status of the speech recognition.
		/// </summary>
		/// <value>The status of the speech recognition.</value>
		[DataMember]
		public SpeechRecognitionStatusContract SpeechRecognitionStatus { get; set; }

		/// <summary>
		/// Gets or sets the dictation status.
		/// </summary>
		/// <value>The dictation status.</value>
		[DataMember]
		public DictationStatusContract DictationStatus { get; set; }
	}
}
