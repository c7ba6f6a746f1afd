namespace DrabeTia.Client
{
    /// <summary>
    /// Server communication error enumeration
    /// </summary>
    public enum ServerErrors : int
    {
        #region General
        /// <summary>
        /// This is the returned value to indicate there was no error.
        /// The value will always be zero.
        /// </summary>
        c_Error_NoError = 0,

        /// <summary>
        /// The requested job was not in the typist's work queue.
        /// </summary>
        c_Error_JobNotInTypistQueue = 215,

        /// <summary>
        /// The job is not in a valid status for the operation requested.
        /// </summary>
        c_Error_JobInWrongStatus = 216,

        /// <summary>
        /// The new typist for the job is not valid.
        /// </summary>
        c_Error_InvalidNewTypist = 217,

        /// <summary>
        /// The job has an invalid job type attached to it.
        /// </summary>
        c_Error_JobHasInvalidJobType = 218,

        /// <summary>
        /// The job has an invalid author attched to it.
        /// </summary>
        c_Error_JobHasInvalidAuthor = 219,

        /// <summary>
        /// JobType is not valid.
        /// </summary>
        c_Error_InvalidJobType = 220,

        /// <summary>
        /// Department is not valid.
        /// </summary>
        c_Error_InvalidDepartment = 221,

        /// <summary>
        /// The Author is not valid.
        /// </summary>
        c_Error_InvalidAuthor = 222,

        /// <summary>
        /// The download file was not found.
        /// </summary>
        c_Error_DownloadFileNotFound = 225,
        /// <summary>
        /// Unable to open the download file.
        /// </summary>
        c_Error_ErrorOpeningDownloadFile = 226,
        /// <summary>
        /// Error transferring the download file.
        /// </summary>
        c_Error_ErrorTransferingDownloadFile = 227,
        /// <summary>
        /// Job can not be viewed/downloaded as it is set as Confidential.
        /// </summary>
        c_Error_JobConfidential = 230,

        /// <summary>
        /// Failed login top level error message. 
        /// </summary>
        c_Error_FailedLogin = 300,

        /// <summary>
        /// Failed to check previous users password history failed. 
        /// </summary>
        c_Error_FailedCheckPasswordHistory = 301,

        /// <summary>
        /// This client has previously failed to properly login to the server. 
        /// Probably due to the client not being contactable at the time hor stations in this state are in the Dormant Connections list. 
        /// </summary>
        c_Error_FailedLoginPreviously = 302,

        /// <summary>
        /// Invalid Request Reason
        /// </summary>
        c_Error_InvalidRequestReason = 3,

        /// <summary>
        /// Invalid Job Passed
        /// </summary>
        c_Error_InvalidJoborTypistObjectPassed = 4,

        /// <summary>
        /// The typist is trying to edit a job that is not assigned to corrent status. This happens when trying to typist and a other users operation
        /// has left it in this state. When editing job is only allowed in 55 and 57 states.
        /// While reviewing the job must be in 50 state.
        /// </summary>
        c_Error_JobNotWaitingForTypingOrInPersonalQueue = 5,

        /// <summary>
        /// The Typist opening a job must have rights to access the job TEJ table so it has to be one of the typist assigned to queue or currently has
        /// it in their personal queue.
        /// </summary>
        c_Error_JobNotInYourPersonalQueue = 6,

        /// <summary>
        /// The typist is not in a group that the job is assigned to.
        /// </summary>
        c_Error_NotInTypistGroupForJob = 7,

        /// <summary>
        /// insufficient rights to access job.
        /// </summary>
        c_Error_NoAccessRightsToJob = 8,

        /// <summary>
        /// The client should only review jobs that are not currently being created.
        /// </summary>
        c_Error_JobBeingCreatedNoReview = 9,

        /// <summary>
        /// The client should only review jobs that are not marked for delete.
        /// </summary>
        c_Error_JobBeenDeletedNoReview = 10,

        /// <summary>
        /// The users object sent in the review job is not the correct type. I.e. not manager.
        /// if the user opening the job for review is not a manager.
        /// </summary>
        c_Error_InvalidJoborManagerObjectPassed = 11,

        /// <summary>
        /// The job is a manual job i.e. has not been vox processed so the client is not allowed to review it.
        /// </summary>
        c_Error_JobIsManualNoReview = 12,

        /// <summary>
        /// Manager Not Allowed To Review, this manager or supervisor is not a reviewer.
        /// </summary>
        c_Error_ManagerNotAllowedToReview = 13,

        /// <summary>
        /// Invalid Author Passed
        /// </summary>
        c_Error_InvalidJoborAuthorObjectPassed = 14,

        /// <summary>
        /// If the user does not have the correct rights to process the job, i.e. the assigned units.
        /// </summary>
        c_Error_NotAuthorSoCannotAuthorJob = 15,

        /// <summary>
        /// If the job is not in an open state for authoring only open jobs can be modified.
        /// </summary>
        c_Error_JobNotOpenSoNoAuthoringAllowed = 16,

        /// <summary>
        /// The job is not in the correct state for the author to modify it.
        /// </summary>
        c_Error_JobNotWaitingPreTypeReviewSoNoWriteAccess = 17,

        /// <summary>
        /// The author does not have access to view anyone elses jobs.
        /// </summary>
        c_Error_NoAccessToOtherPeoplesJobs = 18,

        /// <summary>
        /// The author does not have rights to modify or process the other peoples job.
        /// This error is because they do not have write access rights.
        /// </summary>
        c_Error_NoWriteAccessToOtherPeoplesJobs = 19,

        /// <summary>
        /// Job's VOX recording has been deleted.
        /// </summary>
        c_Error_JobsVoiceDeleted = 20,

        /// <summary>
        /// Job's VOX recording not found.
        /// </summary>
        c_Error_JobsVoiceNotFound = 21,

        c_Error_SREngineError = 22,

        /// <summary>
        /// Job is already being typed
        /// </summary>
        c_Error_JobBeingTyped = 25,

        c_Error_InvalidLicenseData = 2000,
        c_Error_NoTypistLicensesAvailable = 2001,
        c_Error_DemoLicenseExpired = 2002,
        c_Error_DemoSoftwareLicensesExceeded = 2003,
        c_Error_TypistNotValidForInternetAccess = 2004,
        c_Error_ClientVersionToLow = 2005,
        c_Error_ClientVersionToHigh = 2006,
        c_Error_ClientVersionUpdateAvailable = 2007,
        c_Error_ClientVersionCheckFailed = 2008,
        c_Error_ServerShutdown = 2009,
        c_Error_InvalidLicenseURL = 2010, 
        /// <summary>
        /// The user session manager lets only administrators log on.
        /// </summary>
        DRABETIA_USER_SESSION_MANAGER_ADMINISTRATORS_ONLY = 2011,
        #endregion

        #region Common

        /// <summary>
        /// Unable To Initialize ObjectContext
        /// </summary>
        c_Error_CannotGetObjectContext = 100,

        /// <summary>
        /// Unable To Get Request/Response contexts
        /// </summary>
        c_Error_CannotGetRequestContext = 101,

        /// <summary>
        /// Invalid Role form Parameter passed.
        /// </summary>
        c_Error_InvalidRoleFormParameter = 102,

        /// <summary>
        /// Invalid Jo Number format.
        /// </summary>
        c_Error_InvalidJobNumber = 103,

        /// <summary>
        /// Cannot determine who the error type isor extract odobject from database etc.
        /// This is an unknown Manager, Authro, Typist etc.
        /// </summary>
        c_Error_InvalidUser = 104,

        /// <summary>
        /// Invalid Number of data bytes passed by the client.
        /// </summary>
        c_Error_InvalidNumberBytesSent = 105,

        /// <summary>
        /// This is a request from a client that is already marked as logged in.
        /// </summary>
        c_Error_AlreadyLoggedOn = 106,

        #endregion

        #region GetOpenJob and SaveOpenJob
        /// <summary>
        /// VOX file header is incorrect.
        /// </summary>
        c_Error_InvalidVOXHeader = 200,
        /// <summary>
        /// Unable to open VOX file for some reason.
        /// </summary>
        c_Error_ErrorOpeningVOXFile = 201,
        /// <summary>
        /// Fatal error.
        /// </summary>
        c_Error_ErrorTransferingVOXFile = 202,
        /// <summary>
        /// Unable to open job file in stream.
        /// </summary>
        c_Error_ErrorOpeningJobFile = 203,
        /// <summary>
        /// Fatal error occurred during operation.
        /// </summary>
        c_Error_ErrorTransferringJobFile = 204,
        /// <summary>
        /// Invalid XML in Recordset information by client.
        /// </summary>
        c_Error_InvalidJobXMLRecordset = 205,
        /// <summary>
        /// Invalid Voice recording information.
        /// </summary>
        c_Error_InvalidJobVoiceRecording = 206,
        /// <summary>
        /// Unable to find the client local file for processing.
        /// </summary>
        c_Error_UploadFileNotFound = 207,
        /// <summary>
        /// Invalid data received during stream preprocessing.
        /// </summary>
        c_Error_InvalidJobParameters = 208,
        /// <summary>
        /// THe server couldn't assign a new jobnumber. That was needed during the processing.
        /// </summary>
        c_Error_CannotGetNewJobNumber = 209,
        /// <summary>
        /// Unable To update job header as a fixed field parameter was incorrect. THis should not happen.
        /// If this is a new error then thi is an internal error in the client application.
        /// </summary>
        c_Error_CannotGetJobHeaderInfo = 210,
        /// <summary>
        /// This is an general unhandled error.
        /// </summary>
        c_Error_UnexpectedError = 299,

        c_Error_NewJobNumberAlreadyExists = 211,
        #endregion

        #region GetRecord and Save Record

        /// <summary>
        /// Tried to get a typist record but none has been recorded yet.
        /// </summary>
        c_Error_NoData = 212,

        NoDataFound = c_Error_NoData,

        /// <summary>
        /// Invalid Data Type Pass. The format of the data being passed is unknown.
        /// </summary>
        c_Error_InvalidDataType = 213,
        /// <summary>
        /// Unknown Update Type. The format of the data being passed is unknown.
        /// </summary>
        c_Error_InvalidUpdateType = 214

        #endregion
    }
}
