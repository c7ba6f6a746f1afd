using Drabetia.Dictation.Core.Globalization;

namespace Drabetia.Dictation.Data
{
    /// <summary>
    /// These numbers are exchanged with the server, so each value is fixed and must not be
    /// renumbered. Gaps such as 22 to 24, 231 and 232 are not assigned here.
    /// </summary>
    public enum ErrorConstants
    {
        /// <summary>
        /// Zero means success. Every other member is an error.
        /// </summary>
        c_Error_OK = 0,

        c_Error_InvalidRequestReason = 3, //Invalid request reason

        c_Error_InvalidJoborTypistObjectPassed = 4, //Invalid job or typist object passed

        c_Error_JobNotWaitingForTypingOrInPersonalQueue = 5, //Job not waiting for typing or in personal queue

        c_Error_JobNotInYourPersonalQueue = 6, //Job not in your personal queue

        c_Error_NotInTypistGroupForJob = 7, //Not in typist group for this job

        c_Error_NoAccessRightsToJob = 8, //No access rights to this job

        c_Error_JobBeingCreatedNoReview = 9, //Job being created so no review permitted

        c_Error_JobBeenDeletedNoReview = 10, //Job has been deleted so no review permitted

        c_Error_InvalidJoborManagerObjectPassed = 11, //Invalid job or manager object passed

        c_Error_JobIsManualNoReview = 12, //Job is manual, so no review permitted

        c_Error_ManagerNotAllowedToReview = 13, //Manager not allowed to review this job

        c_Error_InvalidJoborAuthorObjectPassed = 14, //Invalid job or author object passed

        c_Error_NotAuthorSoCannotAuthorJob = 15, //Not author so cannot author this job

        c_Error_JobNotOpenSoNoAuthoringAllowed = 16, //Job is not open, so cannot be authored

        c_Error_JobNotWaitingPreTypeReviewSoNoWriteAccess = 17, //Job is not waiting for pre-type review, so no write access

        c_Error_NoAccessToOtherPeoplesJobs = 18, //No access to other user's jobs

        c_Error_NoWriteAccessToOtherPeoplesJobs = 19, //No write access to other user's jobs

        c_Error_JobsVoiceDeleted = 20, //Job's voice has been deleted

        c_Error_JobsVoiceNotFound = 21, //Job's voice data not found

        c_Error_JobBeingTyped = 25, //Job is being typed

		/// <summary>
		/// The 2000 range covers licensing and client version checks.
		/// </summary>
		c_Error_InvalidLicenseData = 2000, //A Drabetia software component has an invalid license. Contact your representative.

		c_Error_NoTypistLicensesAvailable = 2001, //You don't have a license to use this software. Contact your representative to obtain a license.

        c_Error_DemoLicenseExpired = 2002, //The license for this demonstration software has expired. Contact your representative to obtain a license.

        /// <summary>
        /// The comment text is shown as it stands; the member name refers to exceeding the
        /// licenses.
        /// </summary>
        c_Error_DemoSoftwareLicensesExceeded = 2003, //The demonstration software does not have a limit on the number of typists. Contact your representative to obtain a license.

        c_Error_TypistNotValidForInternetAccess = 2004, //The typist is not a valid typist for Internet Access.

        /// <summary>
        /// The member names keep the spelling "ToLow" and "ToHigh"; renaming them would break
        /// callers that refer to these names.
        /// </summary>
        c_Error_ClientVersionToLow = 2005, //Client version is to low.  Contact your representative for a software version update.

        c_Error_ClientVersionToHigh = 2006, //Client version is to high.  Contact your representative for a software version update.

        /// <summary>
        /// This code reports that an update exists rather than a failure, so callers should not
        /// treat it like the blocking version errors.
        /// </summary>
        c_Error_ClientVersionUpdateAvailable = 2007, //Client version update available.  Upgrading to the latest version is strongly recommended.

        c_Error_ClientVersionCheckFailed = 2008, //Client version check failed.  Unable to determine if a software update is available with this version of software.

        /// <summary>
        /// The name refers to shutdown, while the comment describes a failed start.
        /// </summary>
        c_Error_ServerShutdown = 2009, //Server failed to start.

        /// <summary>
        /// 10010 and 20120 stand apart from the grouped ranges, so values must be looked up
        /// directly rather than worked out from a range.
        /// </summary>
        c_Error_UnableToConnectToDatabase = 10010, //Unable to connect to database.

        c_Error_InvalidLicenseURL = 20120, //The DrabeTia Server could not authenticate your license URL. For detailed information contact your representative.

        /// <summary>
        /// The 100 range covers request and context errors. 200 covers job and file transfer, and
        /// 300 covers login and password rules.
        /// </summary>
        c_Error_CannotGetObjectContext = 100, //Cannot get object context

        c_Error_CannotGetRequestContext = 101, //Cannot get request context

        c_Error_InvalidRoleFormParameter = 102, //Invalid role or form parameters passed

        c_Error_InvalidJobNumber = 103, //Invalid job, so cannot be completed

        c_Error_InvalidUser = 104, //Invalid user

        c_Error_InvalidNumberBytesSent = 105, //Invalid number of bytes sent

        c_Error_AlreadyLoggedOn = 106, //Already logged on

        c_Error_InvalidVOXHeader = 200, //Invalid VOX header

        c_Error_ErrorOpeningVOXFile = 201, //Error opening VOX file

        c_Error_ErrorTransferingVOXFile = 202, //Error transferring VOX file

        c_Error_ErrorOpeningSpeechRecFile = 203, //Error opening speech rec file

        c_Error_ErrorTransferingSpeechRecFile = 204, //Error transferring speech rec file

        c_Error_InvalidJobXMLRecordset = 205, //Invalid job XML recordset

        c_Error_InvalidJobVoiceRecording = 206, //Invalid job voice recording

        c_Error_UploadFileNotFound = 207, //Upload file not found

        c_Error_InvalidJobParameters = 208, //Invalid job parameters

        c_Error_CannotGetNewJobNumber = 209, //Cannot get new job number

        c_Error_CannotGetJobHeaderInfo = 210, //Cannot get job header info

        c_Error_NewJobNumberAlreadyExists = 211, //New job number already exists

        c_Error_NoData = 212, //No data was processed

        c_Error_InvalidDataType = 213, //Invalid data type

        c_Error_InvalidUpdateType = 214, //Invalid update type

        c_Error_JobNotInTypistQueue = 215, //Job not in typist queue

        c_Error_JobInWrongStatus = 216, //Job in wrong status

        c_Error_InvalidNewTypist = 217, //Invalid new typist

        c_Error_JobHasInvalidJobType = 218, //Job has invalid job type

        c_Error_JobHasInvalidAuthor = 219, //Job has invalid author

        c_Error_InvalidJobType = 220, //Invalid job type, so cannot be edited

        c_Error_InvalidDepartment = 221, //Invalid department

        c_Error_InvalidAuthor = 222, //Invalid author

        c_Error_SMFileExists = 223, //Speech compression (.SM) file exists

        c_Error_InvalidAuthorIdFacilityIdCombo = 224, //Invalid Author ID, Facility ID combination

        c_Error_DownloadFileNotFound = 225, //Download files not found

        c_Error_ErrorOpeningDownloadFile = 226, //Error opening download file

        c_Error_ErrorTransferingDownloadFile = 227, //Error transferring download file

        c_Error_NoPermission = 228, //No Permission

        c_Error_InvalidEmailParameters = 229, //Invalid email parameters

        c_Error_JobConfidential = 230, //Job is confidential

        c_Error_FailedDuplicateUsernameOrID = 233, //Attempt to create a user failed due to duplicate user name or user ID

        c_Error_AuthorNoChanges = 234, //Author did not make any changes to the original script

        c_Error_AuthorReviewJobReadOnly = 235, //Review Job scripting is Read Only

        c_Error_FailedLogin = 300, //Failed to logon check user ID, password or client type

        c_Error_FailedCheckPasswordHistory = 301, //Attempt to change password failed due to rule violation

        c_Error_FailedLoginPreviously = 302, //Logon failed due to facility account limitation or typist account limitation

        c_Error_NoChanges = 303, //Job was not changed

        /// <summary>
        /// 299 is declared after 303, so declaration order does not follow numeric order.
        /// </summary>
        c_Error_UnexpectedError = 299, //Unexpected Error

        /// <summary>
        /// 400 and 500 are the last two values, covering an unexpected body and a malformed
        /// request.
        /// </summary>
        c_Error_UnexpectedInternalError = 400, //Unexpected body was sent in Web Service call

        c_Error_BadRequestError = 500 //Malformed request was sent
    }
}
