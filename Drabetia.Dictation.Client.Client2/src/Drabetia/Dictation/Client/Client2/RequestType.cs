/*
 * Internal list of request kinds, each with its own explicit number from 0 to 35 and no gaps, so
 * reordering members changes no value.
 */
namespace Drabetia.Dictation.Client.Client2
{
	internal enum RequestType
	{
		DownloadJob = 0,
		RejectJob = 1,
		JobOnHold = 2,
		AllocateToATypist = 3,
		GetPersonalQueue = 4,
		GetGeneralQueue = 5,
		GetTypistsForAJob = 6,
		CompleteTyping = 7,
		UploadFile = 8,
		SetSecurityCode = 9,
		UploadJob = 10,
		GetDepartments = 11,
		GetJobTypes = 12,
		GetJobStatus = 13,
		GetReviewList = 14,
		GetDeptJobTypes = 15,
		Logoff = 16,
		UpdateTypistLog = 17,
		JobDetailsByTypist = 18,
		ReviewCompleted = 19,
		NextJob = 20,
		DownloadFile = 21,
		GetTypistList = 22,
		CompleteJob = 23,
		GetJobStatusAll = 24,
		ClientLicense = 25,
		JobRecordset = 26,
		SpeechRecognition = 27,
		UpdateHidden = 28,
		GetAuthorList = 29,
		PasswordHistory = 30,
		UpdateTypistGroup = 31,
		SendEmail = 32,
		AllocateToATypistAndGroup = 33,
		PreTypeCheck = 34,
		/// <summary>
		/// A member added after this one without a number would take 36.
		/// </summary>
		DownloadUpgradesFile = 35
	}
}
