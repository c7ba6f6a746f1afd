namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	/// <summary>
	/// The Speech Recognition Status Contract
	/// </summary>
	[DataContractAttribute]
	public enum SpeechRecognitionStatusContract
	{
		/// <summary>
		/// the not applicable
		/// </summary>
		[EnumMember]
		NotApplicable = 0,

		/// <summary>
		/// the not ready
		/// </summary>
		[EnumMember]
		NotReady = 1,

		/// <summary>
		/// the ready to submit
		/// </summary>
		[EnumMember]
		ReadyToSubmit = 2,

		/// <summary>
		/// the submitted for recog
		/// </summary>
		[EnumMember]
		SubmittedForRecog = 3,

		/// <summary>
		/// the finished recog text copy
		/// </summary>
		[EnumMember]
		FinishedRecogTextCopy = 4,

		/// <summary>
		/// the ready for acoustic adapt
		/// </summary>
		[EnumMember]
		ReadyForAcousticAdapt = 5,

		/// <summary>
		/// the all finished
		/// </summary>
		[EnumMember]
		AllFinished = 6,

		/// <summary>
		/// the failed
		/// </summary>
		[EnumMember]
		Failed = 9,

		/// <summary>
		/// the text processing
		/// </summary>
		[EnumMember]
		TextProcessing = 10,

		/// <summary>
		/// the partly corrected
		/// </summary>
		[EnumMember]
		PartlyCorrected = 11,

		/// <summary>
		/// the fully corrected
		/// </summary>
		[EnumMember]
		FullyCorrected = 12,

		/// <summary>
		/// the server self correct
		/// </summary>
		[EnumMember]
		ServerSelfCorrect = 13,

		/// <summary>
		/// the server not ready
		/// </summary>
		[EnumMember]
		ServerNotReady = 14,

		/// <summary>
		/// the ready for client adapt
		/// </summary>
		[EnumMember]
		ReadyForClientAdapt = 15,

		/// <summary>
		/// the client self correct
		/// </summary>
		[EnumMember]
		ClientSelfCorrect = 16,

		/// <summary>
		/// the client allow correct
		/// </summary>
		[EnumMember]
		ClientAllowCorrect = 17,

		/// <summary>
		/// the submitted for sc recognition
		/// </summary>
		[EnumMember]
		SubmittedForSCRecognition = 18,

		/// <summary>
		/// the complete job
		/// </summary>
		[EnumMember]
		CompleteJob = 19,

		/// <summary>
		/// the sign complete job
		/// </summary>
		[EnumMember]
		SignCompleteJob = 20,

		/// <summary>
		/// the sign addendum job
		/// </summary>
		[EnumMember]
		SignAddendumJob = 21
	}
}
